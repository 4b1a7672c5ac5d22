/*
 * Holds guidance strings for the project explorer: the search bar, collapse-all, the In
 * Development and Test As Step filters, the test-type dropdown and the project tree, plus four
 * help-page addresses. Each string is a const, so it is embedded in every assembly that reads it
 * when that assembly is built.
 */
namespace Telerik.TestStudio.BaseUI.UI
{
    public static class ProjectExplorerGuidanceConstants
    {
        public const string FilterDescription = "Use this Search bar to locate any test in the project by name. Tests are dynamically filtered as you type.";
        public const string CollapseDescription = "Use this button to collapse all items in the Project tree.";
        public const string InDevelopmentDescription = "Use this button to show items that are marked In Development. In Development state is introduced to avoid compilation errors in tests that you are currently working on.";
        public const string BothFilterDescription = "Use this button shows all tests in the Project used as Test As Step. The Test feature allows to run an existing test as a single step within another test.";
        public const string FilterByTestTypeDescription = "Use this dropdown to filter tests by test type (Web, Load, WPF or Manual). Only the selected test types will appear in the Project tree.";
        public const string ProjectTreeDescription = "Manage project items. Right click an item for more options.";

        /// <summary>
        /// The four addresses cover search, the overview, tests in development and test as step;
        /// collapse and the type filter have no address.
        /// </summary>
        public const string SearchDocLink = "https://help.example/teststudio/features/project-explorer/search-tests";
        public const string OverviewDocLink = "https://help.example/teststudio/features/project-explorer/overview";
        public const string InDevelopmentDocLink = "https://help.example/teststudio/features/test-maintenance/tests-in-development";
        public const string TestAsStepDocLink = "https://help.example/teststudio/features/custom-steps/test-as-step";
    }
}
