/*
 * One named guidance step with an optional main action and an optional pre-action. With a main
 * action, the pre-action runs first, then the action, which is cleared afterwards if it was
 * registered as one-shot. Without a main action, control skips ahead to the next step of the
 * current flow.
 */
using System;

namespace Telerik.TestStudio.BaseUI.UI
{
	public class GuidanceFlowItem
    {
        Action executeAction;
		Action beforeExecuteAction;
		public GuidanceFlowItem(string name, string description)
        {
            Name = name;
            Description = description;
        }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public bool RemoveAfterExecute { get; private set; }
        public void Execute()
        {
            if (executeAction != null)
            {
				if (beforeExecuteAction != null) {
					beforeExecuteAction.Invoke ();
				}
                executeAction.Invoke();
                if (RemoveAfterExecute)
                {
                    Clear();
                }
            }
            else
            {
                // This goes back through GuidanceFlow.Next, so consecutive steps without actions
                // are all passed over in one call.
                GuidanceHelper.Current.NextStep();
            }
        }
        public void Clear()
        {
            executeAction = null;
        }

        public void Update(Action action, bool removeAfterExecute = false)
        {
            this.executeAction = action;
            RemoveAfterExecute = removeAfterExecute;
        }

		public void UpdateBeforeExecute(Action action) {
			beforeExecuteAction = action;
		}
    }
}
