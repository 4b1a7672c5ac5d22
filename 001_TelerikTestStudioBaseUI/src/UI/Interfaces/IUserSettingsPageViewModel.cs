/*
 * Describes one user settings page: its heading, validity flag and view control.
 */
using System.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.Interfaces {
    public interface IUserSettingsPageViewModel {
        string Heading { get; }
        bool IsValid { get; }
        UserControl View { get; }
    }
}
