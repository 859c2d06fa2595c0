/*
 * Periodic callback wrapper around System.Threading.Timer; subclasses implement Run, which fires
 * on thread-pool threads.
 */
using System.Threading;

namespace SelveTra.Other
{
    public abstract class BaseTimer
    {
        bool _isStopped = true;
        public bool IsStopped()
        {
            return _isStopped;
        }

        private Timer _timer;


        protected abstract void Run(object o);

        public void Start(int TIMER_TINTERVAL)
        {
            if (_timer!= null)
            {
                // The interval is in seconds: 5 becomes 5000 ms for both the first delay and the
                // period, so the first Run comes one interval after Start. A running timer is
                // rescheduled rather than replaced.
                _timer.Change(TIMER_TINTERVAL * 1000, TIMER_TINTERVAL * 1000);
            }
            else
            {
                _timer = new Timer(new TimerCallback(Run), null, TIMER_TINTERVAL * 1000, TIMER_TINTERVAL * 1000);
            }
            _isStopped = false;

        }
        public void Stop()
        {
            if (_timer!=null)
            {
                _timer.Change(Timeout.Infinite,Timeout.Infinite);
                _timer.Dispose();
                _timer = null;
            }
            _isStopped = true;

        }
    }
}
