/*
 * Base for commands that run a list of result-returning actions in the background and hand the
 * final ResultData to a callback. Execute starts an AsyncWork with the subclass's DoWork and this
 * class's completion handler. Subclasses fill _result in DoWork and deliver it from
 * Worker_RunWorkerCompleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lx.CSharp.Common.Other;

namespace SelveTra.Other.AsyncCommand
{
    public abstract class BaseAsyncCommand : ICommand
    {
        protected readonly List<Func<object[], ResultData>> _doActions;

        protected AsyncWork _asyncWork;

        protected ResultData _result;

        protected readonly Action<ResultData> _resultAction;

        public BaseAsyncCommand(List<Func<object[], ResultData>> doActions, Action<ResultData> resultAction)
        {
            this._doActions = doActions;
            this._resultAction = resultAction;
        }

        public void Execute()
        {
            _asyncWork = new AsyncWork(Worker_DoWork, Worker_Completed);
            _asyncWork.Start();
        }

        private void Worker_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // An error in the completion args overwrites any partial result the actions left,
                // so the callback sees RaiseAnException with that error's message.
                _result = new ResultData() { ReplyPackageResult = ReplyPackageResult.RaiseAnException, ResultMsg = e.Error.Message };
            }
            Worker_RunWorkerCompleted(sender, e);
        }

        protected abstract void Worker_DoWork(object sender, DoWorkEventArgs e);

        protected abstract void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e);
    }
}
