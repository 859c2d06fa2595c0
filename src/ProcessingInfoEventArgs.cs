/*
 * Event data carrying one message string, set in the constructor and read-only afterwards.
 */
using System;

namespace SelveTra
{
    public class ProcessingInfoEventArgs : EventArgs
    {
        public string InfoMsg
        {
            get { return _infoMsg; }
        }

        private string _infoMsg = string.Empty;
        public ProcessingInfoEventArgs(string infoMsg)
        {
            this._infoMsg = infoMsg;
        }
    }
}
