/*
 * Holds the guidance strings for the element editing ribbon, describing save and reset, launching
 * and selecting a recorder, running to a step, the find expression, advanced and image modes,
 * image validation and replacement, and find-expression validation. The texts state rules the
 * ribbon is meant to follow, such as save and reset being disabled with no pending changes and
 * validation needing an active recorder, but nothing here enforces them; these are plain const
 * strings.
 */
using System.Linq;

namespace Telerik.TestStudio.BaseUI.UI
{
    public static class ElementRibbonGuidanceConstants
    {
        /// <summary>
        /// Mentions the Ctrl+S shortcut and the disabled state; the text is shown as written, so it
        /// goes stale if that behaviour changes.
        /// </summary>
        public const string SaveDescription = "Save element changes. This button saves all changes applied using Expression Builder, Advanced Mode and Image Settings. You can use Ctrl+S keyboard shortcut. The button is disabled if no changes are applied.";
        public const string ResetDescription = "Reset element changes. This button discards all changes applied using Expression Builder, Advanced Mode and Image Settings. The button is disabled if no changes are applied.";
        public const string LaunchRecorderDescription = "Depending on the element you are editing this button will launch recording browser for Web element or WPF application for WPF element. You usually launch the recorder to validate the find expression or examine the DOM tree.";
        public const string RunToStepDescription = "This button will execute the test to the step in which the element is being used. If there are multiple steps using the same element, a dialog appears to select the desired step to execute to.";
        public const string SelectRecorderDescription = "This dropdown will list any browser or WPF application with active recording session. If empty, there is no browser or application started in recording mode.";
        public const string FindExpressionModeDescription = "This button displays the default find logic of an element as recorded. You can edit the existing filters or add new to make the find logic more robust.";
        public const string AdvancedModeDescription = "This button opens find expression section and allows you to create a custom find expression.";
        /// <summary>
        /// Describes the recorded image as a backup way to locate the element when the default find
        /// logic fails.
        /// </summary>
        public const string ImageModeDescription = "This button opens the image recorded for the element and allows you to modify it. We use the element's image as a backup find logic, so if your element is not found using the default find logic we will try to locate it by image.";
        public const string ValidateImageDescription = "This button allows you to easily verify whether specified image can be found using current recorder. If there is no opened recorder will open one and execute to particular step.";
        public const string UploadNewFileDescription = "This button allows you to upload an image from your local hard drive.";
        public const string SelectFromBrowserDescription = "This button will open a browser and will execute to the page where the current image is located. The Image recored will be attached allowing you to make a new capture.";
        public const string RunToStepImageDescription = "This button will execute the test to the step in which the recorded image is being used.";
        public const string ValidationDescription = "This button is available for Expression Builder and Advanced Mode when there is active recorder. It allows you to validate your find expression based on the filters applied.";
        /// <summary>
        /// The only help-page address in this class; the other buttons have no link of their own.
        /// </summary>
        public const string FindElementDocLink = "https://help.example/teststudio/features/elements-explorer/find-element";
    }
}
