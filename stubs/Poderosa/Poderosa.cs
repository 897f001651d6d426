// Stand-in for the Poderosa terminal library, which no package registry serves. It holds only
// the three types that LANBENOTerminalScreen implements or takes, with the members that the
// project calls through them: today none.
namespace Poderosa.Log
{
    public interface ITerminalTextLogger
    {
    }

    public interface ITerminalLogger
    {
    }
}

namespace Poderosa.Text
{
    public class GLine
    {
    }
}
