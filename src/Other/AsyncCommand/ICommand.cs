namespace SelveTra.Other.AsyncCommand
{
    /// <summary>
    /// 封装命令接口
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// 命令执行函数
        /// </summary>
        void Execute();
    }
}
