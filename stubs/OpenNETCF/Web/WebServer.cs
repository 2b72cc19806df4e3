// Stand-in for the Padarn web server (OpenNETCF.Web, OpenNETCF.Web.Server), written from the callers in this tree,
// over System.Net.HttpListener. new WebServer() reads the exe config's WebServer section:
//   <WebServer port="8080"><httpHandlers><add verb="GET" path="*" type="Ns.Handler, Assembly" /></httpHandlers></WebServer>
// verb: one verb, a comma list or *; path: exact, a prefix ending in *, or *. Each request gets a new handler;
// an HttpException answers with its code and message, any other exception with 500.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using OpenNETCF.Configuration;

namespace OpenNETCF.Web
{
    public enum HttpErrorCode
    {
        BadRequest = 400,
        NotFound = 404,
        MethodNotAllowed = 405,
        NotAcceptable = 406,
        Conflict = 409,
        InternalServerError = 500,
        NotImplemented = 501
    }

    public class HttpException : Exception
    {
        public HttpException(HttpErrorCode httpCode, string message) : base(message) { ErrorCode = httpCode; }
        public HttpErrorCode ErrorCode { get; private set; }
    }

    public interface IHttpHandler
    {
        void ProcessRequest(HttpContext context);
    }

    public class HttpContext
    {
        internal HttpContext(HttpListenerContext context)
        {
            Request = new HttpRequest(context.Request);
            Response = new HttpResponse(context.Response);
        }

        public HttpRequest Request { get; private set; }
        public HttpResponse Response { get; private set; }
    }

    public class HttpRequest
    {
        readonly HttpListenerRequest m_request;

        internal HttpRequest(HttpListenerRequest request) { m_request = request; }

        public string RequestType { get { return m_request.HttpMethod; } }
        public string Path { get { return m_request.Url.AbsolutePath; } }
        public Stream InputStream { get { return m_request.InputStream; } }
    }

    public class HttpResponse
    {
        readonly HttpListenerResponse m_response;
        readonly MemoryStream m_buffer = new MemoryStream();
        bool m_sent;

        internal HttpResponse(HttpListenerResponse response)
        {
            m_response = response;
            StatusCode = 200;
            ContentType = "text/html; charset=utf-8";
        }

        public int StatusCode { get; set; }
        public string ContentType { get; set; }

        public void Write(string s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            m_buffer.Write(bytes, 0, bytes.Length);
        }

        // sends the headers (first time) and what was written since
        public void Flush()
        {
            // Status and content type go out on the first Flush only, with chunked transfer so
            // that later Flush calls can keep appending. Setting StatusCode or ContentType after
            // that changes nothing.
            if (!m_sent)
            {
                m_sent = true;
                m_response.StatusCode = StatusCode;
                m_response.ContentType = ContentType;
                m_response.SendChunked = true;
            }
            m_buffer.WriteTo(m_response.OutputStream);
            m_buffer.SetLength(0);
        }

        internal void Fail(int status, string message)
        {
            // Once the headers are sent, an error can no longer change the status, so the partial
            // response stays as it is and End closes it.
            if (m_sent) return;
            m_buffer.SetLength(0);
            StatusCode = status;
            ContentType = "text/plain; charset=utf-8";
            Write(message);
        }

        internal void End()
        {
            Flush();
            m_response.Close();
        }
    }
}

namespace OpenNETCF.Web.Configuration
{
    public class ServerConfiguration
    {
        internal class Handler
        {
            public string[] Verbs;
            public string Path;
            public Type Type;
        }

        internal int Port = 80;
        internal readonly List<Handler> Handlers = new List<Handler>();
    }

    // section handler for <WebServer port="..."><httpHandlers><add verb path type/></httpHandlers></WebServer>
    public class ServerConfigurationHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            var config = new ServerConfiguration();
            var port = section.Attributes["port"];
            // Without a port attribute the listener uses port 80. A value that int.Parse rejects
            // throws.
            if (port != null) config.Port = int.Parse(port.Value);
            foreach (XmlElement add in section.SelectNodes("httpHandlers/add"))
            {
                // verb="get, Post" gives GET and POST. Type.GetType is told to throw, so a type
                // that cannot be loaded fails the whole section.
                config.Handlers.Add(new ServerConfiguration.Handler
                {
                    Verbs = add.GetAttribute("verb").Split(',').Select(v => v.Trim().ToUpperInvariant()).ToArray(),
                    Path = add.GetAttribute("path"),
                    Type = Type.GetType(add.GetAttribute("type"), true)
                });
            }
            return config;
        }
    }
}

namespace OpenNETCF.Web.Server
{
    using OpenNETCF.Web.Configuration;

    // One listener a port in the process: a server started on a port that another one of the process still
    // holds takes that listener over.
    public class WebServer
    {
        static readonly Dictionary<int, WebServer> s_servers = new Dictionary<int, WebServer>();
        readonly ServerConfiguration m_config;
        HttpListener m_listener;

        public WebServer()
        {
            m_config = (ServerConfiguration)ConfigurationSettings.GetConfig("WebServer") ?? new ServerConfiguration();
        }

        public void Start()
        {
            if (m_listener != null) return;
            lock (s_servers)
            {
                WebServer holder;
                HttpListener listener;
                if (s_servers.TryGetValue(m_config.Port, out holder))
                    listener = holder.m_listener;
                else
                {
                    listener = new HttpListener();
                    listener.Prefixes.Add("http://+:" + m_config.Port + "/");
                    listener.Start();
                    new Thread(Listen) { IsBackground = true, Name = "WebServer" }.Start(listener);
                }
                m_listener = listener;
                s_servers[m_config.Port] = this;
            }
        }

        public void Stop()
        {
            lock (s_servers)
            {
                HttpListener listener = m_listener;
                m_listener = null;
                WebServer current;
                if (listener == null || !s_servers.TryGetValue(m_config.Port, out current) || current != this) return;
                s_servers.Remove(m_config.Port);
                listener.Close();
            }
        }

        static void Listen(object o)
        {
            var listener = (HttpListener)o;
            while (listener.IsListening)
            {
                HttpListenerContext raw;
                try
                {
                    raw = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                var context = new HttpContext(raw);
                WebServer server;
                lock (s_servers) s_servers.TryGetValue(((IPEndPoint)raw.Request.LocalEndPoint).Port, out server);
                try
                {
                    string verb = context.Request.RequestType.ToUpperInvariant();
                    string path = context.Request.Path;
                    var mapping = server.m_config.Handlers.FirstOrDefault(h => (h.Verbs.Contains("*") || h.Verbs.Contains(verb)) && Matches(h.Path, path));
                    if (mapping == null)
                        throw new HttpException(HttpErrorCode.MethodNotAllowed, "No handler for " + verb + " " + path);
                    ((IHttpHandler)Activator.CreateInstance(mapping.Type)).ProcessRequest(context);
                }
                catch (HttpException ex)
                {
                    context.Response.Fail((int)ex.ErrorCode, ex.Message);
                }
                catch (Exception ex)
                {
                    context.Response.Fail(500, ex.Message);
                }
                try
                {
                    context.Response.End();
                }
                catch (Exception)
                {
                }
            }
        }

        static bool Matches(string pattern, string path)
        {
            if (pattern.EndsWith("*"))
                return path.StartsWith(pattern.TrimEnd('*'), StringComparison.OrdinalIgnoreCase);
            return string.Equals(pattern, path, StringComparison.OrdinalIgnoreCase);
        }
    }
}
