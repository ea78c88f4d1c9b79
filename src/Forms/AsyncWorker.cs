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

        /// <summary>Does the work. showProgress and owner are for a progress display of the host's; the panels ask for none.</summary>
        public void Run(TArgs args, bool inBackground, bool showProgress, IWin32Window owner)
        {
            if (!inBackground)
            {
                Work(args);
                return;
            }
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    Work(args);
                }
                catch (Exception e)
                {
                    // A handler that throws on a pool thread would end the process.
                    AppLogger.CreateLogger(GetType()).LogError(e, "A worker's event handler failed");
                }
            });
        }

        protected abstract TResult DoWork(TArgs args);

        /// <summary>Runs DoWork, then raises the matching event; a failure nobody handles is logged.</summary>
        private void Work(TArgs args)
        {
            TResult value;
            try
            {
                value = DoWork(args);
            }
            catch (Exception e)
            {
                if (WorkerException == null)
                    AppLogger.CreateLogger(GetType()).LogError(e, "The worker failed");
                else
                    WorkerException(this, e);
                return;
            }
            WorkerCompleted?.Invoke(this, true, value);
        }
    }
}
