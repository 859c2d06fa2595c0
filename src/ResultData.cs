/*
 * Result of an operation: a ReplyPackageResult code, message text, a message language key and an
 * optional data object.
 */
using System.Windows.Forms;
using SelveTra.Config;

namespace SelveTra
{
    /// <summary>
    /// 结果数据
    /// </summary>
    public class ResultData
    {
        public ReplyPackageResult ReplyPackageResult;

        public string ResultMsg;

        public string ResultMsgLanguageKey;

        public object GetDataObject;
    }
}
