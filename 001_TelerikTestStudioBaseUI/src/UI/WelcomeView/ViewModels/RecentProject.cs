/*
 * Describes one entry in the recent projects list. Path and Type are the only stored state, and
 * Json.NET reads and writes them. The properties marked [JsonIgnore] are derived from those two
 * values each time they are read. Title comes from the path, icons come from the type, and
 * IsEnabled, DisabledTooltip and IsVisible come from the type combined with the active license or
 * the installer kind. Path and Type raise no change notification. LicenseActivated is the one
 * place that tells bound views to re-read IsEnabled.
 */
using Newtonsoft.Json;
using System;
using Telerik.Licensing;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.Helpers;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels {
    public class RecentProject : ViewModelBase {
        private string path;
        private ProjectType type;
        private const string MOBILE_ICON_PATH = "/Telerik.TestStudio.Theme;component/Icons/icon-mobile.png";
        private const string TEST_STUDIO_ICON_PATH = "/Telerik.TestStudio.Theme;component/Icons/icon-web-desktop.png";
        private const string API_ICON_PATH = "/Telerik.TestStudio.Theme;component/Icons/icon-api.png";
        private const string API_SMALL_ICON_PATH = "/Telerik.TestStudio.Theme;component/Icons/icon-api-16.png";

        /// <summary>
        /// Json.NET can build an entry through this constructor and then set Path and Type.
        /// </summary>
        public RecentProject() {
        }

        public RecentProject(string path, ProjectType type) {
            this.Path = path;
            this.Type = type;
        }
        /// <summary>
        /// Recent project path
        /// </summary>
        public string Path {
            get {
                return this.path;
            }
            set {
                this.path = value;
            }
        }
        /// <summary>
        /// recent project type, could be test studio/mobile/api : type: ProjectType
        /// </summary>
        public ProjectType Type {
            get {
                return this.type;
            }
            set {
                this.type = value;
            }
        }

        /// <summary>
        /// Gets the Recent Project Title which is the file name.
        /// </summary>
        [JsonIgnore]
        public string Title {
            get {
                // Only the final segment of the path is shown, so C:\Tests\Shop\Shop.tstest gives
                // Shop.tstest; a null path yields null.
                return System.IO.Path.GetFileName(this.Path);
            }
        }

        /// <summary>
        /// Gets the icon of the project which is based on type 
        /// (Mobile icon, API icon or Desktop Icon).
        /// </summary>
        [JsonIgnore]
        public Uri Icon {
            get {
                // Any type other than Mobile or Api, including the enum's default value, gets the
                // web and desktop icon. The paths are relative WPF pack resource references into
                // the theme assembly.
                switch(Type) {
                    case ProjectType.Mobile:
                        return new Uri(MOBILE_ICON_PATH, UriKind.Relative);
                    case ProjectType.Api:
                        return new Uri(API_ICON_PATH, UriKind.Relative);
                    default:
                        return new Uri(TEST_STUDIO_ICON_PATH, UriKind.Relative);
                }
            }
        }

        public Uri SmallIcon {
            get {
                // Only API projects have a separate small icon; every other type reuses the one
                // Icon picks.
                if(Type == ProjectType.Api) {
                    return new Uri(API_SMALL_ICON_PATH, UriKind.Relative);
                }
                else {
                    return Icon;
                }
            }
        }

        [JsonIgnore]
        public bool IsEnabled {
            get {
                // The SKU check runs on every read and nothing is cached. A license change
                // therefore shows only after bound views re-query, which LicenseActivated
                // triggers.
                if(Type == ProjectType.Mobile) {
                    return LicenseManager.SkuManager.IsFeatureAllowedByActiveSku("mobile-projects");
                }
                else if(Type == ProjectType.Api) {
                    return LicenseManager.SkuManager.IsFeatureAllowedByActiveSku("api-projects");
                }

                // Project types with no SKU feature are never disabled.
                return true;
            }
        }

        [JsonIgnore]
        public string DisabledTooltip {
            get {
                // Only the two license-gated types get a message, which matches the cases where
                // IsEnabled can be false.
                switch(Type) {
                    case ProjectType.Mobile:
                        return "Mobile Projects are only supported in Test Studio Ultimate";
                    case ProjectType.Api:
                        return "API Projects are only supported in Test Studio Ultimate";
                    default:
                        return string.Empty;
                }
            }
        }

        [JsonIgnore]
        public bool IsVisible {
            get {
                // A standalone API installer hides every non-API entry; any other installer shows
                // all entries.
                if(ApplicationHelper.IsTestStudioForAPIsStandAloneInstaller && this.Type != ProjectType.Api) {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Called when license is activated.
        /// </summary>
        internal void LicenseActivated() {
            this.OnPropertyChanged(() => this.IsEnabled);
        }
    }
}
