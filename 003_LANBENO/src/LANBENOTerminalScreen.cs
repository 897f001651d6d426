/*
 * Builds an in-memory list of terminal lines from characters fed one at a time. It can mirror each
 * line to a ListView and queue the characters for a background thread that writes them to a log
 * file. Append(char) fills the list while holding _lockObject and signals _dataArrived, which is
 * what WaitData waits on. Lines, LastLine, LastLineAfter, LastLineIndex and FindString all read a
 * copy taken under that lock. The writer thread starts in the constructor and runs until Dispose
 * aborts it and waits for it to finish. The ITerminalLogger members do nothing, and IsActive
 * reports false.
 */
using Poderosa.Log;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Poderosa.Text;
using LANBENO.Common;
using System.Diagnostics;
using System.Threading;

namespace LANBENO
{
    class LANBENOTerminalScreen : ITerminalTextLogger, ITerminalLogger, IDisposable
    {
        /// <summary>
        /// When positive, ListView rows are trimmed from the top, one per new line, once the count
        /// exceeds this value; zero or less means no trimming.
        /// </summary>
        private int _MonitorLength;
        private int _InternalLength = 100000;
        private string _LogFileName;
        
        
        private List<String> _TerminalScreen;
        private ListView TerminalMonitor;
        private Object _lockObject = new Object();
        /// <summary>
        /// Holds the last non-zero character added, which is used to fold a CR LF or LF CR pair
        /// into a single line break.
        /// </summary>
        private Char lastCharAdded;
        private AutoResetEvent _dataArrived;
        private Queue _logQueue;
        private Thread thLogWriter;
        private bool IsDisposed = false;

        public LANBENOTerminalScreen(int MonitorLength, string LogFileName)
        {
            _LogFileName = LogFileName;
            _TerminalScreen = new List<string>(_InternalLength);
            _dataArrived = new AutoResetEvent(false);

            _MonitorLength = MonitorLength;

            // Enqueue runs on the caller's thread and Dequeue on the writer thread, so the queue
            // is synchronized; 10000 is only its starting capacity.
            _logQueue = Queue.Synchronized(new System.Collections.Queue(10000));
            // The thread is started even without a file name; in that case LogWriter returns at
            // once.
            thLogWriter = new Thread(LogWriter);
            thLogWriter.Start();
        }

        #region ITerminalTextLogger members

        public void SwitchOff()
        {
            TerminalMonitor = null;
        }

        public void SwitchOn(ListView Monitor)
        {
            TerminalMonitor = Monitor;
        }

        public void WriteLine(GLine line)
        {
        }

        #endregion

        #region ITerminalLogger

        public void Append(char[] ch)
        {
        }

        public void Append(char[] ch, int offset, int length)
        {
        }

        public void BeginEscapeSequence()
        {
        }

        public void CommitEscapeSequence()
        {
        }

        public void AbortEscapeSequence()
        {
        }

        public void Flush()
        {
        }

        public void Close()
        {
        }

        public void Comment(string comment)
        {
        }

        public bool IsActive
        {
            get { return false; }
        }

        public void PacketDelimiter()
        {
        }

        public void TerminalResized(int width, int height)
        {
        }
        #endregion

        /// <summary>
        /// Trace for "A\r\nB": 'A' creates line "A", '\r' adds "", '\n' is skipped as the partner
        /// of '\r', and 'B' gives ["A","B"]. A repeated break such as "\n\n" adds only one line, so
        /// blank lines are not kept.
        /// </summary>
        public void Append(char ch)
        {
            lock (_lockObject)
            {
                // Set is called for every call, zero included, so any WaitData caller wakes even
                // if nothing is stored.
                _dataArrived.Set();

                try
                {
                    // Zero characters are not logged, and nothing is queued once the writer has
                    // cleared _LogFileName after a failure.
                    if (ch != 0 && !String.IsNullOrEmpty(_LogFileName))
                        _logQueue.Enqueue(ch);
                }
                catch(Exception e)
                {
                    Debug.WriteLine("Error in LANBENOTerminalScreen.Append while queuing character for file logging : "+e.Message);
                }


                if (ch == '\r' || ch == '\n')
                {
                    if (lastCharAdded != ch)
                    {
                        if (!((lastCharAdded == '\r' && ch == '\n') || (lastCharAdded == '\n' && ch == '\r')))
                        {
                            _TerminalScreen.Add("");
                            // The entry that falls out of the last _InternalLength lines is
                            // blanked rather than removed, so Count and the indexes from
                            // LastLineIndex keep growing and stay stable.
                            if (_TerminalScreen.Count > _InternalLength)
                                _TerminalScreen[_TerminalScreen.Count - 1 - _InternalLength] = string.Empty;
                            // Each new line becomes a row holding its row index, a timestamp and
                            // empty text, which later characters fill in.
                            if (TerminalMonitor != null)
                                TerminalMonitor.BeginInvoke(new MethodInvoker(() =>
                                {
                                    try
                                    {
                                        if (_MonitorLength > 0 && TerminalMonitor.Items.Count > _MonitorLength)
                                            TerminalMonitor.Items.RemoveAt(0);
                                        ListViewItem lineText = new ListViewItem(TerminalMonitor.Items.Count.ToString());
                                        lineText.SubItems.Add(DateTime.Now.ToString("d MMM HH:mm:ss.fff"));
                                        lineText.SubItems.Add("");
                                        TerminalMonitor.Items.Add(lineText);
                                        lineText.EnsureVisible();
                                    }
                                    catch { }
                                }));
                        }
                    }
                    lastCharAdded = ch;
                }
                else if (ch != 0)
                {
                    // The full text of the line is computed here so that the posted callback shows
                    // the line as it is at this moment, not as a later character leaves it.
                    string s = _TerminalScreen.Count == 0 ? ch.ToString() : _TerminalScreen[_TerminalScreen.Count - 1] + ch;
                    if (_TerminalScreen.Count == 0)
                        _TerminalScreen.Add(s);
                    else
                        _TerminalScreen[_TerminalScreen.Count - 1] = s;
                    if (_TerminalScreen.Count > _InternalLength)
                        _TerminalScreen[_TerminalScreen.Count - 1 - _InternalLength] = string.Empty;
                    //BeginInvoke else the terminal can block because the monitor form has DoEvent()
                    if (TerminalMonitor != null)
                        TerminalMonitor.BeginInvoke(new MethodInvoker(() =>
                        {
                            // The monitor may have been switched off between posting the callback
                            // and running it.
                            if (TerminalMonitor != null)
                            {
                                // Characters arriving before any line break create the first row
                                // here.
                                if (TerminalMonitor.Items.Count == 0)
                                {
                                    ListViewItem lineText = new ListViewItem(TerminalMonitor.Items.Count.ToString());
                                    lineText.SubItems.Add(DateTime.Now.ToString("d MMM HH:mm:ss.fff"));
                                    lineText.SubItems.Add(s);
                                    TerminalMonitor.Items.Add(lineText);
                                }
                                else
                                {
                                    TerminalMonitor.Items[TerminalMonitor.Items.Count - 1].SubItems[2].Text = s;
                                }
                            }
                        }));
                    lastCharAdded = ch;
                }
            }
        }

        /// <summary>
        /// Only the list is emptied; lastCharAdded and the ListView rows stay, and LastLineIndex
        /// drops back to -1.
        /// </summary>
        public void ClearScreen()
        {
            lock (_lockObject)
            {
                _TerminalScreen.Clear();
            }
        }

        /// <summary>
        /// Returns a fresh copy, so callers may change it without holding the lock.
        /// </summary>
        public List<string> Lines
        {
            get
            {
                List<string> result = null;
                lock (_lockObject)
                {
                    result = new List<string>(_TerminalScreen);
                }
                return result;
            }
        }

        public string LastLine
        {
            get
            {
                List<string> l = Lines;
                return (l.Count == 0 ? null : l[l.Count-1]);
            }
        }

        /// <summary>
        /// Returns the last line only when its index is greater than lineNumber. For example,
        /// lineNumber 3 needs at least five lines. That last line may still be growing.
        /// </summary>
        public string LastLineAfter(int lineNumber)
        {
            List<string> l = Lines;
            return (l.Count > lineNumber + 1 ? l[l.Count - 1] : null);
        }

        public int LastLineIndex
        {
            get
            {
                List<string> l = Lines;
                return l.Count - 1;
            }
        }

        public bool FindString(string whatToFind, bool ignorCase = true, int searchUntil = -1)
        {
            bool result = false;
            List<string> l = Lines;
            // Math.Min keeps the removed range within the copy when searchUntil is past its end.
            l.RemoveRange(0, Math.Min(searchUntil + 1, l.Count));
            if (ignorCase)
                result = l.Any(s => s.IndexOf(whatToFind, StringComparison.InvariantCultureIgnoreCase) >= 0);
            else
                result = l.Any(s => s.IndexOf(whatToFind) >= 0);

            return result;
        }

        /// <summary>
        /// The event is reset under the lock so that it cannot interleave with Set in Append. The
        /// wait happens outside the lock so that Append can still run, and the caller cannot tell a
        /// wake-up from a timeout.
        /// </summary>
        public void WaitData(TimeSpan maxWaitTime)
        {
            lock (_lockObject)
            {
                // Any data that arrived before this call is discarded, so the wait is for new data
                // only.
                _dataArrived.Reset();
            }
            _dataArrived.WaitOne(maxWaitTime);
        }
        
        /// <summary>
        /// Polls the queue, sleeping 100 ms when it is empty. It saves only when a character is
        /// written more than ten seconds after the last save.
        /// </summary>
        private void LogWriter(object state)
        {
            if (!String.IsNullOrEmpty(_LogFileName))
            {
                try
                {
                    LogWriter lw = new LogWriter(_LogFileName, 0, LogfileOverwriteMode.Rename);
                    try
                    {
                        DateTime saveTime = DateTime.Now;

                        while (true)
                        {
                            try
                            {
                                if (_logQueue.Count > 0)
                                {
                                    var data = _logQueue.Dequeue();
                                    // The queue is non-generic and holds boxed chars.
                                    Char ch = (char)data;
                                    lw.WriteChar(ch);

                                    //save periodically to avoid losing data if a crash occurs
                                    if (DateTime.Now.Subtract(saveTime).TotalSeconds > 10)
                                    {
                                        lw.SaveNow();
                                        saveTime = DateTime.Now;
                                    }
                                }
                                else
                                    Thread.Sleep(100);
                            }
                            catch (ThreadAbortException)
                            {
                                // Dispose aborts the thread; what is still queued is written first.
                                while (_logQueue.Count > 0) lw.WriteChar((char)_logQueue.Dequeue());
                                break;
                            }
                        }
                    }
                    finally
                    {
                        // Runs after an abort or an error, so the file is closed in both cases.
                        lw.Close();
                    }
                }
                catch (Exception)
                {
                    // Logging has stopped: nothing more is queued for it.
                    _LogFileName = null;
                    // Characters queued before the failure are dropped along with the file name.
                    _logQueue.Clear();
                }
            }
        }

        /// <summary>
        /// Dispose(false) does nothing here, so the thread stops only through this call.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern. 
        protected virtual void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // Join waits up to 10 seconds for the thread above to write what is queued
                    // and close the file.
                    thLogWriter.Abort();
                    // Give the thread the chance to exit cleanly
                    thLogWriter.Join(10000); 
                    // IsDisposed is set only on this path, so a second Dispose does not abort or
                    // close again.
                    _dataArrived.Close();
                    IsDisposed = true;
                }
            }
        }
    }
}
