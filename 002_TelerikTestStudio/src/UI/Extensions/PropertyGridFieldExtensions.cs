/*
 * Attached flag that, once set true on a PropertyGridField, waits for that field's next Loaded
 * event and then rebinds its TextBox content so exceptions thrown while writing the value become
 * validation errors. The change handler only subscribes. The Loaded handler unsubscribes itself,
 * replaces the Text binding, and binds the tooltip to the first error's message.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Telerik.TestStudio.UI.Extensions
{
    public static class PropertyGridFieldExtensions
    {
        public static readonly DependencyProperty UseExceptionValidationRuleProperty =
            DependencyProperty.RegisterAttached("UseExceptionValidation",
                typeof(bool),
                typeof(PropertyGridFieldExtensions),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.SubPropertiesDoNotAffectRender, UseExceptionValidationChanged));

        public static void SetUseExceptionValidationRule(UIElement element, bool value)
        {
            element.SetValue(UseExceptionValidationRuleProperty, value);
        }

        public static bool GetUseExceptionValidationRule(UIElement element)
        {
            return (bool)element.GetValue(UseExceptionValidationRuleProperty);
        }

        private static void UseExceptionValidationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PropertyGridField propertyGridField = d as PropertyGridField;
            // Setting false, or setting the flag on any other element, does nothing, and it never
            // undoes a rebinding already done.
            if (propertyGridField != null && (bool)e.NewValue)
            {
                propertyGridField.Loaded += propertyGridField_Loaded;
            }
        }

        private static void propertyGridField_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as PropertyGridField).Loaded -= propertyGridField_Loaded;
            TextBox gridTextBox = ((sender as PropertyGridField).Content as TextBox);

            if (gridTextBox == null)
            {
                return;
            }

            var originalBinding = gridTextBox.GetBindingExpression(TextBox.TextProperty);

            if (originalBinding == null)
            {
                return;
            }

            // Only Path and Mode are carried over; any converter, source or update trigger on the
            // old binding is dropped, so the path resolves against the TextBox's DataContext.
            Binding newBinding = new Binding();

            newBinding.ValidatesOnExceptions = true;
            newBinding.Path = originalBinding.ParentBinding.Path;
            newBinding.Mode = originalBinding.ParentBinding.Mode;

            gridTextBox.SetBinding(TextBox.TextProperty, newBinding);

            Binding toolTipBinding = new Binding();
            // Reads the current item of Validation.Errors, so the tooltip shows the first error's
            // content, or nothing when there are no errors.
            toolTipBinding.Path = new PropertyPath("(Validation.Errors).CurrentItem.ErrorContent");
            toolTipBinding.RelativeSource = RelativeSource.Self;
            gridTextBox.SetBinding(TextBox.ToolTipProperty, toolTipBinding);
        }
    }
}
