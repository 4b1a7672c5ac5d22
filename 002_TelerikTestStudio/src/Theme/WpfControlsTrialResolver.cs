/*
 * Validate assigns this assembly to TrialKeyAssemblyResolver.KeyAssembly and does nothing else.
 */
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.Theme
{
    internal class WpfControlsTrialResolver
    {
        public static void Validate()
        {
            TrialKeyAssemblyResolver.KeyAssembly = typeof(WpfControlsTrialResolver).Assembly;
        }
    }
}
