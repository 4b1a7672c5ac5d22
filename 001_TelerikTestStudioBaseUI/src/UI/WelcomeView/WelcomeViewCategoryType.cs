/*
 * Welcome view categories with fixed values from 0 to 3.
 */
namespace Telerik.TestStudio.BaseUI.UI.WelcomeView
{
    public enum WelcomeViewCategoryType
    {
        New = 0,
        Project = 1,
        GetStarted = 2,
        Update = 3
    }
}
