/*
 * Runs each action in list order with the same argument array and stops at the first result that
 * is not Success. That result, or the last one, goes to the callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SelveTra.Other.AsyncCommand
{
    public sealed class CommonAsyncCommand : BaseAsyncCommand
    {
        private readonly object[] _doActionsArgs;

        public CommonAsyncCommand(List<Func<object[], ResultData>> doActions, Action<ResultData> resultAction, object[] doActionsArgs = null) : base(doActions, resultAction)
        {
            this._doActionsArgs = doActionsArgs;
        }


        protected override void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 0; i < _doActions.Count; i++)
            {
                _result = _doActions[i].Invoke(_doActionsArgs);
                if (_result.ReplyPackageResult != ReplyPackageResult.Success)
                {
                    break;
                }
            }
        }

        protected override void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _asyncWork.Stop();
            _asyncWork = null;

            // With an empty action list and no error, _result is still null and the callback
            // receives null. Clearing it afterwards keeps a later Execute from seeing this run's
            // result.
            _resultAction.Invoke(_result);
            _result = null;
        }
    }
}
