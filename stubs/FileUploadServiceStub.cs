// Stand-in for the cloud file service's multipart upload API (/api/FileTrans/FileUploadAliyun/InitiateMultipartUpload, UploadParts, CompleteUploadPart): an HttpListener on 127.0.0.1 that answers like the service (ReturnModel JSON) and records every request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace JalvaRen.Middleware.Stubs
{
    /// <summary>
    /// Listens on the given port, or on a free loopback port, and handles requests on one
    /// background thread. Each request's headers and body are read and answered by path.
    /// InitiateMultipartUpload gets a numbered upload id, UploadParts gets an etag built from its
    /// partNumber header, and CompleteUploadPart gets "done". Any other path gets 404, and an
    /// exception while handling gives 500. The internal constructor leaves the listener unstarted,
    /// so another stub can call Answer with the paths it receives. The recorded lists are filled
    /// under a lock on the instance.
    /// </summary>
    public class FileUploadServiceStub : IDisposable
    {
        public class Part
        {
            public Dictionary<string, string> Headers { get; set; }
            public byte[] Data { get; set; }
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;
        private int _uploadCount;

        /// <summary>Request bodies of InitiateMultipartUpload, as received</summary>
        public List<string> InitBodies { get; } = new List<string>();
        /// <summary>Headers of InitiateMultipartUpload requests</summary>
        public List<Dictionary<string, string>> InitHeaders { get; } = new List<Dictionary<string, string>>();
        /// <summary>UploadParts requests: headers and bytes</summary>
        public List<Part> Parts { get; } = new List<Part>();
        /// <summary>Request bodies of CompleteUploadPart, as received</summary>
        public List<string> CompleteBodies { get; } = new List<string>();

        /// <summary>Host to put into the LogUploadApiHost setting, e.g. http://127.0.0.1:18086</summary>
        public string Host { get; private set; }

        /// <summary>Records and answers without a listener of its own: CloudApiStub passes it the upload paths</summary>
        internal FileUploadServiceStub(bool withoutListener)
        {
        }

        /// <summary>port 0 picks a free port</summary>
        public FileUploadServiceStub(int port = 0)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Host = "http://127.0.0.1:" + port;
            _listener.Prefixes.Add(Host + "/");
            _listener.Start();
            _thread = new Thread(Loop) { IsBackground = true };
            _thread.Start();
        }

        private void Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = _listener.GetContext();
                }
                catch
                {
                    return;
                }
                try
                {
                    Handle(ctx);
                }
                catch
                {
                    ctx.Response.StatusCode = 500;
                    ctx.Response.Close();
                }
            }
        }

        /// <summary>The request's body and headers (header names case-insensitive)</summary>
        internal static byte[] ReadRequest(HttpListenerContext ctx, out Dictionary<string, string> headers)
        {
            headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string key in ctx.Request.Headers.AllKeys)
            {
                headers[key] = ctx.Request.Headers[key];
            }
            using (MemoryStream ms = new MemoryStream())
            {
                ctx.Request.InputStream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            Dictionary<string, string> headers;
            byte[] body = ReadRequest(ctx, out headers);
            string data = Answer(ctx.Request.Url.AbsolutePath, headers, body);
            if (data == null)
            {
                ctx.Response.StatusCode = 404;
                ctx.Response.Close();
                return;
            }
            byte[] resp = Encoding.UTF8.GetBytes("{\"Success\":true,\"StatusNo\":\"-100\",\"Message\":\"\",\"Data\":\"" + data + "\"}");
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = resp.Length;
            ctx.Response.OutputStream.Write(resp, 0, resp.Length);
            ctx.Response.Close();
        }

        /// <summary>The Data of the answer to an upload request (upload id, ETag of the part, "done"); null for another path</summary>
        internal string Answer(string path, Dictionary<string, string> headers, byte[] body)
        {
            lock (this)
            {
                if (path.EndsWith("/InitiateMultipartUpload", StringComparison.OrdinalIgnoreCase))
                {
                    InitBodies.Add(Encoding.UTF8.GetString(body));
                    InitHeaders.Add(headers);
                    return "upload-" + (++_uploadCount);
                }
                if (path.EndsWith("/UploadParts", StringComparison.OrdinalIgnoreCase))
                {
                    Parts.Add(new Part { Headers = headers, Data = body });
                    string partNumber;
                    headers.TryGetValue("partNumber", out partNumber);
                    return "etag-" + partNumber;
                }
                if (path.EndsWith("/CompleteUploadPart", StringComparison.OrdinalIgnoreCase))
                {
                    CompleteBodies.Add(Encoding.UTF8.GetString(body));
                    return "done";
                }
                return null;
            }
        }

        public void Dispose()
        {
            try
            {
                _listener.Stop();
                _listener.Close();
            }
            catch
            {
            }
        }
    }
}
