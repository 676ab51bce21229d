/*
 * Stands in for remote HTTP hosts during tests. The constructor picks a free loopback port, starts
 * an HttpListener on it and runs Serve on a background thread, and Proxy points clients at that
 * port. Serve adds each request's method, URL, Authorization and SOAPAction headers and UTF-8 body
 * to Requests under a lock on that list, then writes back whatever text the answer function
 * returns. Dispose closes the listener, which ends the Serve loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Ralvobex.Tests
{
    /// <summary>
    /// A loopback HTTP listener that the tests set as the proxy, so that requests to the hosts the
    /// code names arrive here. Each request is recorded and answered by the given function.
    /// </summary>
    public class LoopbackServer : IDisposable
    {
        public class Request
        {
            public string Method, Url, Authorization, Body, SoapAction;
        }

        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Called once per request on the Serve thread; it may set status and headers on the
        /// response, and its returned string becomes the body, with null sent as an empty body.
        /// </summary>
        readonly Func<Request, HttpListenerResponse, string> answer;
        public readonly List<Request> Requests = new List<Request>();
        public readonly int Port;

        public LoopbackServer(Func<Request, HttpListenerResponse, string> answer)
        {
            this.answer = answer;
            // Binding a TcpListener to port 0 lets the system choose an unused port, which is read
            // back and released so the HttpListener can claim it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The wildcard host makes the listener accept requests whatever host name they carry.
            listener.Prefixes.Add("http://*:" + Port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public IWebProxy Proxy
        {
            get { return new WebProxy("http://127.0.0.1:" + Port + "/"); }
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContext throws once Dispose has closed the listener; returning then ends the
                // background thread.
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                Request req = new Request();
                req.Method = ctx.Request.HttpMethod;
                req.Url = ctx.Request.RawUrl;
                req.Authorization = ctx.Request.Headers["Authorization"];
                req.SoapAction = ctx.Request.Headers["SOAPAction"];
                using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    req.Body = reader.ReadToEnd();
                lock (Requests) Requests.Add(req);
                string text = answer(req, ctx.Response) ?? "";
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                // The length is set before any body bytes are written, so the reply goes out with
                // a fixed Content-Length.
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
