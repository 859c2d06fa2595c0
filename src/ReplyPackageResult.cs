/*
 * Result codes for replies. Success is 0, and codes 1 to 12 and -1 cover other outcomes. Codes 249
 * to 255 sit at the top of the byte range, with timeout at 255, the largest byte value. The
 * underlying type is int, so -1 is valid.
 */
namespace SelveTra
{
    /// <summary>
    /// 回复类的结果
    /// </summary>
    public enum ReplyPackageResult
    {
        Success = 0, //些标志位为回复命令的操作还是执行成功了的
        scrInfoErr = 1,
        recvErrResp = 2,
        hardwareExcp = 3,
        lctRecvDataErr = 4,
        lctRecvFileErr = 5,
        notSupport = 6,
        fileErr = 7,
        paraErr = 8,
        Failed = -1, //请求下载失败
        RaiseAnException = 9, //接收后引发异常
        DataError = 10, //返回数据非期待的数据
        Cancelled = 11, //取消操作
        NotSupportIC = 12, //主动模式中，PWM驱动IC不支持
        fileSendNotExist = 249,//控制器上的文件不存在
        deviceSpaceNoEnough = 250,//控制器存储器空间不足
        fileDataNotEnough = 251,//文件数据不够
        fileCrcErr = 252,//文件校验错误误
        createCheckCodeError = 253,
        unkonwn =254,//未知错误
        timeout= 255,//控制器回应超时
    }
}
