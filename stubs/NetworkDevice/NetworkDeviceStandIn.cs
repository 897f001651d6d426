// NetworkDeviceStandIn: a stand-in for a network device (a Cisco-like router
// reached over Telnet) and for a relay (jump server), for tests and tries.
// It listens on 127.0.0.1:<port>, asks for a username and password, then runs a
// small command loop ("enable", "terminal length 0", "exit", "telnet <address>"
// and any other command, answered with a line computed from the command text).
// Usage: NetworkDevice.exe <port> <hostname> <username> <password> <enablepassword>

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LANBENO.Stubs
{
    public class NetworkDeviceStandIn
    {
        const byte IAC = 255, DONT = 254, DO = 253, WONT = 252, WILL = 251, SB = 250, SE = 240;

        readonly int port;
        readonly string hostName, username, password, enablePassword;
        readonly List<TcpClient> clients = new List<TcpClient>();
        TcpListener listener;

        public NetworkDeviceStandIn(int port, string hostName, string username, string password, string enablePassword)
        {
            this.port = port;
            this.hostName = hostName;
            this.username = username;
            this.password = password;
            this.enablePassword = enablePassword;
        }

        public static void Main(string[] args)
        {
            if (args.Length != 5)
            {
                Console.WriteLine("usage: NetworkDevice.exe port hostname username password enablepassword");
                Environment.Exit(2);
            }
            var device = new NetworkDeviceStandIn(int.Parse(args[0]), args[1], args[2], args[3], args[4]);
            device.Start();
            Console.WriteLine("NetworkDeviceStandIn " + args[1] + " listening on 127.0.0.1:" + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            var acceptThread = new Thread(AcceptLoop) { IsBackground = true };
            acceptThread.Start();
        }

        public void Stop()
        {
            try { listener.Stop(); } catch { }
            lock (clients)
            {
                foreach (var c in clients) { try { c.Close(); } catch { } }
                clients.Clear();
            }
        }

        void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch { return; } // listener stopped
                lock (clients) clients.Add(client);
                var t = new Thread(() => Serve(client)) { IsBackground = true };
                t.Start();
            }
        }

        void Serve(TcpClient client)
        {
            try { new Session(this, client).Run(); }
            catch { } // client went away
            finally
            {
                try { client.Close(); } catch { }
                lock (clients) clients.Remove(client);
            }
        }

        class Session
        {
            readonly NetworkDeviceStandIn dev;
            readonly TcpClient client;
            readonly NetworkStream stream;
            bool lastWasCR;

            public Session(NetworkDeviceStandIn dev, TcpClient client)
            {
                this.dev = dev;
                this.client = client;
                stream = client.GetStream();
            }

            public void Run()
            {
                stream.Write(new byte[] { IAC, WILL, 1, IAC, WILL, 3, IAC, DO, 24 }, 0, 9);
                Send("Username:");
                string user = ReadLine(true);
                if (user == null) return;
                Send(user + "\r\n");
                Send("Password:");
                string pass = ReadLine(true);
                if (pass == null) return;
                Send("\r\n");
                if (user != dev.username || pass != dev.password)
                {
                    // IOS asks for the username again after a failed login. Here the session ends
                    // after the first failure.
                    Send("\r\n% Authentication failed\r\n");
                    return;
                }
                string prompt = dev.hostName + ">";
                Send("\r\n" + prompt);
                while (true)
                {
                    string line = ReadLine(false);
                    if (line == null) return;
                    line = line.Trim();
                    Send(line + "\r\n");
                    // "logout" also ends an IOS session. Here it falls through and gets a computed
                    // line.
                    if (line == "exit" || line == "quit") return;
                    if (line == "enable")
                    {
                        Send("Password:");
                        string enable = ReadLine(true);
                        if (enable == null) return;
                        Send("\r\n");
                        if (enable == dev.enablePassword) prompt = dev.hostName + "#";
                        else Send("% Access denied\r\n");
                    }
                    else if (line.StartsWith("telnet ") || line == "telnet")
                    {
                        if (Relay(line.Substring(6).Trim())) return;
                        Send("% Connection refused by remote host\r\n");
                    }
                    else if (line.Length > 0 && line != "terminal length 0" && line != "term len 0")
                    {
                        int words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Length;
                        // Here every other command gets one computed line. A real IOS device
                        // prints the command's own output, or "% Invalid input detected" for an
                        // unknown one.
                        Send(dev.hostName + " output for '" + line + "': " + line.Length + " characters, " + words + " words\r\n");
                    }
                    Send("\r\n" + prompt);
                }
            }

            // Returns true once a relay session has run (the client connection is then closed),
            // false if the remote could not be reached.
            bool Relay(string address)
            {
                int remotePort = 23;
                string[] parts = address.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0 || parts.Length > 2) return false;
                if (parts.Length == 2 && !int.TryParse(parts[1], out remotePort)) return false;
                string host = parts[0];

                var remote = new TcpClient();
                try
                {
                    IAsyncResult ar = remote.BeginConnect(host, remotePort, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(5000)) { remote.Close(); return false; }
                    remote.EndConnect(ar);
                }
                catch { remote.Close(); return false; }

                // Drop the LF (or NUL) of a CRLF still pending after the "telnet" line.
                if (lastWasCR && stream.DataAvailable)
                {
                    int b = stream.ReadByte();
                    lastWasCR = false;
                    if (b != '\n' && b != 0 && b >= 0) remote.GetStream().WriteByte((byte)b);
                }
                NetworkStream remoteStream = remote.GetStream();
                var back = new Thread(() => { Copy(remoteStream, stream); Close(remote); }) { IsBackground = true };
                back.Start();
                Copy(stream, remoteStream);
                Close(remote);
                back.Join();
                return true;
            }

            void Close(TcpClient remote)
            {
                try { remote.Close(); } catch { }
                try { client.Close(); } catch { }
            }

            static void Copy(NetworkStream from, NetworkStream to)
            {
                var buffer = new byte[4096];
                try
                {
                    int n;
                    while ((n = from.Read(buffer, 0, buffer.Length)) > 0) to.Write(buffer, 0, n);
                }
                catch { } // one side closed
            }

            void Send(string text)
            {
                byte[] bytes = Encoding.ASCII.GetBytes(text);
                stream.Write(bytes, 0, bytes.Length);
            }

            // Next data byte with telnet IAC sequences stripped, or -1 at end of stream.
            int ReadDataByte()
            {
                while (true)
                {
                    int b = stream.ReadByte();
                    if (b != IAC) return b;
                    int cmd = stream.ReadByte();
                    if (cmd < 0) return -1;
                    if (cmd == IAC) return IAC;
                    if (cmd == WILL || cmd == WONT || cmd == DO || cmd == DONT)
                    {
                        if (stream.ReadByte() < 0) return -1;
                    }
                    else if (cmd == SB)
                    {
                        int prev = 0, c;
                        while ((c = stream.ReadByte()) >= 0 && !(prev == IAC && c == SE)) prev = c;
                        if (c < 0) return -1;
                    }
                }
            }

            // A line ended by CR, LF or CRLF (CR NUL); null at end of stream.
            string ReadLine(bool skipEmpty)
            {
                var sb = new StringBuilder();
                while (true)
                {
                    int b = ReadDataByte();
                    if (b < 0) return null;
                    bool afterCR = lastWasCR;
                    lastWasCR = b == '\r';
                    if ((b == '\n' || b == 0) && afterCR) continue; // second half of CRLF / CR NUL
                    if (b == '\r' || b == '\n')
                    {
                        if (sb.Length == 0 && skipEmpty) continue;
                        return sb.ToString();
                    }
                    if (b == 0) continue;
                    sb.Append((char)b);
                }
            }
        }
    }
}
