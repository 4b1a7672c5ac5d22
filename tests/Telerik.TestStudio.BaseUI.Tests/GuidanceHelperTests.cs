/*
 * Tests the process-wide GuidanceHelper.Current using the quick-execute flow. Steps get actions
 * through UpdateAllFlowsSteps, and each action appends its step name to executed, so a test can
 * see which steps ran. NextStep, StartFromStep and MoveToStep move through the flow while the
 * counter text and the IsFinal and HasActiveFlow flags are checked. Dispose resets the flow and
 * removes the actions registered for the four step names, because the helper is shared and would
 * otherwise carry them into the next test.
 */
using System;
using System.Collections.Generic;
using Telerik.TestStudio.BaseUI.UI;
using Xunit;

namespace Telerik.TestStudio.BaseUI.Tests
{
    public class GuidanceHelperTests : IDisposable
    {
        private const string First = "Click Application Button";
        private const string Second = "Click Backstage New Button";
        private const string Third = "Select Getting Started tab";
        private const string Last = "Highlight Test Status";

        private readonly List<string> executed = new List<string>();

        private static GuidanceHelper Guidance
        {
            get { return GuidanceHelper.Current; }
        }

        private Tuple<string, Action> Step(string name)
        {
            // The lambda captures this test instance's list, so the actions only ever record into
            // the running test.
            return new Tuple<string, Action>(name, () => executed.Add(name));
        }

        public void Dispose()
        {
            Guidance.ResetCurrentFlow();
            Guidance.RemoveStepsFromAllFlows(new List<string> { First, Second, Third, Last });
        }

        [Fact]
        public void NextStep_WalksTheFlowWithItsCounterText()
        {
            Guidance.UpdateAllFlowsSteps(new List<Tuple<string, Action>> { Step(First), Step(Second) });
            Guidance.StartFlow(GuidanceFlows.QuickExecuteFlow);

            Guidance.NextStep();
            Assert.Equal(First, Guidance.CurrentStep);
            Assert.Equal("Click Test Studio button", Guidance.GetCurrentDescription());
            // The counter shows the position and the flow's total: first of 11 steps.
            Assert.Equal("1 / 11", Guidance.GetCurrentCounterDescription());

            Guidance.NextStep();
            Assert.Equal("2 / 11", Guidance.GetCurrentCounterDescription());
            // Arriving at a step runs its action, so both steps reached so far have run.
            Assert.Equal(new[] { First, Second }, executed);

            // A step with no action passes straight on, here through every step to the end.
            Guidance.NextStep();
            Assert.False(Guidance.HasActiveFlow);
            // With no active flow the counter text is empty.
            Assert.Equal(string.Empty, Guidance.GetCurrentCounterDescription());
        }

        [Fact]
        public void StartFromStep_CountsFromTheChosenStepAndTheLastStepEndsTheFlow()
        {
            Guidance.UpdateAllFlowsSteps(new List<Tuple<string, Action>> { Step(Third), Step(Last) });
            Guidance.StartFlow(GuidanceFlows.QuickExecuteFlow);

            Guidance.StartFromStep(Third);
            // Counting restarts at the chosen step: 11 steps minus the 2 before Third leaves 9.
            Assert.Equal("1 / 9", Guidance.GetCurrentCounterDescription());
            Assert.False(Guidance.IsFinal);

            Guidance.MoveToStep(Last);
            // MoveToStep does not run Last's action; the final assertion shows that only Third's
            // action ran.
            Assert.True(Guidance.IsFinal);
            Guidance.NextStep();
            Assert.False(Guidance.HasActiveFlow);

            Guidance.StartFlow(GuidanceFlows.QuickExecuteFlow);
            Guidance.StartFromStep(Last);
            // Starting from the final step ends the flow at once, and Last's action does not run.
            Assert.False(Guidance.HasActiveFlow);
            Assert.Equal(new[] { Third }, executed);
        }

        [Fact]
        public void OneShotStepActions_AreClearedWhenTheFlowResets()
        {
            Guidance.UpdateAllFlowsSteps(new List<Tuple<string, Action>> { Step(Second) });
            Guidance.StartFlow(GuidanceFlows.QuickExecuteFlow);
            // These actions apply only to the running flow, and ResetCurrentFlow clears them.
            Guidance.UpdateCurrentFlowSteps(new List<Tuple<string, Action>> { Step(First) });
            Guidance.ResetCurrentFlow();

            Guidance.StartFlow(GuidanceFlows.QuickExecuteFlow);
            Guidance.NextStep();

            // First lost its action in the reset, so NextStep passes it and stops at Second, whose
            // action still comes from UpdateAllFlowsSteps.
            Assert.Equal(Second, Guidance.CurrentStep);
            Assert.Equal(new[] { Second }, executed);
        }
    }
}
