using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using JalvaRen.Middleware.Common.WebApi.BaseApi;

namespace JalvaRen.Middleware.Tests.Part020
{
    /// <summary>
    /// The cloud for one request: listens on the host of RequestUrl.General (appSetting BaseApiHost),
    /// records the path and body of the request and answers with the given JSON.
    /// </summary>
    internal sealed class CloudStub : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Task _serve;

        public string Path { get; private set; }
        public string Body { get; private set; }

        public CloudStub(string answer)
        {
            string url = string.Format(RequestUrl.General, "");
            _listener.Prefixes.Add(url.Substring(0, url.IndexOf("/api/")) + "/");
            _listener.Start();
            _serve = Task.Run(() =>
            {
                var ctx = _listener.GetContext();
                Path = ctx.Request.Url.AbsolutePath;
                using (var reader = new StreamReader(ctx.Request.InputStream)) { Body = reader.ReadToEnd(); }
                byte[] reply = Encoding.UTF8.GetBytes(answer);
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            });
        }

        public void Dispose()
        {
            _serve.Wait(5000);
            _listener.Close();
        }
    }

    /// <summary>
    /// Writes a file under the program directory for one test and puts back what was there before.
    /// </summary>
    internal sealed class TempFile : IDisposable
    {
        private readonly string _path;
        private readonly string _old;

        public TempFile(string relativePath, string content)
        {
            _path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relativePath);
            _old = File.Exists(_path) ? File.ReadAllText(_path) : null;
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(_path));
            if (content == null) { File.Delete(_path); } else { File.WriteAllText(_path, content); }
        }

        public void Dispose()
        {
            if (_old == null) { File.Delete(_path); } else { File.WriteAllText(_path, _old); }
        }
    }
}
