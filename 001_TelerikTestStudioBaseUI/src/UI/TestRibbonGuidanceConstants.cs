/*
 * Holds guidance strings for the test ribbon in three groups: web recording and execution with
 * their settings, WPF recording and configuration, and load test design, run, stop, analyze and
 * user management, with help-page addresses for the web and WPF groups. Several texts quote
 * default values, an element wait of 30 seconds, a client-ready timeout of 60 seconds, a debugger
 * setting of Never and an annotation delay of 400 milliseconds; these are only words, so a change
 * to a real default leaves the text out of date until it is edited here.
 */
using System.Linq;

namespace Telerik.TestStudio.BaseUI.UI
{
    public static class TestRibbonGuidanceConstants
    {
        public const string RecorderDescription = "Start recording a web test. Pressing this button will launch a browser of your choice and will attach the recorder to it.";
        public const string ExecutionDescription = "Start execution a web test. Pressing this button will launch a browser of your choice and will execute the current test.";
        public const string PreferredBrowserDescription = "You can set your preferred browser for recording and execution. This option will allow you to record and execute web tests quickly without having to choose your browser every time.";
        public const string CalibrateBrowsersDescription = "Quick access the calibrate browsers view. To run web tests flawlessly and consistently all executing browsers need to be configured.";
        public const string BaseUrlDescription = "Set a Base Url. Set this option if you run tests against multiple environments.";
        public const string CompareModeDescription = "This setting determines the Compare Mode property to use when adding a page node to the Elements Explorer.";
        /// <summary>
        /// The value is described in milliseconds while the default is given in seconds: 30 seconds
        /// is 30000 milliseconds.
        /// </summary>
        public const string WaitOnElementDescription = "This value represents the number of milliseconds to wait for element to exist. Default value is 30 seconds.";
        /// <summary>
        /// Likewise the 60-second default is 60000 msec.
        /// </summary>
        public const string ClientDescription = "The timeout (in msec) to wait for a client to be ready after initial launch and after executing a command. Default value is 60 seconds.";
        public const string DebuggerDescription = "When toggled the Visual Debbuger allows you to pause the test execution or set a Breakpoint ahead of time to interrupt the test execution and perform debugging actions.";
        public const string DebuggerOptionsDescription = "This setting specifies in what condition to launch the Visual Debugger. Default value is Never.";
        public const string AnnotationDescription = "Enable annotated execution. This will slow the test run down by inserting a delay between steps and will highlight the current element that the test execution is interacting with.";
        /// <summary>
        /// With the default of 400 milliseconds, each step is delayed by 0.4 seconds while
        /// annotated execution is on.
        /// </summary>
        public const string AnnotationDeleyDescription = "This is the value (in milliseconds) of the annotated execution. You can set it either from the drop-down menu or by entering a custom value. Default value is 400.";
        public const string ClearDescription = "Use this button to clear all the steps or the script file in the currently selected test.";

        /// <summary>
        /// Web group help addresses: recording, quick execution, compare mode and base URL.
        /// </summary>
        public const string RecordingDocLink = "https://help.example/teststudio/getting-started/test-recording/overview";
        public const string ExecutionDocLink = "https://help.example/teststudio/getting-started/test-execution/quick-execution";
        public const string CompareModeDocLink = "https://help.example/teststudio/features/project-settings/recording-options#elements-page-compare-mode";
        public const string BaseUrlDocLink = "https://help.example/teststudio/knowledge-base/test-execution-kb/base-url";

        /// <summary>
        /// WPF group: its own recorder text, a configuration text and a single help address.
        /// </summary>
        public const string RecorderWpfDescription = "Start recording a WPF test. Pressing this button will launch your WPF application and will attach the recorder to it.";
        public const string ConfigureWpfDescription = "Here you can configure WPF application recording and executing options.";
        public const string ConfireWpfDocLink = "https://help.example/teststudio/features/testing-types/wpf-testing/wpf-test";


        /// <summary>
        /// Load test group: descriptions only, with no help address in this class.
        /// </summary>
        public const string LoadDesignDescription = "Design your load test. Pressing this button allows you to add user profiles, capture HTTP traffic, adjust dynamic targets, set user and time settings for the test run.";
        public const string LoadRunDescription = "Run your load test. Pressing this button allows you to add description for the test run, adjust results sampling rate, and set goals for the load test run.";
        public const string LoadStopDescription = "Stop your load test run. This button gets enabled when there is a running load test. Pressing it will terminate the locally running load test.";
        public const string LoadAnalyzeDescription = "Analyze the load test run results. Pressing this button displays the results for all runs of this load test. It allows you to compare the metrics for the different runs.";
        public const string LoadManageUsersDescription = "Manage the virtual users assigned to the execution machines. Pressing this button will open the Manage Virtual Users window. It allows to assign users to the execution machines.";
    }
}
