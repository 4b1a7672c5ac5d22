/*
 * Holds the deserialized remote manifest; its dictionary maps a major.minor product version to a
 * string that is used as both a version and a file name.
 */
using System.Collections.Generic;

namespace Telerik.TestStudio.BaseUI.UI.DialogMatchUpdate
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class DialogMatchManifest
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Dictionary<string, string> ReleaseDialogMatchAssemblies;
    }

}
