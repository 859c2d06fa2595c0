// Stand-in for the LCT server proxy interface of the larger program (not part of this library).
// BaseWorkThreadProcessor only stores it, so it has no members.
namespace Nova.LCT.Message.Client
{
    public interface ILCTServerBaseProxy
    {
    }
}
