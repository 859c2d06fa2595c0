/*
 * Bundles a WaitCallback, its state argument and an ExecutionContext; the internal constructor
 * sets all three, and the get-only properties keep them fixed.
 */
using System.Threading;

namespace SelveTra.Helper
{
    public class WorkItem
    {
        public WaitCallback Callback
        {
            get;
        }

        public object State
        {
            get;
        }

        public ExecutionContext Context
        {
            get;
        }

        internal WorkItem(WaitCallback callback,
            object state, ExecutionContext context)
        {
            this.Callback = callback;
            this.State = state;
            this.Context = context;
        }
    }
}
