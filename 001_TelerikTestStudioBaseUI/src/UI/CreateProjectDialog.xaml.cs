/*
 * Dialog content that collects a project name and a parent folder and, on OK, checks them and
 * joins them into the path exposed by SelectedPath. Init fills both text boxes and, when a
 * guidance flow is active, registers two steps whose actions draw a highlight over the name box
 * and over the first button in the parent frame's button panel. OnPrePrompt runs before the dialog
 * closes, and returning true keeps it open after an error message. Pressing Enter in the name box
 * while a flow is active advances the flow once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Telerik.TestStudio.BaseUI.Base;
using Telerik.TestStudio.BaseUI.UI.CommonDialogs;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI
{
    public partial class CreateProjectDialog : ModalDialogContentBase
    {
        /// <summary>
        /// Set only by an OK in OnPrePrompt that passes every check, and null until then.
        /// </summary>
        string _selectedPath;

        public CreateProjectDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Guidance steps are replaced here, so a flow that is already active when the dialog opens
        /// receives the two steps for this dialog.
        /// </summary>
        public void Init(string defaultPath, string defaultName)
        {
            NewProjName.Text = defaultName;
            LocationPath.Text = defaultPath;
            UpdateGuidance();
        }

        public string SelectedPath
        {
            get
            {
                return _selectedPath;
            }
        }

        /// <summary>
        /// Returning true cancels the close. Checks run in order (empty name, invalid name, empty
        /// location), so only the first failure is shown. Any result other than OK returns false
        /// and leaves _selectedPath unchanged. Example: name " Demo " and location "C:\Work" give
        /// "C:\Work\Demo" after trimming.
        /// </summary>
        public override bool OnPrePrompt(DialogResult prompt)
        {
            if (prompt == DialogResult.OK)
            {
                string projName = NewProjName.Text.Trim();
                string errorMsg = string.Empty;
                if (string.IsNullOrEmpty(projName))
                {
                    MessageBoxes.ShowErrorDialog("Please specify a project name.");
                    return true;
                }
                if(!FileHelper.IsValidFileName(projName, out errorMsg))
                {
                    MessageBoxes.ShowErrorDialog(errorMsg);
                    return true;
                }
                string location = LocationPath.Text.Trim();
                if (string.IsNullOrEmpty(location))
                {
                    MessageBoxes.ShowErrorDialog("Please select location.");
                    return true;
                }
                try
                {
                    // Path.Combine can throw, for example on invalid characters in the location,
                    // and that is reported while the dialog stays open.
                    _selectedPath = System.IO.Path.Combine(location, projName);
                }
                catch (Exception ex)
                {
                    MessageBoxes.ShowErrorDialog("Unable to save the project. Error: " + ex.Message);
                    return true;
                }
            }
            return false;
        }

        public override string Title
        {
            get
            {
                return "New Project";
            }
        }

        public override bool CanResize
        {
            get
            {
                return false;
            }
        }

        private void UpdateGuidance()
        {
            // Steps are only replaced while a flow is running; otherwise guidance is left as it
            // is.
            if (GuidanceHelper.Current.HasActiveFlow)
            {
                List<Tuple<string, Action>> steps = new List<Tuple<string, Action>>();
                steps.Add(new Tuple<string, Action>("Give a meaningful name of the project", SetProjectName));
                steps.Add(new Tuple<string, Action>("Press OK Button to confirm Project name", SelectOkButton));
                GuidanceHelper.Current.UpdateCurrentFlowSteps(steps);
            }
        }

        private void SetProjectName()
        {
            ModalWindowFrame window = this.ParentOfType<ModalWindowFrame>();
            // Gets the name box's top-left corner in the frame's coordinates, so the drawn
            // rectangle covers the box as it appears in the frame.
            var location = NewProjName.TransformToAncestor(window).Transform(new Point(0, 0));
            ((IGuidanceDraw)window).Draw(new Rect(location.X, location.Y, NewProjName.ActualWidth, NewProjName.ActualHeight));
        }

        private void SelectOkButton()
        {
            ModalWindowFrame modalWindowFrame = this.ParentOfType<ModalWindowFrame>();
            // Takes the first button in the panel as the OK target. If the panel has no button,
            // nothing is drawn.
            var target = modalWindowFrame.ButtonsPanel.ChildrenOfType<System.Windows.Controls.Button>().FirstOrDefault();
            if(target != null)
            {
                var location = target.TransformToAncestor(modalWindowFrame).Transform(new Point(0, 0));
                ((IGuidanceDraw)modalWindowFrame)?.Draw(new Rect(location.X, location.Y, target.ActualWidth, target.ActualHeight));
            }
        }

        private void BrowserButton_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            // The location changes only when the picker is confirmed. The caret is moved to the
            // end so the tail of a long path is visible.
            if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LocationPath.Text = folderDialog.SelectedPath;
                LocationPath.Focus();
                LocationPath.CaretIndex = LocationPath.Text.Length;
            }
        }

        private void NewProjName_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (GuidanceHelper.Current.HasActiveFlow && e.Key == Key.Enter)
            {
                // Unsubscribing means later Enter presses no longer advance the flow, so this
                // handler acts at most once per dialog instance.
                NewProjName.KeyDown -= NewProjName_KeyDown;
                GuidanceHelper.Current.NextStep();
                e.Handled = true;
            }
        }
    }
}
