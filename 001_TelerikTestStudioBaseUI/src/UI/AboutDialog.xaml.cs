/*
 * Modal About dialog content. It cannot be resized, offers only an OK button and takes its title
 * from an AboutViewModel created with the control. Clicking its link opens a web page.
 */
using Telerik.TestStudio.BaseUI.UI.About.ViewModels;
using Telerik.TestStudio.BaseUI.UI.CommonDialogs;
using Telerik.TestStudio.Analytics;
using Telerik.Windows.Controls;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI
{
	public partial class AboutDialog : Telerik.TestStudio.BaseUI.UI.CommonDialogs.ModalDialogContentBase
	{
		public override bool CanResize
		{
			get
			{
				return false;
			}
		}
        

        /// <summary>
        /// Created once per dialog instance, and Title reads from it, so the title is whatever this
        /// view model holds when the host asks.
        /// </summary>
        public AboutViewModel Model { get; } = new AboutViewModel();

        /// <summary>
        ///  Specifies the title of the dialog
        /// </summary>
        public override string Title
        {
            get
            {
                return this.Model.Title;
            }
        }

        
        /// <summary>
        /// Add buttons to the modal dialog
        /// </summary>
        public override System.Windows.Forms.DialogResult[] GetButtons()
        {
            return new[] { System.Windows.Forms.DialogResult.OK };
        }

		
		public AboutDialog()
		{
			InitializeComponent();
		}

		private void AboutTSLinkClick(object sender, RoutedEventArgs e)
		{
			string url = "http://www.vendor.example/teststudio";

			try
			{
				// A URL passed here goes to the default browser; any failure is reported through
				// the trace reporter instead of escaping the click handler.
				Process.Start(url);
			}
			catch (Exception ex)
			{
				//Catch a possible browser exception and display error to the user;
				global::ArtOfTest.Common.TraceInfo.TestStudio.ReportException(ex, "Unable to open " + url + ". The default browser could not be started or no default browser is set.");
			}
		}        
	}
}
