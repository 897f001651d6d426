/*
 * Writes text lines, optionally timestamped, to a log file opened by Init, whose mode decides
 * whether an existing file is truncated, appended to, renamed aside, or handled as the user
 * chooses. If a positive maximum size is set and the file is already at or above it when opened,
 * the writer goes circular: it resumes at the terminator line left by the previous Close and wraps
 * to offset 0 whenever a write passes the limit. SaveNow closes and reopens in append mode. When
 * opening fails the writer stays null and every write method does nothing.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace LANBENO.Common
{
    public class LogWriter :IDisposable
    {
        private string mlogFileName = "log.log";
        private string mLocPath = "";
        /// <summary>
        /// Close writes this line without a timestamp in circular mode, and Init matches it exactly
        /// to find where the newest entries end.
        /// </summary>
        private const string mLogTerminatorLine = "*** Most recent entry above this line ***";
        /// <summary>
        /// Object to write to logfile
        /// </summary>
        private StreamWriter mlogWriter = null;
        private bool IsDisposed = false;
        private bool mIsCircular = false;
        private long mPositionDelta = 0;
        private int mMaxLogFileSize;

        /// <summary>
        /// A null file name leaves the log inactive until Init is called; a maximum size of zero or
        /// less disables circular mode.
        /// </summary>
        public LogWriter(string LogFileName, int MaxLogfileSize, LogfileOverwriteMode  mode)
        {
            mlogWriter = null;
            mMaxLogFileSize = MaxLogfileSize;
            if (LogFileName != null) Init(LogFileName, mode);
        }
        public void Init(string LogFileName, LogfileOverwriteMode mode)
        {
            // Does nothing if a writer is already open or the name is empty, so reopening needs a
            // Close first.
            if ((mlogWriter == null) & (!String.IsNullOrEmpty(LogFileName)))
            {
                
                // A name with a backslash after its first character is used as given; any other
                // name, such as "run.log" or "\run.log", is placed in the executable's folder.
                if (LogFileName.IndexOf("\\") > 0)  mlogFileName = LogFileName;
                else
                {
                    mLocPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\";
                    mlogFileName = mLocPath + LogFileName;
                }
                try
                {
                    try
                    {
                        if (File.Exists(mlogFileName))
                        {
                            // open it
                            switch (mode)
                            {
                                case LogfileOverwriteMode.Truncate:
                                    mlogWriter = new StreamWriter(new FileStream(mlogFileName, FileMode.Truncate, FileAccess.Write, FileShare.ReadWrite));
                                    break;

                                case LogfileOverwriteMode.Append:
                                    mlogWriter = new StreamWriter(new FileStream(mlogFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
                                    break;

                                case LogfileOverwriteMode.Ask:
                                    bool answ = MessageBox.Show(String.Format("The file {0} already exists. Do yo want to clear its contents before writing ?",mlogFileName), "File exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes ;
                                    mlogWriter = new StreamWriter( new FileStream(mlogFileName, answ? FileMode.Truncate : FileMode.Append, FileAccess.Write, FileShare.ReadWrite)); 
                                    break;

                                case LogfileOverwriteMode.Rename:
                                    string ext = Path.GetExtension(mlogFileName);
                                    // The existing file is moved to its stem plus a
                                    // _yyyyMMdd_HHmmss_fff suffix and its extension, and a fresh
                                    // file takes the original name.
                                    File.Move(mlogFileName, mlogFileName.Substring(0, mlogFileName.Length - ext.Length) + DateTime.Now.ToString("_yyyyMMdd_HHmmss_fff") + ext);
                                    mlogWriter = new StreamWriter(new FileStream(mlogFileName, FileMode.CreateNew, FileAccess.Write, FileShare.ReadWrite));
                                    break;
                            }
                        }
                        else mlogWriter = new StreamWriter(new FileStream(mlogFileName, FileMode.CreateNew, FileAccess.Write, FileShare.ReadWrite));

                        long LDTLength = mlogWriter.BaseStream.Length;
                        // Size is checked only here, so a file that grows past the limit while
                        // open keeps growing until the next Init, for example through SaveNow.
                        if ((mMaxLogFileSize > 0) & (LDTLength >= mMaxLogFileSize))  // circular buffer!, if we failed to open the file, avoid exception
                        {  // find the last line slot
                            mIsCircular = true;
                            // The writer is closed before the file is reopened for reading, then
                            // reopened for writing at the chosen offset.
                            mlogWriter.Close();
                            long sLen;
                            sLen = 0;
                            try
                            {
                                StreamReader reader = new StreamReader(new FileStream(mlogFileName, FileMode.Open));
                                try
                                {
                                    string inLine;
                                    bool mFound = false;
                                    while (!reader.EndOfStream)
                                    {
                                        inLine = reader.ReadLine();
                                        if (inLine == mLogTerminatorLine)
                                        {
                                            mFound = true;
                                            mPositionDelta = reader.BaseStream.Position - (sLen + inLine.Length + 2);
                                            break;
                                        }
                                        // Each line counts as its characters plus two for a CR LF
                                        // pair; with "abc" and "de" before the terminator, sLen
                                        // becomes 5 + 4 = 9, so writing resumes over the
                                        // terminator line.
                                        sLen = sLen + inLine.Length + 2;
                                    }
                                    if (!mFound) sLen = 0; // write from the very beginning
                                }
                                finally
                                {
                                    reader.Close();
                                }
                            }
                            finally
                            {
                                // Runs even if the scan throws; the exception then reaches the
                                // outer catch, which leaves the log inactive.
                                mlogWriter = new StreamWriter(new System.IO.FileStream(mlogFileName, FileMode.Open));
                                // Written text goes to the file at once, so the position checked
                                // after each write includes it.
                                mlogWriter.AutoFlush = true;
                                mlogWriter.BaseStream.Seek(sLen, SeekOrigin.Begin);
                            }
                        } // sLen has to be set
                    }
                    catch (Exception e)
                    {
                        // Later writes are skipped, and the failure is shown in a message box and
                        // recorded in the Windows event log.
                        mlogWriter = null;
                        MessageBox.Show(String.Format("Unable to initialize logging, because the following exception occured : {0}",e.Message), "Update logging system error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        EventLog.WriteEntry("CiscoConfigurator", String.Format("Unable to initialize logging, because the following exception occured : {0}", e.Message), EventLogEntryType.Error, 1070);
                    }
                }
                catch
                {
                }
            }
        }
        
        public void Close()
        {
           if (mlogWriter != null)
            {
                // Marks the end of the newest entries so the next circular Init resumes right
                // after them.
                if (mIsCircular) WriteLogEntryEx(mLogTerminatorLine,false);
                mlogWriter.Close();
                mlogWriter.Dispose();
                mlogWriter = null;
            }
        }

        public void SaveNow()
        {
            // Closing flushes buffered text; reopening reruns the size check, which may switch the
            // file into circular mode.
            Close();
            Init(mlogFileName, LogfileOverwriteMode.Append);
        }

        public void Dispose()
        {
             // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        public void WriteLogEntry(string logStr)
        {
            WriteLogEntryEx(logStr, true);
        }

        public void WriteLogEntryEx(string logStr, bool TimeStamp)
        {
            if (mlogWriter != null)
            {
                if (TimeStamp) mlogWriter.WriteLine(String.Format("{0} : {1}", DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), logStr));
                else mlogWriter.WriteLine(logStr);
                // Wraps only after the whole line is written, so the file can exceed the limit by
                // one entry: with a limit of 1000 and position 990, a 30-byte line ends at 1020
                // and the next entry starts at offset 0.
                if (mIsCircular && (mlogWriter.BaseStream.Position >= mMaxLogFileSize)) mlogWriter.BaseStream.Seek(0, SeekOrigin.Begin);
            }
        }

        public void WriteChar(char ch)
        {
            if (mlogWriter != null)
            {
                mlogWriter.Write(ch);
                if (mIsCircular && (mlogWriter.BaseStream.Position >= mMaxLogFileSize)) mlogWriter.BaseStream.Seek(0, SeekOrigin.Begin);
            }
        }

        public bool IsActive
        {
            get { return  (mlogWriter != null); }
        }

        public string LogFileName
        {
            get { return mlogFileName; }
        }
        /// <summary>
        /// The writer is released and the flag set only on the disposing path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {
                if (disposing)
                {
                    //----------------------------------------------------------
                    // If disposing equals true, dispose all managed
                    // and unmanaged resources.
                    //----------------------------------------------------------
                    Close();
                    this.IsDisposed = true;
                }
            }
        }
    }

}
