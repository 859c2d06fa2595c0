/*
 * Names the kinds of data source. With no explicit values, DB is 0, EXECL 1 and OTHER 2.
 */
namespace SelveTra
{
    /// <summary>
    /// 数据源类型枚举
    /// </summary>
    public enum DataSourceType
    {
        DB,    //数据库
        EXECL, //电子表格
        OTHER, //其他
    }
}
