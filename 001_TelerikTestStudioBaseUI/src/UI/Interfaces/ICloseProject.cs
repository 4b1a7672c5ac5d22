/*
 * Single-method contract to close the active project, returning a bool result.
 */
namespace Telerik.TestStudio.BaseUI.UI.Interfaces {
	public interface ICloseProject
	{
		bool CloseActiveProject();
	}
}
