/*
 * Collection that sends every mutation through the WPF application dispatcher, so bound controls
 * see changes on the UI thread. Each overridden mutator wraps its base call in InvokeOnUIThread.
 * That method runs the call inline when there is no application or the caller is already on the
 * dispatcher thread. Otherwise it marshals the call, blocking unless UseAsyncInvoke holds. In
 * asynchronous mode the change lands after the method returns, so Count read straight afterwards
 * can still show the old value.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Telerik.Windows.Data;

namespace Telerik.TestStudio.BaseUI.Common
{
    public class ObservableList<T> : RadObservableCollection<T>
    {
        /// <summary>
        /// Static in a generic type, so it is shared by all lists of the same T. When set,
        /// cross-thread changes are queued instead of blocking.
        /// </summary>
        public static bool UseAsync;

        /// <summary>
        /// When the running application object has this full type name, asynchronous dispatch is
        /// used even if UseAsync is false.
        /// </summary>
        private const string VS_APP_TYPE = "Microsoft.VisualStudio.PlatformUI.VisualStudioApplication";

        #region Overriden Methods

        public override void AddRange(IEnumerable<T> items)
        {
            InvokeOnUIThread(() => { base.AddRange(items); });
        }

        protected override void InsertItem(int index, T item)
        {
            // Captured on the calling thread, so the check below uses the count from before
            // dispatch. The valid range is 0 to count inclusive: with count 3, indexes 0 to 3 are
            // inserted.
            var count = Count;

            InvokeOnUIThread(() =>
            {
                try
                {
                    if (0 <= index && index < count + 1)
                    {
                        base.InsertItem(index, item);
                    }
                    else
                    {
                        // An out-of-range insert is logged and dropped instead of throwing.
                        ArtOfTest.Common.TraceInfo.TestStudio.WriteLine("ObservableList insert failed. At Index: " + index);
                    }
                }
                catch (System.Exception e)
                {
                    ArtOfTest.Common.TraceInfo.TestStudio.ReportException(e);
                }
            });
        }

        protected override void RemoveItem(int index)
        {
            InvokeOnUIThread(() =>
            {
                // Checked when the action actually runs; an index at or past the end is silently
                // ignored.
                if (index < Count)
                {
                    base.RemoveItem(index);
                }
            });

        }

        protected override void ClearItems()
        {
            InvokeOnUIThread(() => { base.ClearItems(); });
        }

        public override void InsertRange(IEnumerable<T> items, int index)
        {
            InvokeOnUIThread(() => { base.InsertRange(items, index); });
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            InvokeOnUIThread(() => { base.MoveItem(oldIndex, newIndex); });
        }

        protected override void SetItem(int index, T item)
        {
            InvokeOnUIThread(() => { base.SetItem(index, item); });
        }

        public override void RemoveRange(IEnumerable<T> items)
        {
            InvokeOnUIThread(() => { base.RemoveRange(items); });
        }

        #endregion

        #region Private utility methods

        private bool UseAsyncInvoke
        {
            get
            {
                // False whenever there is no application, since there is then no dispatcher to
                // queue on.
                return Application.Current != null && (UseAsync || Application.Current.GetType().FullName == VS_APP_TYPE);
            }
        }

        private void InvokeOnUIThread(System.Action action)
        {
            // With no application there is no dispatcher, so the change runs on the calling
            // thread.
            if (Application.Current == null)
            {
                action.Invoke();
                return;
            }

            Dispatcher dispatcher = Application.Current.Dispatcher;

            if (dispatcher.CheckAccess())
            {
                action.Invoke();

            }
            else
            {
                // Invoke waits for the UI thread to run the action; BeginInvoke returns at once.
                if (UseAsyncInvoke)
                {
                    dispatcher.BeginInvoke(action);
                }
                else
                {
                    dispatcher.Invoke(action);
                }
            }
        }

        #endregion
    }
}
