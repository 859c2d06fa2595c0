/*
 * Base for classes that do their work in Run on a dedicated background thread. It shares a result,
 * a communication port string, a result callback and a server proxy with subclasses. Start aborts
 * any existing thread and launches a new one, and Stop aborts a live thread and drops the
 * reference.
 */
using System;
using System.Threading;
using SelveTra;
using Nova.LCT.Message.Client;

namespace SelveTra.Other
{
    public abstract class BaseWorkThreadProcessor
    {

        /// <summary>
        /// Subclasses report progress text through OnProcessingInfo, which raises this event.
        /// </summary>
        public event Delegate.ProcessingInfoEventHandler ProcessingInfo;
        protected Thread _workThread;
        protected ResultData _resultData;
        protected string _commPort = string.Empty;

        protected Action<object, ResultData> _resultFunc;
        public Action<object, ResultData> ResultFunc
        {
            get { return _resultFunc; }
            set
            {
                _resultFunc = value;
            }
        }
       
        protected ILCTServerBaseProxy _serverProxy;
        public ILCTServerBaseProxy ServerProxy
        {
            get { return _serverProxy; }
            set
            {
                _serverProxy = value;
            }
        }

        public string CommPort
        {
            set { _commPort = value; }
            get { return _commPort; }
        }

        protected abstract void Run();

        public virtual void Start()
        {
            if (_workThread != null)
            {
                _workThread.Abort();
                _workThread = null;
            }
            _workThread = new Thread(Run);
            // Background threads do not keep the process alive once its foreground threads end.
            _workThread.IsBackground = true;

            if (_workThread.ThreadState != ThreadState.Running)
            {
                _workThread.Start();
            }
        }

        public virtual void Stop()
        {

            if (_workThread != null)
            {
                if (_workThread.IsAlive)
                {
                    _workThread.Abort();
                }
                _workThread = null;
            }
           
        }

        protected void OnProcessingInfo(object sender, ProcessingInfoEventArgs e)
        {
            // Handlers run on the caller's thread; with no subscribers the call does nothing.
            if (ProcessingInfo != null)
            {
                ProcessingInfo(sender, e);
            }
        }
    }
}
