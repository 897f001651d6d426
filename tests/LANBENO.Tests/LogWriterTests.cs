using System;
using System.IO;
using LANBENO.Common;
using Xunit;

namespace LANBENO.Tests
{
    public class LogWriterTests
    {
        private static string Write(string FileName, LogfileOverwriteMode Mode, string Entry, int MaxLogfileSize = 0)
        {
            // Close comes before the file is read so the entry is on disk and the handle is
            // released.
            LogWriter writer = new LogWriter(FileName, MaxLogfileSize, Mode);
            writer.WriteLogEntryEx(Entry, false);
            writer.Close();
            return File.ReadAllText(FileName);
        }

        [Fact]
        public void ModesTruncateAppendRenameAndCircular()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // A backslash marks a path that LogWriter uses as it is.
            string log = dir + @"\script.log";
            string nl = Environment.NewLine;

            // Truncate drops the old contents. Append then keeps the previous run's line.
            File.WriteAllText(log, "old" + nl);
            Assert.Equal("new" + nl, Write(log, LogfileOverwriteMode.Truncate, "new"));
            Assert.Equal("new" + nl + "more" + nl, Write(log, LogfileOverwriteMode.Append, "more"));

            // Rename moves the existing log to exactly one script_*.log file and starts the log
            // afresh.
            Assert.Equal("fresh" + nl, Write(log, LogfileOverwriteMode.Rename, "fresh"));
            string[] files = Directory.GetFiles(dir, "script_*.log");
            Assert.Single(files);
            Assert.Equal("new" + nl + "more" + nl, File.ReadAllText(files[0]));

            const string terminator = "*** Most recent entry above this line ***";
            // With the size limit equal to the file's current length, the new entry goes just
            // above the terminator rather than at the end. StartsWith is used because what follows
            // the terminator is not pinned down here.
            string circular = "one\r\ntwo\r\n" + terminator + "\r\nthree\r\nfour\r\n";
            File.WriteAllText(log, circular);
            Assert.StartsWith("one\r\ntwo\r\nlatest" + nl + terminator, Write(log, LogfileOverwriteMode.Append, "latest", circular.Length));
        }
    }
}
