/*
 * Three project kinds with fixed values 0, 1 and 2.
 */
namespace Telerik.TestStudio.BaseUI.UI.WelcomeView
{
    public enum ProjectType
    {
        TestStudio = 0,
        Mobile = 1,
        Api = 2,
    }
}
