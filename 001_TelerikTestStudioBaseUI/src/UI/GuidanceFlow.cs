/*
 * Ordered list of guidance steps with a cursor on the last executed step. Next and StartFromStep
 * move the cursor and run that step, and they reset and return false when they run past the end or
 * land on it. Steps are found by name, and names may repeat within a flow.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telerik.TestStudio.BaseUI.UI
{
    public class GuidanceFlow
    {
        List<GuidanceFlowItem> steps = new List<GuidanceFlowItem>();
        GuidanceFlowItem lastStep;
        public GuidanceFlow(GuidanceFlows name)
        {
            Name = name;
        }
        public GuidanceFlows Name { get; private set; }
        public bool Next()
        {
            GuidanceFlowItem step = lastStep;
            if (step == null)
            {
                step = steps.FirstOrDefault();
            }
            else
            {
                var currentIndex = steps.IndexOf(step);

                // Calling Next while on the last step ends the flow by resetting and returning
                // false, without wrapping around.
                if (currentIndex == steps.Count - 1)
                {
                    Reset();
                    return false;
                }

                step = steps[currentIndex + 1];
            }
            // With an empty step list, FirstOrDefault yields null and nothing runs.
            if (step == null)
            {
                return false;
            }
            lastStep = step;
            step.Execute();
            return true;
        }
        public bool StartFromStep(string stepName)
        {
            GuidanceFlowItem step = steps.FirstOrDefault(s => s.Name == stepName);
            if (step == null)
            {
                return false;
            }
            var currentIndex = steps.IndexOf(step);

            if (currentIndex == steps.Count - 1)
            {
                Reset();
                return false;
            }
            lastStep = step;
            // Steps before the start are left out of the counter: with 11 steps, starting at index
            // 3 shows 1 / 8.
            skippedStepsCount = currentIndex;
            step.Execute();
            return true;
        }
        public GuidanceFlowItem CurrentFlowItem { get { return lastStep; } }
        public void AddStep(GuidanceFlowItem item)
        {
            steps.Add(item);
        }
        /// <summary>
        /// Compares by reference and throws InvalidOperationException when the flow has no steps.
        /// </summary>
        public bool IsFinal { get { return lastStep == steps.Last(); } }
        public void UpdateSteps(List<Tuple<string, Action>> stepsToUpdate, bool removeAfterExecute = false)
        {
            foreach (var step in stepsToUpdate)
            {
                // Every item with a matching name is updated, so a repeated name gets the same
                // action at each position.
                steps.ForEach(x =>
                {
                    if (x.Name.Equals(step.Item1))
                    {
                        x.Update(step.Item2, removeAfterExecute);
                    }
                });
            }
        }
        internal void MoveToStep(string stepName)
        {
            // Takes the first match without running it; an unknown name sets the cursor to null,
            // so the next Next starts again from the first step.
            lastStep = steps.FirstOrDefault(x => x.Name.Equals(stepName));
        }
        public void UpdateBeforeActionSteps(List<Tuple<string, Action>> stepsToUpdate, bool removeAfterExecute = false)
        {
            foreach (var step in stepsToUpdate)
            {
                var stepItem = steps.FirstOrDefault(x => x.Name.Equals(step.Item1));
                if (stepItem != null)
                {
                    stepItem.UpdateBeforeExecute(step.Item2);
                }
            }
        }

        internal void RemoveSteps(List<string> stepsToRemove)
        {
            foreach (var step in stepsToRemove)
            {
                steps.ForEach(x =>
                {
                    if (x.Name.Equals(step))
                    {
                        x.Clear();
                    }
                });
            }
        }

        public void Reset()
        {
            skippedStepsCount = 0;
            steps.ForEach(x =>
           {
               // One-shot actions are dropped so a restarted flow does not reuse them; persistent
               // actions stay.
               if (x.RemoveAfterExecute)
               {
                   x.Clear();
               }
           });
            lastStep = null;
        }
        public string GetCurrentDescription()
        {
            if (lastStep != null)
            {
                return lastStep.Description;
            }
            else
            {
                return String.Empty;
            }
        }
        int skippedStepsCount;
        public string GetCurrentCounterDescription()
        {
            if (lastStep != null)
            {
                // IndexOf 5 with skippedStepsCount 3 gives 5 - 3 + 1 = 3, and 11 steps give a
                // total of 8, so the result is 3 / 8.
                return String.Format("{0} / {1}", steps.IndexOf(lastStep) - skippedStepsCount+1, steps.Count -skippedStepsCount);
            }
            else
            {
                return String.Empty;
            }
        }
    }
}
