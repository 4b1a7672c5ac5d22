/*
 * Declares an attached boolean IsDragOver flag, defaulting to false, with static accessors that
 * read and write it on any DependencyObject; the class itself reacts to no events.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telerik.TestStudio.Theme.Behavior
{
    public class MouseOverDragAndDropBehavior
    {
        public static readonly DependencyProperty IsDragOverProperty = DependencyProperty.RegisterAttached("IsDragOver", typeof(bool), typeof(MouseOverDragAndDropBehavior), new UIPropertyMetadata(false));

        public static bool GetIsDragOver(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDragOverProperty);
        }

        public static void SetIsDragOver(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDragOverProperty, value);
        }
    }
}
