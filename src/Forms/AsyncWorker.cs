using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Framework
{
    /// <summary>Raised when a worker has finished; result is true when the work succeeded.</summary>
    public delegate void WorkerCompletedHandler<TResult>(object sender, bool result, TResult value);

    /// <summary>Raised when a worker's work has thrown.</summary>
    public delegate void WorkerExceptionHandler(object sender, Exception e);

    /// <summary>
    /// A piece of work run inline or on a thread-pool thread. In the background the events are
    /// raised on the worker thread: handlers that touch controls marshal with InvokeRequired.
    /// </summary>
    public abstract class AsyncWorker<TArgs, TResult>
    {
        public event WorkerCompletedHandler<TResult> WorkerCompleted;
        public event WorkerExceptionHandler WorkerException;

        /// <summary>Does the work; showProgress shows the owner's wait cursor meanwhile.</summary>
        public void Run(TArgs args, bool inBackground, bool showProgress, IWin32Window owner)
        {
            var control = showProgress ? owner as Control : null;
            SetWaitCursor(control, true);
            if (!inBackground)
            {
                Cursor cursor = null;
                if (showProgress)
                {
                    cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                }
                Work(args, () =>
                {
                    SetWaitCursor(control, false);
                    if (showProgress)
                        Cursor.Current = cursor;
                });
                return;
            }
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    Work(args, () => SetWaitCursor(control, false));
                }
                catch (Exception e)
                {
                    // A handler that throws on a pool thread would end the process.
                    AppLogger.CreateLogger(GetType()).LogError(e, "A worker's event handler failed");
                }
            });
        }

        protected abstract TResult DoWork(TArgs args);

        /// <summary>Runs DoWork, calls done, then raises the matching event.</summary>
        private void Work(TArgs args, System.Action done)
        {
            TResult value;
            try
            {
                value = DoWork(args);
            }
            catch (Exception e)
            {
                done();
                var handler = WorkerException;
                if (handler == null)
                    AppLogger.CreateLogger(GetType()).LogError(e, "The worker failed");
                else
                    handler(this, e);
                return;
            }
            done();
            WorkerCompleted?.Invoke(this, true, value);
        }

        /// <summary>Sets or clears the owner's wait cursor, on the owner's thread.</summary>
        private static void SetWaitCursor(Control control, bool on)
        {
            if (control == null || control.IsDisposed)
                return;
            if (!control.InvokeRequired)
                control.UseWaitCursor = on;
            else if (control.IsHandleCreated)
                control.BeginInvoke(new MethodInvoker(() => control.UseWaitCursor = on));
        }
    }
}
