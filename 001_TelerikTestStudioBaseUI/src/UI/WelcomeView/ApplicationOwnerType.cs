/*
 * Identifies the hosting application; SettingsHelper picks a settings file from it.
 */
namespace Telerik.TestStudio.BaseUI.UI.WelcomeView {
    public enum ApplicationOwnerType {
        WelcomeView = 0,
        TestStudio = 1,
        MobileStudio = 2,
        ApiStudio = 3
    }
}
