using System.Windows.Controls;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Telerik.TestStudio.BaseUI.UI.CommonDialogs
{
    /// <summary>
    /// Content of a dialog shown in a ModalWindowFrame; the frame asks it for its title, size
    /// mode and buttons.
    /// </summary>
    public class ModalDialogContentBase : UserControl
    {
        public virtual string Title
        {
            get { return string.Empty; }
        }

        public virtual bool CanResize
        {
            get { return true; }
        }

        /// <summary>
        /// Null lets the frame show OK and Cancel.
        /// </summary>
        public virtual DialogResult[] GetButtons()
        {
            return null;
        }

        /// <summary>
        /// Called when a button is pressed; true keeps the dialog open.
        /// </summary>
        public virtual bool OnPrePrompt(DialogResult prompt)
        {
            return false;
        }

        /// <summary>
        /// An empty string keeps the standard button text.
        /// </summary>
        public virtual string OverrideButtonText(DialogResult button)
        {
            return string.Empty;
        }
    }
}
