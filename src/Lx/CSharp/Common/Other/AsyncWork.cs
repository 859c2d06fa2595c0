/*
 * Wraps a BackgroundWorker: the work and completion handlers are attached once in the constructor,
 * Start runs the work on a thread-pool thread, and the completion handler runs after the work
 * ends.
 */
using System.ComponentModel;

namespace Lx.CSharp.Common.Other
{
    /// <summary>
    /// 后台执行：DoWork在线程池线程上运行，完成后调用RunWorkerCompleted
    /// </summary>
    public class AsyncWork
    {
        private readonly BackgroundWorker _worker = new BackgroundWorker();

        public AsyncWork(DoWorkEventHandler doWork, RunWorkerCompletedEventHandler runWorkerCompleted)
        {
            _worker.DoWork += doWork;
            _worker.RunWorkerCompleted += runWorkerCompleted;
        }

        public void Start()
        {
            _worker.RunWorkerAsync();
        }

        public void Stop()
        {
            _worker.Dispose();
        }
    }
}
