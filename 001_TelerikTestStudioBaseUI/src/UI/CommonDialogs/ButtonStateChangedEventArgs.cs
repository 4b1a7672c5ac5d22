/*
 * Event arguments with no fields, so handlers learn only that the event fired.
 */
using System;

namespace Telerik.TestStudio.BaseUI.UI.CommonDialogs
{
    public class ButtonStateChangedEventArgs : EventArgs
    {
    }
}
