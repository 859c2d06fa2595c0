/*
 * Runs queued commands one at a time on a single background thread. OnCmd enqueues under a lock
 * and signals an auto-reset event. Run dequeues, executes each command outside the lock, and waits
 * on the event when the queue is empty. A null command is the stop sentinel: Stop enqueues it and
 * joins the thread, so commands queued before Stop run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Nova.LCT.GigabitSystem.Log;

namespace SelveTra.Other
{
    public class BaseCmdHandler: BaseWorkThreadProcessor
    {
        private Queue<ICmd> _baseCmds = new Queue<ICmd>();
        private readonly object _locker = new object();

        EventWaitHandle _eventWait = new AutoResetEvent(false);

        public override void Start()
        {
            if (_workThread == null)
            {
                _workThread = new Thread(Run)
                {
                    IsBackground = true,
                };
            }
            // A fresh background thread reports Background|Unstarted, so it is started. One
            // blocked in WaitOne is interrupted instead; that throws inside Run, is logged, and
            // sends the loop back to check the queue.
            if ( _workThread.ThreadState != ThreadState.Background)
            {
                if (_workThread.ThreadState == (ThreadState.Background | ThreadState.WaitSleepJoin))
                {
                    _workThread.Interrupt();
                }
                else
                {
                    _workThread.Start();
                }
            }



        }
        public override void Stop()
        {
            //发出结束命令
            OnCmd(null);
            //等待线程结束
            _workThread.Join();
            _eventWait.Close();
            // A new unsignaled event replaces the closed one. Because _workThread becomes null,
            // the next Start builds a new thread over the same queue, so anything enqueued after
            // the sentinel runs then.
            _eventWait = new AutoResetEvent(false);

            if (_workThread?.ThreadState == (ThreadState.Background | ThreadState.WaitSleepJoin))
            {
                _workThread?.Interrupt();
                _workThread?.Abort();
            }

            if (_workThread?.ThreadState == (ThreadState.Background))
            {
                _workThread?.Abort();
            }
            _workThread = null;
        }

        public void OnCmd(ICmd cmd)
        {
            try
            {
                lock (_locker)
                {
                    _baseCmds.Enqueue(cmd);
                }
                // Set comes after the enqueue. If the worker found the queue empty but has not yet
                // waited, the event stays signaled and WaitOne returns at once.
                _eventWait.Set();
            }
            catch (Exception ex)
            {
                SystemLogCtrl.Error(ex.ToString());
            }
        }

        protected override void Run()
        {
            while (true)
            {
                try
                {
                    ICmd cmd = null;
                    lock (_locker)
                    {
                        if (_baseCmds.Count > 0)
                        {
                            cmd = _baseCmds.Dequeue();
                            if (cmd == null)
                            {
                                break;
                            }
                        }
                    }
                    if (cmd != null)
                    {
                        cmd?.Execute();
                    }
                    else
                    {
                        _eventWait.WaitOne();
                    }
                }
                catch (Exception ex)
                {
                    SystemLogCtrl.Error(ex.ToString());
                }
            }
        }

    }
}
