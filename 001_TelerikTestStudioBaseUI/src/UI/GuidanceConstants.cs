/*
 * Gathers the guided-tour step names as string constants, so every place that names a step uses
 * one spelling. Each value is an ordinary string, so editing a constant's text changes the step
 * name for all code that uses that constant.
 */
namespace Telerik.TestStudio.BaseUI.UI
{
    /// <summary>
    /// Names of the guided-tour steps that GuidanceHelper builds and the views look up.
    /// </summary>
    public static class GuidanceConstants
    {
        public const string SelectProjectTab = "Select Project tab";
        public const string SelectCreateProject = "Select Create Project";
        public const string ConfirmSaveDialog = "Confirm Save Dialog";
        public const string OpenElementForEdit = "Open Element For Edit";
        public const string ClickRibbonLaunchRecorder = "Click Ribbon Launch Recorder";
        public const string UpdateFilter = "Update Filter";
        public const string SuccessfullyValidatedVerification = "Successfully Validated Verification";
        public const string ClickRibbonSaveElementButton = "Click Ribbon Save Element Button";
        public const string OpenFailingTestAgain = "Open Failing Test Again";
    }
}
