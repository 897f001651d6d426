using System.Windows.Forms;
using LANBENO.Common.Properties;
using LANBENO.Common;

namespace LANBENO.Common
{
    /// <summary>
    /// Ask shows a Yes/No box when the file already exists; Yes truncates, No appends.
    /// </summary>
    public enum LogfileOverwriteMode
    {
        /// <summary>
        /// Truncate is 0, so an unset field of this type means Truncate.
        /// </summary>
        Truncate,
        Append,
        Ask,
        /// <summary>
        /// An existing file is renamed with the time of the renaming before its extension, and a
        /// new file is created under the given name.
        /// </summary>
        Rename
    }

    /// <summary>
    /// Uses the usual sender-plus-arguments event signature.
    /// </summary>
    public delegate void ScriptProgressEventHandler(object sender, ScriptProgressEventArgs Args);

    public class ScriptProgressEventArgs : System.EventArgs
    {
    }
}
