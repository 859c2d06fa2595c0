/*
 * Command kinds. Common is 0 and so the default, and UI is 1.
 */
namespace SelveTra
{
    /// <summary>
    /// 异步命令类型枚举
    /// </summary>
   public enum AsyncCommandType
    {
        Common,    //普通命令
        UI,        //UI命令
    }
}
