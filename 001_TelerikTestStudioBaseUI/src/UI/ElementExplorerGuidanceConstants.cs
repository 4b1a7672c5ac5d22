/*
 * Holds fixed guidance text for the element explorer: short descriptions of the add, map, search,
 * sort, refresh, expand and filter-by-test controls and of the elements tree, plus two help-page
 * addresses for adding and mapping predefined elements. Every member is a compile-time constant,
 * so its value is copied into each assembly that reads it, and a change here needs those
 * assemblies rebuilt.
 */
namespace Telerik.TestStudio.BaseUI.UI
{
    public static class ElementExplorerGuidanceConstants
    {
        public const string AddElementDescription = "Add a Predefined element";
        public const string MapElementDescription = "Map a Predefined element.";
        public const string FilterDescription = "Search elements by Name.";
        public const string SortDescription = "Sort elements in an ascending or descending order, or clear the sorting.";
        public const string RefreshDescription = "Refresh all elements. Usually Test Studio refresh the element automatically. Use this button to refresh manually.";
        public const string ExpandDescription = "Show or hide all elements under their respective page nodes.";
        public const string FilterByTestDescription = "Toggle button that shows elements for the currently loaded test or all elements in the project.";
        public const string ElementsTreeDescription = "Manage elements for the current project. Right click an item for more options.";

        public const string AddElementDocLink = "https://help.example/teststudio/features/elements-explorer/predefined-elements";
        public const string MapElementDocLink = "https://help.example/teststudio/features/elements-explorer/element-mapping";
    }
}
