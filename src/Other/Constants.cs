/*
 * Holds hardware memory addresses and a default sender number as int constants, and declares ICmd.
 * Const values are copied into calling assemblies at compile time, so changing one means
 * rebuilding the callers.
 */
namespace SelveTra.Other
{
    public static class Constants
    {
        /// <summary>
        /// --1020--默认版本使用的发送卡编号
        /// </summary>
        public const int C_DEFAULT_SENDER = 1;

        /// <summary>
        /// --1020--发送卡显示屏参数——用于SendDotCorrectionParameter
        /// </summary>
        public const int C_PARAMS_ADDR = 0x2000000;

        /// <summary>
        /// --1020--模组运行线路的数据文件存储地址--参照NS2使用
        /// </summary>
        public const int C_MODULE_RUNLINE_ADDR = 0x3000000;

        /// <summary>
        /// --1020--软件硬件功能列表存储地址
        /// </summary>
        public const int C_SOFTWARE_HARDWARE_FUNCTIONLIST_ADDR = 0x2000220;

        /// <summary>
        ///关开箱地址 
        /// </summary>
        public const int C_CLOSEROTATE_ADDR = 0x2700000;
    }

    /// <summary>
    /// Has the same single Execute member as ICommand, but the two are separate types and not
    /// interchangeable.
    /// </summary>
    public interface ICmd
    {
        void Execute();
    }
}
