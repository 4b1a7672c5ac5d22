/*
 * Process-wide registry of the guidance flows and the one currently running. The Current instance
 * builds every flow on first access. StartFlow picks a flow by key, NextStep and StartFromStep
 * drive it, and once the flow reports it has finished, the helper drops it so another can start.
 * Other code attaches behaviour to steps by name, either to the running flow as one-shot actions
 * or to all flows as persistent ones.
 */
using System;
using System.Collections.Generic;

namespace Telerik.TestStudio.BaseUI.UI
{
	public class GuidanceHelper
	{
		private static GuidanceHelper instance;
		private GuidanceFlow currentFlow;

		/// <summary>
		/// Keyed by flow type; Add throws if two initializers use the same key.
		/// </summary>
		Dictionary<GuidanceFlows, GuidanceFlow> guidanceFlows = new Dictionary<GuidanceFlows, GuidanceFlow>();
		public GuidanceHelper()
		{
			InitializeQuickExecuteFlow();
			InitializeRecordTestFlow();
			InitializeFailedScenarioFlow();
			InitializeGetStartedRecordTestFlow();
		}

		/// <summary>
		/// Created on first read, and the constructor builds all flows, so they exist before any
		/// StartFlow.
		/// </summary>
		public static GuidanceHelper Current
		{
			get
			{
				if (instance == null)
				{
					instance = new GuidanceHelper();
				}

				return instance;
			}
		}

		public bool IsCurrentGuidanceFlowItem(string guidanceItem)
		{
			// No active flow, or a flow that has not run a step yet, counts as not current.
			if (currentFlow == null || currentFlow.CurrentFlowItem == null)
			{
				return false;
			}

			return currentFlow.CurrentFlowItem.Name.Equals(guidanceItem);
		}

		public void StartFlow(GuidanceFlows flowType)
		{
			// A running flow is never replaced; while one is active this call does nothing, so
			// reset first.
			if (currentFlow != null)
			{
				return;
			}

			// An unregistered key leaves currentFlow null, so no flow starts.
			this.guidanceFlows.TryGetValue(flowType, out this.currentFlow);
		}

		public void ResetCurrentFlow()
		{
			if (currentFlow != null)
			{
				currentFlow.Reset();
            }
            // Cleared after Reset so the next StartFlow can pick any flow.
            currentFlow = null;
		}

        public void NextStep()
        {
            if (currentFlow == null)
                return;
            // Next returns false after running past the last step or on an empty flow, and the
            // helper then drops the flow. A step with no action calls back into this method, so
            // several steps may pass in one call.
            if (!currentFlow.Next())
                ResetCurrentFlow();
        }

        public void StartFromStep(string stepName)
        {
            if (currentFlow == null)
                return;
            // A missing name or the last step ends the flow here instead of starting it.
            if (!currentFlow.StartFromStep(stepName))
                ResetCurrentFlow();
        }
        public void MoveToStep(string stepName)
        {
            if (currentFlow == null)
                return;
            // Only moves the cursor; nothing runs until the next NextStep, which executes the step
            // after it.
            currentFlow.MoveToStep(stepName);
        }
        
        public void UpdateCurrentFlowSteps(List<Tuple<string, Action>> stepsToUpdate)
		{
			if (currentFlow != null)
			{
				// Actions passed here are one-shot: each is cleared after it runs, and
				// GuidanceFlow.Reset also drops them, so they never carry into a later run.
				currentFlow.UpdateSteps(stepsToUpdate, true);
            }
		}

		public void UpdateAllFlowsSteps(List<Tuple<string, Action>> stepsToUpdate)
		{
			foreach (var flow in guidanceFlows.Values)
			{
				// Registered as persistent, so these actions survive resets and apply to every
				// flow that has a step of that name.
				flow.UpdateSteps(stepsToUpdate);
            }
		}

		public void RemoveStepsFromAllFlows(List<string> stepsToRemove)
		{
			foreach (var flow in guidanceFlows.Values)
			{
				// Clears only the main actions of matching steps; the steps stay in the flows and
				// are skipped when reached.
				flow.RemoveSteps(stepsToRemove);
			}
		}

		public void UpdateAllFlowsStepsPrerequisite(List<Tuple<string, Action>> stepsToUpdate)
		{
			foreach (var flow in guidanceFlows.Values)
			{
				// Pre-actions run just before a step's main action, and only when that step has
				// one.
				flow.UpdateBeforeActionSteps(stepsToUpdate);
			}
		}

		public bool IsActiveFlow(GuidanceFlows flowName)
		{
			// Requires an active flow: with none, currentFlow is null and the call throws
			// NullReferenceException, so check HasActiveFlow first.
			return currentFlow.Name.Equals(flowName);
		}

		public bool HasActiveFlow
		{
			get
			{
				return currentFlow != null;
			}
		}

		public bool IsFinal
		{
			get
			{
				return currentFlow != null && currentFlow.IsFinal;
			}
		}

		public GuidanceFlows CurrentFlow
		{
			get
			{
				// Same precondition as IsActiveFlow: read only while HasActiveFlow is true.
				return currentFlow.Name;
			}
		}

		public string CurrentStep
		{
			get
			{
				// Also needs the flow to have run a step, since CurrentFlowItem is null before
				// then.
				return currentFlow.CurrentFlowItem.Name;
			}
		}

		void InitializeQuickExecuteFlow()
		{
			var flow = new GuidanceFlow(GuidanceFlows.QuickExecuteFlow);
			// Step names are the keys other code passes to the Update, Remove and MoveToStep
			// methods; descriptions are the text shown in the popup.
			flow.AddStep(new GuidanceFlowItem("Click Application Button", "Click Test Studio button"));
			flow.AddStep(new GuidanceFlowItem("Click Backstage New Button", "Click New"));
			flow.AddStep(new GuidanceFlowItem("Select Getting Started tab", "Click on Getting Started Tab"));
			flow.AddStep(new GuidanceFlowItem("Click on the Create Web Demo button", "Click on Create Demo Project"));
			flow.AddStep(new GuidanceFlowItem("Give a meaningful name of the project", "Give a meaningful name of the project(for example: MyFirstTestStudioProject) and press Enter."));
			flow.AddStep(new GuidanceFlowItem("Press OK Button to confirm Project name", "Click Ok button to confirm"));
			flow.AddStep(new GuidanceFlowItem("Open Test", "Double-click the test to open"));
			flow.AddStep(new GuidanceFlowItem("Ribbon Execute Test", "Click Execute button or press F5 to start the test."));
			flow.AddStep(new GuidanceFlowItem("Choose Browser", "Select executing browser"));
			flow.AddStep(new GuidanceFlowItem("Choose Browser Run Button", "Press Ok Button"));
			flow.AddStep(new GuidanceFlowItem("Highlight Test Status", "Your test has been executed successfully. To see the execution log use View Log button on the right."));
			
			guidanceFlows.Add(flow.Name, flow);
		}

		void InitializeRecordTestFlow()
		{
			var flow = new GuidanceFlow(GuidanceFlows.RecordTestScenario);
			flow.AddStep(new GuidanceFlowItem("Click Application Button", "Click Test Studio button"));
			flow.AddStep(new GuidanceFlowItem("Click Backstage New Button", "Click New"));
            flow.AddStep(new GuidanceFlowItem("Click on the Create button", "Click on the Create button."));
            AddRestOfRecordTestGuidanceFlowItems(flow);
			guidanceFlows.Add(flow.Name, flow);
		}

        void InitializeGetStartedRecordTestFlow()
        {
            var flow = new GuidanceFlow(GuidanceFlows.RecordTestScenarioFromWelcomeView);
            flow.AddStep(new GuidanceFlowItem(GuidanceConstants.SelectProjectTab, "Click on Project Tab"));
            flow.AddStep(new GuidanceFlowItem(GuidanceConstants.SelectCreateProject, "Click on Create Project"));
            AddRestOfRecordTestGuidanceFlowItems(flow);
            guidanceFlows.Add(flow.Name, flow);
        }

        /// <summary>
        /// Appends the seven shared recording steps; callers add their own opening steps first, so
        /// the order of calls sets the order of steps.
        /// </summary>
        void AddRestOfRecordTestGuidanceFlowItems(GuidanceFlow flow)
        {
            flow.AddStep(new GuidanceFlowItem(GuidanceConstants.ConfirmSaveDialog, "Save changes in the opened project."));
            flow.AddStep(new GuidanceFlowItem("Click on Add New Test button from the ribbon", "Click on Add New Test button from the ribbon."));
            flow.AddStep(new GuidanceFlowItem("Select newly created Test", "Click on the test."));
            flow.AddStep(new GuidanceFlowItem("Click on the Record button from the ribbon", "Click the Record button from the ribbon."));
            flow.AddStep(new GuidanceFlowItem("Enter URL", "Enter a valid URL and press Enter."));
            flow.AddStep(new GuidanceFlowItem("Choose Browser", "Select executing browser"));
            flow.AddStep(new GuidanceFlowItem("Choose Browser Run Button", "Press Ok Button"));
        }
        void InitializeFailedScenarioFlow()
		{
			var flow = new GuidanceFlow(GuidanceFlows.FailedScenario);
			flow.AddStep(new GuidanceFlowItem("Click Application Button", "Click Test Studio button"));
			flow.AddStep(new GuidanceFlowItem("Click Backstage New Button", "Click New"));
			flow.AddStep(new GuidanceFlowItem("Select Getting Started tab", "Click on Getting Started Tab"));
			flow.AddStep(new GuidanceFlowItem("Click on the Create Web Demo button", "Click on Create Demo Project"));
            flow.AddStep(new GuidanceFlowItem("Give a meaningful name of the project", "Give a meaningful name of the project(for example: MyFirstTestStudioProject) and press Enter"));
            flow.AddStep(new GuidanceFlowItem("Press OK Button to confirm Project name", "Click Ok button to confirm"));
            flow.AddStep(new GuidanceFlowItem("Open Failing Test", "Double-click the test to open"));
            flow.AddStep(new GuidanceFlowItem("Ribbon Execute Test", "Click Execute button or press F5 to start the test."));
            // Choose Browser and Choose Browser Run Button each occur three times in this flow:
            // UpdateSteps gives every occurrence the same action, while MoveToStep finds only the
            // first.
            flow.AddStep(new GuidanceFlowItem("Choose Browser", "Select executing browser"));
			flow.AddStep(new GuidanceFlowItem("Choose Browser Run Button", "Press Run Button"));
			flow.AddStep(new GuidanceFlowItem("Open test failure details", "Double-click on the failed step to see the failure. Notice the Unable to locate element."));
			flow.AddStep(new GuidanceFlowItem("Open failure details window", "Observe falure details and click into the text box for next hint."));
			flow.AddStep(new GuidanceFlowItem("Click OK button to submit", "Click Ok button"));
			flow.AddStep(new GuidanceFlowItem(GuidanceConstants.OpenElementForEdit, "Double-click the element to open it in edit mode."));
			flow.AddStep(new GuidanceFlowItem(GuidanceConstants.ClickRibbonLaunchRecorder, "Click Launch Recorder button."));
			flow.AddStep(new GuidanceFlowItem("Choose Browser", "Select executing browser"));
			flow.AddStep(new GuidanceFlowItem("Choose Browser Run Button", "Click record Button"));
			flow.AddStep(new GuidanceFlowItem(GuidanceConstants.UpdateFilter, "In Test Studio from the edit element pane click on Update Filters button."));
			flow.AddStep(new GuidanceFlowItem(GuidanceConstants.SuccessfullyValidatedVerification, "Verify the element is successfully validated."));
			flow.AddStep(new GuidanceFlowItem(GuidanceConstants.ClickRibbonSaveElementButton, "Save Element."));
			flow.AddStep(new GuidanceFlowItem(GuidanceConstants.OpenFailingTestAgain, "Open the test again."));
			flow.AddStep(new GuidanceFlowItem("Ribbon Execute Test", "Click Execute button or press F5 to start the test."));
			flow.AddStep(new GuidanceFlowItem(GuidanceConstants.ConfirmSaveDialog, "Confirm saving modified test."));
			flow.AddStep(new GuidanceFlowItem("Choose Browser", "Select executing browser"));
			flow.AddStep(new GuidanceFlowItem("Choose Browser Run Button", "Press Ok Button"));
			flow.AddStep(new GuidanceFlowItem("Highlight Test Status", "Your test has been executed successfully. To see the execution log use View Log button on the right."));

			guidanceFlows.Add(flow.Name, flow);
		}

		public string GetCurrentDescription()
		{
			if (currentFlow != null)
			{
				// Empty when no flow is active, and also when the flow has not run a step yet.
				return currentFlow.GetCurrentDescription();
			}
			else
			{
				return String.Empty;
			}
		}
		public string GetCurrentCounterDescription()
		{
			if (currentFlow != null)
			{
				// Formatted as position / total, counted from the step the flow was started at.
				return currentFlow.GetCurrentCounterDescription();
			}
			else
			{
				return String.Empty;
			}
		}
	}
}
