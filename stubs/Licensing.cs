// Stand-in for the outside licensing library. It always answers unlicensed: trial mode, no
// feature allowed, no update process started. No setting or key changes that.
namespace Telerik.Licensing
{
    public class LicenseManager
    {
        public static bool TrialMode
        {
            get { return true; }
        }

        public static bool IsBeta
        {
            get { return false; }
        }

        public static SkuManager SkuManager { get; } = new SkuManager();

        public static BuildNotificationSettings BuildNotificationSettings { get; } = new BuildNotificationSettings();

        public static void SaveBuildNotificationSettings()
        {
        }

        public static bool TryStartUpdateProcess(out string message)
        {
            message = "The update service is not available.";
            return false;
        }

        public void DeactivateUI()
        {
        }

        public void ShutDownQAEdition()
        {
        }

        public void ShutDownDEVEdition()
        {
        }
    }

    public class SkuManager
    {
        public bool IsFeatureAllowedByActiveSku(string feature)
        {
            return false;
        }
    }

    /// <summary>
    /// Kept in memory only.
    /// </summary>
    public class BuildNotificationSettings
    {
        public bool CheckForUpdatesOnStartup { get; set; }

        public bool IncludeInternalBuilds { get; set; }
    }
}
