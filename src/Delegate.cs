/*
 * Holds the handler signature for events that carry ProcessingInfoEventArgs.
 */
using System;

namespace SelveTra
{
    public class Delegate
    {
        public delegate void ProcessingInfoEventHandler(object sender, ProcessingInfoEventArgs e);
    }
}
