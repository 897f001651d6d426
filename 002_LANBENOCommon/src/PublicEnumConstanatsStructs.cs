using System.Windows.Forms;
using LANBENO.Common.Properties;
using LANBENO.Common;

namespace LANBENO.Common
{
    public enum LogfileOverwriteMode
    {
        /// <summary>
        /// Truncate is 0, so an unset field of this type means Truncate.
        /// </summary>
        Truncate,
        Append,
        Ask
    }

    /// <summary>
    /// Uses the usual sender-plus-arguments event signature.
    /// </summary>
    public delegate void ScriptProgressEventHandler(object sender, ScriptProgressEventArgs Args);
}
