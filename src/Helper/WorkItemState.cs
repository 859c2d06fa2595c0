/*
 * Work item states whose Description attributes carry display text that can be read through
 * reflection. Completed is 0 and the default, and the rest count up implicitly, so Queued is 1 and
 * Unknow is 4.
 */
using System.ComponentModel;
namespace SelveTra.Helper
{
    /// <summary>
    /// 枚举
    /// </summary>
    public enum WorkItemState
    {
        /// <summary>
        /// 完成
        /// </summary>
        [Description("完成")]
        Completed = 0,

        /// <summary>
        /// 队列中
        /// </summary>
        [Description("队列中")]
        Queued,

        /// <summary>
        /// 运行中
        /// </summary>
        [Description("运行中")]
        Executing,

        /// <summary>
        /// 已终止
        /// </summary>
        [Description("已终止")]
        Aborted,

        [Description("未知")]
        Unknow
    }
}
