namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.Helpers
{
    public static class ApplicationHelper
    {
        /// <summary>
        /// Which program hosts the welcome view; the program sets it at its start.
        /// </summary>
        public static ApplicationOwnerType ApplicationOwnerType { get; set; }

        public static bool IsTestStudioForAPIsStandAloneInstaller { get; set; }
    }
}
