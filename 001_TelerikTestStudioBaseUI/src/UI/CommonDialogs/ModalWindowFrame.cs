/*
 * Builds a dialog window around one ModalDialogContentBase. The constructor copies the content's
 * title and resize mode, and makes one button for each result the content lists, or OK and Cancel
 * when it lists none. The buttons sit below the content, and a GuidanceControl lies above both in
 * a single Grid cell. A click first asks the content's OnPrePrompt whether to stay open; otherwise
 * the clicked result is stored in Result and the window closes. Draw and HideGuidance pass tour
 * requests on to the overlay.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.CommonDialogs
{
    /// <summary>
    /// Window that shows one dialog content above a row of its buttons, with tour guidance laid
    /// over both.
    /// </summary>
    public class ModalWindowFrame : Window, IGuidanceDraw
    {
        private readonly ModalDialogContentBase content;
        private readonly GuidanceControl guidanceControl = new GuidanceControl();

        public ModalWindowFrame(ModalDialogContentBase content)
        {
            this.content = content;
            Title = content.Title;
            ResizeMode = content.CanResize ? ResizeMode.CanResize : ResizeMode.NoResize;
            // A resizable dialog keeps the window's standard size.
            SizeToContent = content.CanResize ? SizeToContent.Manual : SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            ButtonsPanel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            // Each click handler captures its own loop variable, so a click reports the result of
            // the button actually pressed.
            foreach (var result in content.GetButtons() ?? new[] { System.Windows.Forms.DialogResult.OK, System.Windows.Forms.DialogResult.Cancel })
            {
                var text = content.OverrideButtonText(result);
                var button = new Button { Content = string.IsNullOrEmpty(text) ? result.ToString() : text, MinWidth = 75, Margin = new Thickness(4) };
                button.Click += (sender, e) => OnButtonClick(result);
                ButtonsPanel.Children.Add(button);
            }

            var layout = new DockPanel();
            // The panel is docked and added before the content, so the content, added last, fills
            // the space above the buttons.
            DockPanel.SetDock(ButtonsPanel, Dock.Bottom);
            layout.Children.Add(ButtonsPanel);
            layout.Children.Add(content);

            var root = new Grid();
            root.Children.Add(layout);
            // Added after the layout in the same cell, so the overlay draws on top of it.
            root.Children.Add(guidanceControl);
            Content = root;
        }

        public Panel ButtonsPanel { get; private set; }

        /// <summary>
        /// The button the dialog was closed with; Cancel when it was closed from its title bar.
        /// </summary>
        public System.Windows.Forms.DialogResult Result { get; private set; } = System.Windows.Forms.DialogResult.Cancel;

        public void Draw(Rect rect)
        {
            guidanceControl.Draw(rect);
        }

        public void HideGuidance()
        {
            guidanceControl.ViewModel.ShowPopup = false;
            guidanceControl.ViewModel.ShowGuidance = false;
        }

        private void OnButtonClick(System.Windows.Forms.DialogResult result)
        {
            if (content.OnPrePrompt(result))
            {
                return;
            }

            Result = result;
            Close();
        }
    }
}
