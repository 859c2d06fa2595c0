namespace SelveTra
{
    /// <summary>
    /// 控制器获取显示屏功能信息的值枚举
    /// </summary>

    public enum GetSenderFunctionInfoRes
    {
        /// <summary>
        /// 数据接收超时
        /// </summary>
        ReadTimeOut=0,
        /// <summary>
        /// 校验错误
        /// </summary>
        CheckFail=1,
        /// <summary>
        /// 网络连接错误
        /// </summary>
        ServerLinkError=2,
        /// <summary>
        /// 读取成功
        /// </summary>
        Succeed=3,
    }
}
