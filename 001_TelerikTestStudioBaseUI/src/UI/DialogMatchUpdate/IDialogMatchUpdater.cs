/*
 * Contract for checking for, applying and cleaning up after a dialog match assembly update, all
 * asynchronously.
 */
using System.Threading.Tasks;

namespace Telerik.TestStudio.BaseUI.UI.DialogMatchUpdate
{
    public interface IDialogMatchUpdater
    {
        Task<bool> IsNewDialogMatchAssemblyAvailableAsync();
        Task<bool> UpdateCurrentDialogMatchAssemblyAsync();
        Task CleanUpDialogMatchAssemblyBackUpAsync();
    }
}
