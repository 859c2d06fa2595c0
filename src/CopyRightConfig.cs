/*
 * Plain data holder with one public Version string field.
 */
using System;

namespace SelveTra
{
    public class CopyRightConfig
    {
        public string Version;
    }
}
