/*
 * Declares the handler signature for events that report a button state change.
 */
using System.Windows;

namespace Telerik.TestStudio.BaseUI.UI.CommonDialogs {
    public delegate void ButtonStateChangedEventHandler(object sender, ButtonStateChangedEventArgs e);
}
