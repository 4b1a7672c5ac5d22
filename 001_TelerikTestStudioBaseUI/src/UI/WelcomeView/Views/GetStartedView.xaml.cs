/*
 * Code-behind for the welcome panel with the create-web-demo button, tied into the guided tour
 * through the shared GuidanceHelper.Current. Construction registers a tour step that highlights
 * the button, and the button's first Loaded advances the tour. Unloading removes that step again.
 * A click shows a modal dialog for the demo project's name and location. If the dialog returns OK,
 * the model starts the app with a new TestStudio project and passes along the current tour
 * position.
 */
using System.Collections.Generic;
using System.Linq;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels;
using Telerik.TestStudio.Theme;
using Telerik.Windows.Controls;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System;
using System.IO;
using Telerik.TestStudio.BaseUI.UI.CommonDialogs;

namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.Views
{
    public partial class GetStartedView : UserControl
    {
        public GetStartedView()
        {
            InitializeComponent();
            this.Unloaded += GetStartedView_Unloaded;
            UpdadateGuidanceCurrentFlow();
        }

        private void GetStartedView_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= GetStartedView_Unloaded;
            // The step text must match the one added in UpdadateGuidanceCurrentFlow exactly, or
            // the step stays in the flows.
            GuidanceHelper.Current.RemoveStepsFromAllFlows(new List<string>() {
                "Click on the Create Web Demo button"
                });
        }


        private void CreateWebDesktopDemo_Loaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing makes the tour advance only on the first load, even if the button is
            // later loaded again.
            this.createWebDesktopDemo.Loaded -= CreateWebDesktopDemo_Loaded;
            //if we come from project view next is called in the project view, otherwise we need to call it here
            if (GuidanceHelper.Current.HasActiveFlow)
            {
                GuidanceHelper.Current.NextStep();
            }
        }
        
        /// <summary>
        /// The step goes into every flow, not only the current one. Its action,
        /// ClickCreateDemoWebButton, draws the highlight when the tour reaches it.
        /// </summary>
        public void UpdadateGuidanceCurrentFlow()
        {
            List<Tuple<string, Action>> steps = new List<Tuple<string, Action>>();
            steps.Add(new Tuple<string, Action>("Click on the Create Web Demo button", ClickCreateDemoWebButton));

            GuidanceHelper.Current.UpdateAllFlowsSteps(steps);

            // The Loaded hook is attached after the step is registered, so NextStep always finds
            // this step in place.
            this.createWebDesktopDemo.Loaded += CreateWebDesktopDemo_Loaded;
        }

        /// <summary>
        /// Asks for the demo project's name and location, then opens it as a new web project.
        /// The dialog owns the tour steps that follow this button.
        /// </summary>
        private void CreateWebDesktopDemo_Click(object sender, RoutedEventArgs e)
        {
            var model = (WelcomeViewModel)this.DataContext;
            var dialog = new CreateProjectDialog();
            dialog.Init(model.GetNewProjectLocation(), Path.GetFileName(model.GetDefaultNewProjectName()));
            var frame = new ModalWindowFrame(dialog) { Owner = this.ParentOfType<Window>() };
            if (GuidanceHelper.Current.HasActiveFlow)
            {
                // Advancing when the frame loads hands the tour over to the steps inside the
                // dialog.
                frame.Loaded += (s, args) => GuidanceHelper.Current.NextStep();
            }

            frame.ShowDialog();
            // Cancelling or closing the dialog leaves the project and the tour as they are.
            if (frame.Result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The same guidance arguments as CreateProjectViewModel.CreateNewProject passes.
            bool isGuiding = GuidanceHelper.Current.HasActiveFlow;
            // Without an active flow, QuickExecuteFlow and an empty step ID are passed as neutral
            // defaults.
            model.StartApp(dialog.SelectedPath, isNew: true, selectedProjectType: ProjectType.TestStudio, isGuidingApp: isGuiding,
                guidanceFlowID: isGuiding ? GuidanceHelper.Current.CurrentFlow : GuidanceFlows.QuickExecuteFlow,
                guidanceStepID: isGuiding ? GuidanceHelper.Current.CurrentStep : "");
        }

        private void ClickCreateDemoWebButton()
        {
            Window owner = this.ParentOfType<Window>();
            // This maps the button's top-left corner into window coordinates. The highlight is
            // that point plus the button's size, drawn by the owner window, which must implement
            // IGuidanceDraw.
            Point controlPositionInWindow = createWebDesktopDemo.TransformToAncestor(owner).Transform(new Point(0, 0));
            (owner as IGuidanceDraw).Draw(new Rect(
                controlPositionInWindow.X,
                controlPositionInWindow.Y,
                createWebDesktopDemo.ActualWidth,
                createWebDesktopDemo.ActualHeight
                ));
        }
    }
}
