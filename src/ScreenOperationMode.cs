/*
 * Screen operation modes. UnKnown is 255 rather than 0, so default(ScreenOperationMode) is 0,
 * which matches no named member.
 */
namespace SelveTra
{
    public enum ScreenOperationMode
    {
        OneScreen = 1,  //单个屏
        CombScreen = 2,  //由多个屏组合的对象
        UnKnown = 255,   //异常
    }
}
