/*
 * Lists the guided flows, each tagged with an analytics label, and declares IGuidanceDraw for
 * drawing guidance in a rectangle and hiding it. Two flows share the label "Record a test".
 */
namespace Telerik.TestStudio.BaseUI.UI
{
    public enum GuidanceFlows
    {
        [Analytics.AnalyticsEventOptions(Label = "Quick Execute")]
        QuickExecuteFlow,

        [Analytics.AnalyticsEventOptions(Label = "Record a test")]
        RecordTestScenario,

        [Analytics.AnalyticsEventOptions(Label = "Recover element find logic")]
        FailedScenario,

        [Analytics.AnalyticsEventOptions(Label = "Record a test")]
        RecordTestScenarioFromWelcomeView
    }

    public interface IGuidanceDraw
    {
        void Draw(System.Windows.Rect rect);

        void HideGuidance();
    }
}
