/*
 * System kinds with explicit values 0 to 2; Synchronized is the default value.
 */
namespace SelveTra
{
    /// <summary>
    /// 系统类型
    /// </summary>

    public enum SystemType
    {
        Synchronized=0,  //同步系统
        Asynchronous=1,  //异步系统
        TestSystem=2,   //测试系统
    }
}
