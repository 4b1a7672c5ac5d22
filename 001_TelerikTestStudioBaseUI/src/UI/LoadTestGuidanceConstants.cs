/*
 * Holds guidance strings for the load test screens: the monitored computers list, the
 * users-over-time chart, start and end virtual user counts, ramp time and duration, traffic
 * capture and import, Windows authentication, advanced options, workload balancing and the user
 * profile list. This class holds only descriptions and no help-page addresses.
 */
using System.Collections.Generic;
using System.Linq;

namespace Telerik.TestStudio.BaseUI.UI
{
    public static class LoadTestGuidanceConstants
    {
        public const string AddServerDescription = "Add Computer button. Add computer to monitor its performance metrics.";
        public const string ServersListDescription = "List of all machines added for perfomance monitoring. Select/Deselect machine to be monitored. The selected perfomance counters for each computer can be edited. The machine can be deleted from the list.";
        public const string TestSettingsChartDescription = "Users Over Time Graph. Any changes in the Test Settings will appear in this graph.";
        /// <summary>
        /// This text and the next both say the count cannot exceed the virtual users assigned to
        /// the machine; no such limit is checked here.
        /// </summary>
        public const string StartUserCountDescription = "Specify the amount of users to start the test execution with depending on the test scenario type. The start VU amount cannot exceed the amount VUs assigned to the machine.";
        public const string MaxUserCountDescription = "Specify the amount of users to end the test execution with depending on the test scenario type. The end VU amount cannot exceed the amount VUs assigned to the machine. ";
        public const string RampTimeDescription = "Specify the amount of time to gradually ramp up or down the amount of total concurrent virtual users.";
        public const string DurationDescription = "Specify the overall time to run the test.";
        public const string CaptureDescription = "Capture HTTP traffic. You can choose between 'Capture New Browser Session' or 'Capture from Existing Web Test'.";
        public const string ImportDescription = "Import HTTP traffic.You can select between 'Import Existing User Profile' or 'Import HTTP traffic from Fiddler trace'.";
        public const string WindowsAuthenticationDescription = "Manage Windows Authentication. Add domain username and password to identify a user if the application under test requires Windows authentication.";
        public const string LoadTestOptionDescription = "Modify Advanced options for load testing.";
        /// <summary>
        /// Describes spreading the workload equally across all user profiles.
        /// </summary>
        public const string BalanceDescription = "Evenly balance workload. Set the balance equally to all user profiles.";
        public const string UserScenariosDescription = "List of all user profiles.";
    }
}
