/*
 * Async command that also drives UI hooks around the work: a begin hook, a text setter fed from
 * tip messages, and an end hook. Actions run in order on the worker and stop at the first
 * non-Success result. That result reaches the callback on completion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace SelveTra.Other.AsyncCommand
{
    public sealed class UIAsyncCommand : BaseAsyncCommand
    {
        private readonly List<string> _tipMessages;

        private readonly Action _uiBeginDoWork;

        private readonly Action _uiEndDoWork;

        private readonly Action<string> _resetProcessFormText;

        private readonly object[] _doActionsArgs;

        public UIAsyncCommand(List<Func<object[], ResultData>> doActions, List<string> tipMessages, Action<ResultData> resultAction, Action uiBeginDoWork, Action uiEndDoWork, object[] doActionsArgs = null, Action<string> resetProcessFormText = null) : base(doActions, resultAction)
        {
            this._tipMessages = tipMessages;
            this._uiBeginDoWork = uiBeginDoWork;
            this._uiEndDoWork = uiEndDoWork;
            this._doActionsArgs = doActionsArgs;
            this._resetProcessFormText = resetProcessFormText;
        }


        protected override void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // With no tip messages no action runs at all, and the callback gets the current
            // _result, which is null for a fresh command.
            if (this._tipMessages == null || this._tipMessages.Count == 0)
            {
                return;
            }
            // With several messages, action i is paired with message i and the begin hook fires
            // again before each action. A single message is shown once and covers every action.
            if (this._tipMessages.Count > 1)
            {
                for (int i = 0; i < this._doActions.Count; i++)
                {
                    // The hook starts on a separate task that is not awaited, so it may run
                    // before, during or after the following action.
                    Task.Factory.StartNew(() =>
                    {
                        this._uiBeginDoWork?.Invoke();
                    });
                    this._resetProcessFormText?.Invoke(this._tipMessages[i]);
                    _result = this._doActions[i].Invoke(this._doActionsArgs);
                    if (this._result.ReplyPackageResult != ReplyPackageResult.Success)
                    {
                        break;
                    }
                }
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    this._uiBeginDoWork?.Invoke();
                });

                this._resetProcessFormText?.Invoke(this._tipMessages[0]);
                for (int i = 0; i < this._doActions.Count; i++)
                {
                    _result = this._doActions[i].Invoke(this._doActionsArgs);
                    if (this._result.ReplyPackageResult != ReplyPackageResult.Success)
                    {
                        break;
                    }
                }
            }
        }

        protected override void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Also fire-and-forget, so the end hook may run before or after the result callback
            // below.
            Task.Factory.StartNew(() =>
            {
                this._uiEndDoWork?.Invoke();
            });

            _asyncWork.Stop();
            _asyncWork = null;

            this._resultAction.Invoke(_result);
            _result = null;
        }
    }
}
