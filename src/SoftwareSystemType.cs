/*
 * Software system kinds numbered implicitly: Unknown is 0, LCT 1 and Monitor 2, so Unknown is the
 * default value.
 */
namespace SelveTra
{
    /// <summary>
    /// 软件所属系统类型（LCT、monitor）
    /// </summary>
    public enum SoftwareSystemType
    {
        /// <summary>
        /// 0
        /// </summary>
        Unknown,
        LCT,
        Monitor,
    }
}
