// Stand-in for an RCS relay (part of the remote-services stand-in; see RemoteServices.cs). A
// personal web server in relay mode connects out to it ("ZAPRGET NEWHEADCONN?user&device" for its
// main connection, "ZAPRGET NEWCONN?user&device" for more); a visitor's request for that user
// ("GET /GETF?visitor&device&user&device&hash") is passed down one of those connections, and the
// answer, which comes back behind a 15-character length field padded with 'x', is handed to the
// visitor. Peer commands ("ZAPRGET /ZING?sender&device&user&...") for a user are passed down the
// same way; a ping is answered "ZINGREPLY" while the user is connected, and "RCSDIE?user" forgets
// the user's connections. It asks the server for another connection with "RCSConnect" and keeps
// the main one alive with "RCSCheckHead".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RemoteServices
{
    public class Relay
    {
        class Link
        {
            public Socket Socket;
            public bool Head, Busy;
        }

        readonly Dictionary<string, List<Link>> links = new Dictionary<string, List<Link>>(StringComparer.OrdinalIgnoreCase);

        public void Start(int port)
        {
            TcpListener listener;
            try
            {
                listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
            }
            catch (SocketException e)
            {
                Console.WriteLine("RCS relay not started on port " + port + ": " + e.Message);
                return;
            }
            new Thread(() =>
            {
                while (true)
                {
                    Socket s = listener.AcceptSocket();
                    new Thread(() => Serve(s)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            new Thread(KeepAlive) { IsBackground = true }.Start();
        }

        void Serve(Socket s)
        {
            try
            {
                string request = ReadRequest(s);
                string line = request.Split('\n')[0].Trim();
                int q = line.IndexOf('?');
                string command = q > 0 ? line.Substring(0, q + 1) : line;
                string[] args = q > 0 ? line.Substring(q + 1).Split(' ')[0].Split('&') : new string[0];
                if (command == "ZAPRGET NEWHEADCONN?" || command == "ZAPRGET NEWCONN?")
                {
                    Register(args[0], s, command == "ZAPRGET NEWHEADCONN?");
                    return;
                }
                if (command == "ZAPRGET RCSDIE?")
                {
                    // The user signs out: the relay forgets the user's connections.
                    lock (links) links.Remove(args[0]);
                    s.Close();
                    return;
                }
                if (command.StartsWith("ZAPRGET ") && args.Length > 2)
                {
                    // A peer command (sender&device&contact&device&...) for a contact behind the
                    // relay; a ping is answered while the contact is connected.
                    Link peer = Take(args[2]);
                    if (peer != null)
                    {
                        Send(peer.Socket, request.TrimEnd('\0') + "\0");
                        Release(peer);
                        if (command.EndsWith("ZING?")) Send(s, "ZINGREPLY\0");
                    }
                    s.Close();
                    return;
                }
                string owner = args.Length > 2 ? args[2] : "";
                Link link = Take(owner);
                if (link == null)
                {
                    Send(s, "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    s.Close();
                    return;
                }
                try
                {
                    Send(link.Socket, request + "\0");
                    byte[] answer = ReadAnswer(link.Socket);
                    s.Send(answer);
                }
                finally
                {
                    Release(link);
                    s.Shutdown(SocketShutdown.Both);
                    s.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("RCS relay: " + e.Message);
                try { s.Close(); } catch (Exception) { }
            }
        }

        void Register(string user, Socket s, bool head)
        {
            lock (links)
            {
                List<Link> list;
                if (!links.TryGetValue(user, out list)) links[user] = list = new List<Link>();
                list.Add(new Link { Socket = s, Head = head });
            }
            if (head) Send(s, "RCSConnect\0");
        }

        Link Take(string user)
        {
            DateTime until = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < until)
            {
                lock (links)
                {
                    List<Link> list;
                    if (links.TryGetValue(user, out list))
                    {
                        // A connection whose server has gone reads as ready with nothing to read.
                        list.RemoveAll(l => !l.Socket.Connected || (!l.Busy && l.Socket.Poll(0, SelectMode.SelectRead) && l.Socket.Available == 0));
                        Link free = list.FirstOrDefault(l => !l.Busy && !l.Head) ?? list.FirstOrDefault(l => !l.Busy);
                        if (free != null)
                        {
                            free.Busy = true;
                            if (list.Count(l => !l.Busy) == 0)
                            {
                                Link head = list.FirstOrDefault(l => l.Head);
                                if (head != null) Send(head.Socket, "RCSConnect\0");
                            }
                            return free;
                        }
                        if (list.Count == 0) return null;
                    }
                    else return null;
                }
                Thread.Sleep(50);
            }
            return null;
        }

        void Release(Link link)
        {
            lock (links) link.Busy = false;
        }

        void KeepAlive()
        {
            while (true)
            {
                Thread.Sleep(30000);
                lock (links)
                {
                    foreach (Link head in links.Values.SelectMany(l => l).Where(l => l.Head))
                    {
                        try { Send(head.Socket, "RCSCheckHead\0"); } catch (Exception) { }
                    }
                }
            }
        }

        static void Send(Socket s, string text)
        {
            s.Send(Encoding.UTF8.GetBytes(text));
        }

        static string ReadRequest(Socket s)
        {
            MemoryStream all = new MemoryStream();
            byte[] buffer = new byte[8192];
            while (true)
            {
                int n = s.Receive(buffer);
                if (n <= 0) break;
                all.Write(buffer, 0, n);
                string text = Encoding.UTF8.GetString(all.ToArray());
                if (text.StartsWith("ZAPRGET") && (text.Contains("\r\n") || text.Contains("\0"))) return text;
                int end = text.IndexOf("\r\n\r\n");
                if (end >= 0)
                {
                    int length = 0;
                    foreach (string h in text.Substring(0, end).Split(new[] { "\r\n" }, StringSplitOptions.None))
                    {
                        if (h.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(h.Substring(15).Trim());
                    }
                    if (Encoding.UTF8.GetByteCount(text) - Encoding.UTF8.GetByteCount(text.Substring(0, end + 4)) >= length) return text;
                }
            }
            return Encoding.UTF8.GetString(all.ToArray());
        }

        static byte[] ReadAnswer(Socket s)
        {
            byte[] size = ReadExactly(s, 15);
            long length = long.Parse(Encoding.ASCII.GetString(size).TrimEnd('x'));
            return ReadExactly(s, (int)length);
        }

        static byte[] ReadExactly(Socket s, int count)
        {
            byte[] data = new byte[count];
            int got = 0;
            while (got < count)
            {
                int n = s.Receive(data, got, count - got, SocketFlags.None);
                if (n <= 0) throw new IOException("the server closed the connection");
                got += n;
            }
            return data;
        }
    }
}
