using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using LANBENO.Common;
using LANBENO.ExtensionInterfaces;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace LANBENO
{
    /// <summary>
    /// Runs the ticked lines of a scripting form on a background thread. Each line connects anew,
    /// through its relays, logs on, runs its command and logs off; all that arrives goes into a
    /// LANBENOTerminalScreen, which the run reads to wait for prompts.
    /// </summary>
    internal class ScriptRunner
    {
        /// <summary>
        /// How long the run waits for a prompt before the line fails.
        /// </summary>
        private static readonly TimeSpan PromptTimeout = TimeSpan.FromSeconds(20);

        private ScriptingForm form;
        private Thread runThread;
        /// <summary>
        /// Starts signalled, so a run proceeds until Pause or a breakpoint resets it. Stop sets it,
        /// so a held run wakes and sees stopRequested.
        /// </summary>
        private ManualResetEvent resumeEvent = new ManualResetEvent(true);
        /// <summary>
        /// Written on the form's thread and read on the run's thread.
        /// </summary>
        private volatile bool stopRequested;
        /// <summary>
        /// Sends one line of text on the connection of the current script line.
        /// </summary>
        private Action<string> send;
        private Action close;
        /// <summary>
        /// Tells whether the connection of the current script line has closed.
        /// </summary>
        private Func<bool> connectionClosed;

        internal LANBENOTerminalScreen Screen;

        public ScriptRunner(ScriptingForm Form)
        {
            form = Form;
        }

        public bool IsRunning
        {
            // Still true while Finished runs, because Finished is called on the run's thread.
            get { return runThread != null && runThread.IsAlive; }
        }

        /// <summary>
        /// Finished is called on the run's thread with true when the run was stopped.
        /// </summary>
        public void Start(List<ScriptListViewItem> Lines, Action<bool> Finished)
        {
            // Both are reset before the thread starts, so a Stop or Pause left over from the
            // previous run does not carry over.
            stopRequested = false;
            resumeEvent.Set();
            // The log file is named after the form's title in the working directory, so forms with
            // the same title write to the same file.
            Screen = new LANBENOTerminalScreen(1000, Helper.GetWorkingDirectory() + @"\" + form.Text + ".log");
            Screen.SwitchOn(form.lvTerminal);
            runThread = new Thread(() => Run(Lines, Finished));
            runThread.IsBackground = true;
            runThread.Start();
        }

        public void Stop()
        {
            stopRequested = true;
            resumeEvent.Set();
        }

        public void Pause()
        {
            resumeEvent.Reset();
        }

        public void Resume()
        {
            resumeEvent.Set();
        }

        private void Run(List<ScriptListViewItem> Lines, Action<bool> Finished)
        {
            // The configuration file is read once per run, so edits made during a run take effect
            // at the next Start.
            LANBENODataSet.ScriptSettingRow settings = SettingsManager.GetCurrentScriptSettings(SettingsManager.LoadDataset());
            try
            {
                foreach (ScriptListViewItem item in Lines)
                {
                    // A breakpoint holds the run before its line, as PauseScript does.
                    if (item.IsBreakPoint) resumeEvent.Reset();
                    resumeEvent.WaitOne();
                    // Checked after the wait, so a Stop given during a pause runs no further line.
                    if (stopRequested) break;
                    ExecuteLine(item, settings);
                }
            }
            finally
            {
                Screen.Dispose();
            }
            // Reached only when the loop ends without an exception. Screen is disposed in either
            // case.
            Finished(stopRequested);
        }

        private void ExecuteLine(ScriptListViewItem item, LANBENODataSet.ScriptSettingRow settings)
        {
            string[] fields = null;
            // The subitem texts are copied on the form's thread, because the ListView belongs to
            // that thread.
            UI(() => fields = item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text).ToArray());
            string vendor = fields[(int)LVISubItem.Vendor];
            bool ssh = IsSSH(fields[(int)LVISubItem.ConnectionProtocol]);
            string normalPrompt = VendorsManager.GetNormalPrompt(vendor);
            string privilegedPrompt = VendorsManager.GetElevatedPrompt(vendor);
            string[] devicePrompts = { normalPrompt, privilegedPrompt };

            List<string> hops = new List<string>();
            if (!string.IsNullOrWhiteSpace(fields[(int)LVISubItem.JumpServerList]))
                hops.AddRange(JumpServersManager.GetJumpServerChain(LANBENO.Common.Properties.Settings.Default.ConfigProfileName, fields[(int)LVISubItem.JumpServerList].Trim())
                                                .Split(';').Select(hop => hop.Trim()).Where(hop => hop != string.Empty));
            hops.Add(fields[(int)LVISubItem.DeviceIP].Trim());

            LogonResult logon = LogonResult.NotLoggedOn;
            string error = null, commandResult = string.Empty, regexResult = string.Empty;
            // Cleared so the finally does not close the previous line's connection when Connect
            // fails before setting close.
            close = null;
            WriteAction(string.Format("Line {0}: {1} through {2}", item.LineNumber, fields[(int)LVISubItem.Command], string.Join(" > ", hops)));
            try
            {
                LANBENODataSet.JumpServersRow relay = null;
                for (int i = 0; i < hops.Count && error == null; i++)
                {
                    // Every hop except the last must be a JumpServers row, since its Username,
                    // Password, ServerPrompt and commands are read.
                    bool isDevice = i == hops.Count - 1;
                    LANBENODataSet.JumpServersRow hopRelay = isDevice ? null : JumpServersManager.GetJumpServerSettings(hops[i]);
                    string username = isDevice ? settings.DeviceUsername : hopRelay.Username;
                    string password = isDevice ? settings.DevicePassword : hopRelay.Password;
                    // Prompts are only looked for on lines after this index, so a prompt already
                    // on screen does not end the wait.
                    int after = Screen.LastLineIndex;
                    if (i == 0)
                    {
                        // Each connection starts on a line of its own.
                        Screen.Append('\n');
                        // The newline just appended opened a fresh line. Starting one line earlier
                        // lets the wait see that line, where the first output of the new
                        // connection lands.
                        after = Screen.LastLineIndex - 1;
                        // The first hop is reached directly. It uses the line's protocol when it
                        // is the device and the relay's own protocol otherwise.
                        error = Connect(hops[0], isDevice ? ssh : IsSSH(hopRelay.Protocol), username, password);
                    }
                    else
                        send(string.Format(ssh ? relay.SSHCommand : relay.TelnetCommand, hops[i]));
                    if (error == null && Logon(vendor, username, password, isDevice ? devicePrompts : new string[] { hopRelay.ServerPrompt }, after) == null)
                        error = "logon to " + hops[i] + " refused or timed out";
                    // This is the hop just logged on to. Its commands reach the next hop.
                    relay = hopRelay;
                }

                // Privileged mode is only asked for when the column reads yes, in any case, and
                // the device is not already at the privileged prompt.
                if (error == null && fields[(int)LVISubItem.PrivilegedModeRequired].Trim().ToLower() == "yes" && !Screen.LastLine.TrimEnd().EndsWith(privilegedPrompt))
                {
                    int after = Screen.LastLineIndex;
                    send(VendorsManager.GetPrivmodeCommand(vendor));
                    // The privmode command may ask for a password or go straight to a prompt, so
                    // both are waited for at once.
                    string found = WaitFor(SplitPrompts(VendorsManager.GetLogonPasswordPrompts(vendor)).Concat(devicePrompts), after);
                    if (found != null && !devicePrompts.Contains(found))
                    {
                        after = Screen.LastLineIndex;
                        send(settings.EnablePassword);
                        found = WaitFor(devicePrompts, after);
                    }
                    // Checked again because the normal prompt also ends the wait, e.g. after a
                    // refused enable password.
                    if (found == null || !Screen.LastLine.TrimEnd().EndsWith(privilegedPrompt))
                        error = "privileged mode refused";
                }
                // Set before the remaining steps, so a later error still reports LoggedOn.
                logon = error == null ? LogonResult.LoggedOn : LogonResult.LogonFailed;

                string termLenZero = VendorsManager.GetTermLenZeroCommand(vendor);
                if (error == null && termLenZero != string.Empty && SendAndWait(termLenZero, devicePrompts) < 0)
                    error = "no prompt after " + termLenZero;

                if (error == null)
                {
                    int start = SendAndWait(fields[(int)LVISubItem.Command], devicePrompts);
                    if (start < 0)
                        error = "no prompt after the command";
                    else
                    {
                        // The lines between the command, echoed on the prompt's line, and the next prompt
                        List<string> lines = Screen.Lines;
                        commandResult = string.Join(Environment.NewLine, lines.Skip(start + 1).Take(lines.Count - start - 2));
                        if (fields[(int)LVISubItem.RegExSearch] != string.Empty)
                            regexResult = Regex.Match(commandResult, fields[(int)LVISubItem.RegExSearch]).Value;
                        // Sent without waiting, since close in the finally ends the connection
                        // anyway.
                        send(VendorsManager.GetExitCommand(vendor));
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
                // An exception after logon keeps LoggedOn, so the result shows how far the line
                // got.
                if (logon == LogonResult.NotLoggedOn) logon = LogonResult.LogonFailed;
            }
            finally
            {
                // Runs for every line, also after errors, so no line leaves its connection open
                // for the next.
                if (close != null) close();
            }

            WriteAction(string.Format("Line {0}: {1}", item.LineNumber, error == null ? "Success" : "Error, " + error));
            UI(() =>
            {
                item.State = error == null ? ScriptLineState.Success : ScriptLineState.Error;
                item.LogonResult = logon;
                item.SubItems[(int)LVISubItem.RegexResult].Text = regexResult;
                item.SubItems[(int)LVISubItem.CommandResult].Text = commandResult;
            });
        }

        /// <summary>
        /// Connects to the first hop; gives the reason when the connection is refused.
        /// </summary>
        private string Connect(string Address, bool SSH, string Username, string Password)
        {
            string host = Address;
            int port = SSH ? 22 : 23;
            int colon = Address.LastIndexOf(':');
            // A trailing :port that parses overrides the default, e.g. "router:2222" connects to
            // router on port 2222.
            if (colon > 0 && int.TryParse(Address.Substring(colon + 1), out port))
                host = Address.Substring(0, colon);
            try
            {
                if (SSH)
                    ConnectSSH(host, port, Username, Password);
                else
                    ConnectTelnet(host, port);
                return null;
            }
            catch (SocketException e)
            {
                return "connection to " + Address + " refused: " + e.Message;
            }
            catch (SshAuthenticationException e)
            {
                return "logon to " + Address + " refused: " + e.Message;
            }
        }

        /// <summary>
        /// The server's telnet option requests are refused and kept off the screen.
        /// </summary>
        private void ConnectTelnet(string Host, int Port)
        {
            TcpClient tcp = new TcpClient(Host, Port);
            NetworkStream stream = tcp.GetStream();
            send = text =>
            {
                // Encoding.ASCII sends characters outside ASCII as '?'. Every line ends with CR
                // LF.
                byte[] bytes = Encoding.ASCII.GetBytes(text + "\r\n");
                stream.Write(bytes, 0, bytes.Length);
            };
            close = () => tcp.Close();
            bool closed = false;
            connectionClosed = () => closed;
            Thread reader = new Thread(() =>
            {
                try
                {
                    BufferedStream input = new BufferedStream(stream);
                    int b;
                    while ((b = input.ReadByte()) >= 0)
                    {
                        // Bytes other than IAC (255) are text. The char cast maps each byte to the
                        // character of the same code.
                        if (b != 255)
                        {
                            Screen.Append((char)b);
                            continue;
                        }
                        // After IAC, a second IAC is a data byte 255, SB is skipped up to SE, WILL
                        // and DO are refused, and WONT and DONT lose their option byte. Any other
                        // command is dropped.
                        int command = input.ReadByte();
                        if (command == 255)
                            Screen.Append((char)255);
                        else if (command == 250) // subnegotiation up to IAC SE
                            while ((b = input.ReadByte()) >= 0 && !(b == 255 && input.ReadByte() == 240)) { }
                        else if (command == 251 || command == 253) // WILL gets DONT, DO gets WONT
                            stream.Write(new byte[] { 255, (byte)(command == 251 ? 254 : 252), (byte)input.ReadByte() }, 0, 3);
                        else if (command == 252 || command == 254)
                            input.ReadByte();
                    }
                }
                catch (Exception) { }
                // Set when the stream ends or fails, so WaitFor returns at once instead of waiting
                // out PromptTimeout.
                closed = true;
            });
            // A background thread, so an open connection never keeps the process alive.
            reader.IsBackground = true;
            reader.Start();
        }

        private void ConnectSSH(string Host, int Port, string Username, string Password)
        {
            SshClient client = new SshClient(Host, Port, Username, Password);
            client.Connect();
            ShellStream shell = client.CreateShellStream("vt100", 80, 24, 800, 600, 4096);
            shell.DataReceived += (sender, e) =>
            {
                // Each byte becomes one character, so multi-byte text shows as separate
                // characters.
                foreach (byte b in e.Data) Screen.Append((char)b);
            };
            connectionClosed = () => !client.IsConnected;
            send = text => shell.WriteLine(text);
            close = () =>
            {
                shell.Dispose();
                client.Dispose();
            };
        }

        /// <summary>
        /// Answers the vendor's username and password prompts until one of Prompts comes, and
        /// gives that prompt; null when a prompt is asked twice, the connection closes or nothing
        /// comes in time.
        /// </summary>
        private string Logon(string Vendor, string Username, string Password, string[] Prompts, int After)
        {
            string[] usernamePrompts = SplitPrompts(VendorsManager.GetLogonUsernamePrompts(Vendor));
            string[] passwordPrompts = SplitPrompts(VendorsManager.GetLogonPasswordPrompts(Vendor));
            bool usernameSent = false, passwordSent = false;
            while (true)
            {
                string found = WaitFor(usernamePrompts.Concat(passwordPrompts).Concat(Prompts), After);
                // A wanted prompt ends logon even when no credential was sent, e.g. a relay that
                // asks for none.
                if (found == null || Prompts.Contains(found)) return found;
                bool askUsername = usernamePrompts.Contains(found);
                // The same kind of prompt coming a second time means the credential was refused.
                if (askUsername ? usernameSent : passwordSent) return null;
                if (askUsername) usernameSent = true; else passwordSent = true;
                // The next wait starts after the current last line, so the prompt just answered is
                // not matched again.
                After = Screen.LastLineIndex;
                send(askUsername ? Username : Password);
            }
        }

        /// <summary>
        /// Sends Text and waits for one of Prompts; gives the index of the line it was sent on, or
        /// -1 when no prompt came.
        /// </summary>
        private int SendAndWait(string Text, string[] Prompts)
        {
            // Taken before sending, so the prompt on the echo's own line does not end the wait.
            int start = Screen.LastLineIndex;
            send(Text);
            return WaitFor(Prompts, start) == null ? -1 : start;
        }

        /// <summary>
        /// Waits until the last line after line After ends with one of Prompts, and gives that
        /// prompt; null when the connection closes or PromptTimeout passes first.
        /// </summary>
        private string WaitFor(IEnumerable<string> Prompts, int After)
        {
            DateTime deadline = DateTime.Now + PromptTimeout;
            while (true)
            {
                string line = Screen.LastLineAfter(After);
                if (line != null)
                {
                    line = line.TrimEnd();
                    // Empty prompts are skipped because every line ends with "". The first entry
                    // of Prompts that matches wins, which is their order in Logon.
                    string found = Prompts.FirstOrDefault(prompt => prompt != string.Empty && line.EndsWith(prompt));
                    if (found != null) return found;
                }
                if (connectionClosed() || DateTime.Now > deadline) return null;
                Screen.WaitData(TimeSpan.FromMilliseconds(200));
            }
        }

        private static string[] SplitPrompts(string Prompts)
        {
            // Empty entries are dropped, e.g. "Username:;login:;" gives two prompts.
            return Prompts.Split(';').Where(prompt => prompt != string.Empty).ToArray();
        }

        private static bool IsSSH(string Protocol)
        {
            // Any value starting with SSH, in any case, counts as SSH, e.g. "ssh2". Every other
            // value is telnet.
            return Protocol.Trim().StartsWith("SSH", StringComparison.OrdinalIgnoreCase);
        }

        private void WriteAction(string Text)
        {
            UI(() => form.tbActions.AppendText(DateTime.Now.ToString("HH:mm:ss") + " " + Text + Environment.NewLine));
        }

        /// <summary>
        /// Runs Action on the form's thread; a closed form takes nothing more.
        /// </summary>
        private void UI(MethodInvoker Action)
        {
            try
            {
                // Invoke blocks the run thread until Action has run on the form's thread.
                form.Invoke(Action);
            }
            catch (InvalidOperationException) { }
        }
    }
}
