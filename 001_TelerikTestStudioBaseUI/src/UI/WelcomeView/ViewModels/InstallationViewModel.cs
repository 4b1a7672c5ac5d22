/*
 * Presents the "Updates" settings page: the license mode text, the product version, a button to
 * deactivate the license and two update-notification options. The constructor builds the view and
 * then reads the license state once in Initialize. After that, the bound values change only
 * through their setters and the two commands. The two option properties read and write the
 * licensing manager's shared build-notification settings and save them on every change. The
 * check-for-updates command saves them again before it starts the update process.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Licensing;
using Telerik.TestStudio.BaseUI.UI.Interfaces;
using Telerik.Windows.Controls;
using ArtOfTest.Common;
namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels
{
    public class InstallationViewModel : ViewModelBase, IUserSettingsPageViewModel
    {
        /// <summary>
        /// Static, so it is shared by every instance: once any instance deactivates, pages built
        /// later still show the button but leave it disabled.
        /// </summary>
        private static bool _overrideDeactivateButtonState;
        /// <summary>
        /// Decides which edition is shut down after deactivation, and the page's horizontal
        /// alignment.
        /// </summary>
        private readonly bool _isStandalone;
        private string _versionTextBlockText;
        private string _activationKeyText;
        private bool _deactivateVisible;
        private bool _deactivateEnabled;
        private CommandHandler _deactivateCommand;
        private CommandHandler _checkForUpdatesCommand;

        public InstallationViewModel(bool isStandalone)
        {
            this._isStandalone = isStandalone;
            // The view is created with this instance before Initialize fills in the texts and
            // flags.
            this.View = new Telerik.TestStudio.BaseUI.UI.WelcomeView.Views.InstallationView(this);
            this.Initialize();
        }

        public string Heading
        {
            get
            {
                return "Updates";
            }
        }

        public UserControl View { get; private set; }

        public bool IsValid
        {
            get
            {
                // The page has no input that can be invalid, so it always reports valid.
                return true;
            }
        }

        /// <summary>
        /// Beta is checked before trial, and only licensed mode shows the deactivate button. For
        /// example, a licensed page built after a deactivation in this process shows the button,
        /// but disabled.
        /// </summary>
        private void Initialize()
        {
            // Any exception is swallowed, so the page keeps whatever was set before the failure
            // and the rest stay at their defaults.
            try
            {
                if (LicenseManager.IsBeta)
                    ActivationKeyText = "Beta Mode.";
                else if (LicenseManager.TrialMode)
                    ActivationKeyText = "Trial Mode.";
                else
                {
                    ActivationKeyText = "Licensed Mode.";
                    DeactivateVisible = true;
                    if (!_overrideDeactivateButtonState)
                        DeactivateEnabled = true;
                }

                // The version text is set only when the version is not blank; otherwise it stays
                // null.
                if (!String.IsNullOrWhiteSpace(RegistryConstants.DesignVersion))
                    VersionTextBlockText = RegistryConstants.DesignVersion;
            }
            catch (Exception) { }
        }

        public string VersionTextBlockText
        {
            get { return this._versionTextBlockText; }
            set
            {
                // Each setter here stores the value and notifies only when it actually changes, so
                // assigning the same value raises no event.
                if (_versionTextBlockText != value)
                {
                    this._versionTextBlockText = value;
                    OnPropertyChanged("VersionTextBlockText");
                }
            }
        }

        public string ActivationKeyText
        {
            get { return this._activationKeyText; }
            set
            {
                if (_activationKeyText != value)
                {
                    this._activationKeyText = value;
                    OnPropertyChanged("ActivationKeyText");
                }
            }
        }

        public bool DeactivateVisible
        {
            get { return this._deactivateVisible; }
            set
            {
                if (_deactivateVisible != value)
                {
                    this._deactivateVisible = value;
                    OnPropertyChanged("DeactivateVisible");
                }
            }
        }

        public bool DeactivateEnabled
        {
            get { return this._deactivateEnabled; }
            set
            {
                if (_deactivateEnabled != value)
                {
                    this._deactivateEnabled = value;
                    OnPropertyChanged("DeactivateEnabled");
                }
            }
        }

        public CommandHandler DeactivateCommand
        {
            get
            {
                return this._deactivateCommand ?? (this._deactivateCommand = new CommandHandler(
                    param =>
                    {
                        // Only a No answer aborts; otherwise a new LicenseManager instance carries
                        // out the deactivation.
                        if (MessageBox.Show("Are you sure you want to 'Deactivate' your license?", "Confirm",
                            MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                            return;

                        var lm = new LicenseManager();
                        lm.DeactivateUI();
                        // Set before shutdown so that any page built afterwards keeps the button
                        // disabled.
                        _overrideDeactivateButtonState = true;

                        // Standalone installs shut down the QA edition and others the DEV edition;
                        // in both cases the button is disabled first.
                        if (_isStandalone)
                        {
                            DeactivateEnabled = false;
                            lm.ShutDownQAEdition();
                        }
                        else
                        {
                            DeactivateEnabled = false;
                            lm.ShutDownDEVEdition();
                        }
                    }
                ));
            }
        }

        public bool CheckForUpdatesOnStartup
        {
            get
            {
                return Licensing.LicenseManager.BuildNotificationSettings.CheckForUpdatesOnStartup;
            }
            set
            {
                // Compared first so that an unchanged value neither saves the settings nor sends a
                // notification.
                if (Licensing.LicenseManager.BuildNotificationSettings.CheckForUpdatesOnStartup != value)
                {
                    Licensing.LicenseManager.BuildNotificationSettings.CheckForUpdatesOnStartup = value;
                    Licensing.LicenseManager.SaveBuildNotificationSettings();

                    OnPropertyChanged("CheckForUpdatesOnStartup");
                }
            }
        }

        public bool IncludeInternalBuilds
        {
            get
            {
                return Licensing.LicenseManager.BuildNotificationSettings.IncludeInternalBuilds;
            }
            set
            {
                // Same pattern as CheckForUpdatesOnStartup, here for the option that includes
                // internal builds.
                if (Licensing.LicenseManager.BuildNotificationSettings.IncludeInternalBuilds != value)
                {
                    Licensing.LicenseManager.BuildNotificationSettings.IncludeInternalBuilds = value;
                    Licensing.LicenseManager.SaveBuildNotificationSettings();

                    OnPropertyChanged("IncludeInternalBuilds");
                }
            }
        }

        public HorizontalAlignment InstallationViewHorizontalAllignment
        {
            get
            {
                // A standalone page stretches across the available width; otherwise it sits at the
                // left.
                return this._isStandalone ? HorizontalAlignment.Stretch : HorizontalAlignment.Left;
            }
        }

        public CommandHandler CheckForUpdatesCommand
        {
            get
            {
                return this._checkForUpdatesCommand ?? (this._checkForUpdatesCommand = new CommandHandler(
                    param =>
                    {
                        // Saves the current options first so the update process starts with them.
                        Licensing.LicenseManager.SaveBuildNotificationSettings();
                        string path;

                        // On failure, the out string is shown as the text of an error message box.
                        if (!Licensing.LicenseManager.TryStartUpdateProcess(out path))
                            MessageBox.Show(path, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                ));
            }
        }
    }
}
