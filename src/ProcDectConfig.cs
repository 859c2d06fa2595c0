/*
 * Plain data holder of four public string fields, set by callers.
 */
using System;

namespace SelveTra
{
    public class ProcDectConfig
    {
        public string ProcessName;
        public string Version;
        public string DectectStyle;
        public string MarsProtol;
    }
}
