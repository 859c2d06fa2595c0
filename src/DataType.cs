/*
 * Names three data kinds with fixed values 0 to 2, so stored numbers keep their meaning.
 */
namespace SelveTra
{
    /// <summary>
    /// 数据类型
    /// </summary>
    public enum DataType
    {
        Data=0, //数据
        File=1, //文件
        Mem=2,  //内存
    }
}
