// Stand-in for the software update web service, written from the callers in this tree (012 UpdateHelper,
// 013 UpdateService): SOAP 1.1 ApplicationUpdateAvailable at /UpdateWebService.asmx and the update files at
// /CT7X/Updates/. It answers from a folder of updates: each subfolder is named by the version it installs and
// holds its files; a serials.txt in it limits it to the serial numbers listed. An update is offered when its
// version is above the one asked about; the newest wins, its files '|'-separated as "version/file".
// Usage: mono UpdateServer.exe <updates folder> [prefix ...]   (default prefix http://www.swdistribution.example:80/)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace UpdateServer
{
    public static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tns = "http://tempuri.org/";

        public static void Main(string[] args)
        {
            var listener = Serve(args[0], args.Skip(1).DefaultIfEmpty("http://www.swdistribution.example:80/").ToArray());
            Console.WriteLine("Update server: {0} on {1}", Path.GetFullPath(args[0]), string.Join(" ", listener.Prefixes));
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public static HttpListener Serve(string folder, params string[] prefixes)
        {
            var listener = new HttpListener();
            foreach (var p in prefixes) listener.Prefixes.Add(p);
            listener.Start();
            new System.Threading.Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext c;
                    try { c = listener.GetContext(); }
                    catch (Exception) { return; }
                    try { Handle(folder, c); }
                    catch (Exception ex) { Console.Error.WriteLine(ex); }
                    finally { c.Response.Close(); }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Handle(string folder, HttpListenerContext c)
        {
            string path = Uri.UnescapeDataString(c.Request.Url.AbsolutePath);
            Console.WriteLine("{0} {1}", c.Request.HttpMethod, path);
            const string files = "/CT7X/Updates/";
            if (c.Request.HttpMethod == "GET" && path.StartsWith(files, StringComparison.OrdinalIgnoreCase))
            {
                string file = Path.Combine(folder, path.Substring(files.Length));
                if (path.Contains("..") || !File.Exists(file)) { c.Response.StatusCode = 404; return; }
                byte[] data = File.ReadAllBytes(file);
                c.Response.ContentType = "application/octet-stream";
                c.Response.OutputStream.Write(data, 0, data.Length);
            }
            else if (c.Request.HttpMethod == "POST" && path.EndsWith("/UpdateWebService.asmx", StringComparison.OrdinalIgnoreCase))
            {
                // Picks the operation from the first element inside the SOAP Body and never reads
                // the SOAPAction header, whereas an ASMX service by default routes a call by its
                // SOAPAction header.
                XElement call = XDocument.Load(c.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                if (call.Name != Tns + "ApplicationUpdateAvailable")
                {
                    Reply(c, 500, new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", "Unknown operation " + call.Name.LocalName)));
                    return;
                }
                string fileName = Available(folder, (string)call.Element(Tns + "versionString"), (string)call.Element(Tns + "serialNumber"));
                Console.WriteLine("  version {0}, serial {1}: {2}", (string)call.Element(Tns + "versionString"), (string)call.Element(Tns + "serialNumber"), fileName == "" ? "no update" : fileName);
                Reply(c, 200, new XElement(Tns + "ApplicationUpdateAvailableResponse",
                    new XElement(Tns + "ApplicationUpdateAvailableResult", fileName == "" ? "UpdateNotAvailable" : "UpdateAvailable"),
                    new XElement(Tns + "filename", fileName)));
            }
            else
            {
                c.Response.StatusCode = 404;
            }
        }

        static string Available(string folder, string version, string serial)
        {
            Version best, v;
            if (!Version.TryParse(version, out best)) best = new Version(0, 0);
            string dir = null;
            foreach (var d in Directory.GetDirectories(folder))
            {
                if (Version.TryParse(Path.GetFileName(d), out v) && v > best && ForSerial(d, serial)) { dir = d; best = v; }
            }
            if (dir == null) return "";
            return string.Join("|", Directory.GetFiles(dir).Select(Path.GetFileName).Where(f => f != "serials.txt")
                .OrderBy(f => f).Select(f => Path.GetFileName(dir) + "/" + f));
        }

        static bool ForSerial(string dir, string serial)
        {
            string list = Path.Combine(dir, "serials.txt");
            return !File.Exists(list) || File.ReadAllLines(list).Any(l => l.Trim() == serial);
        }

        static void Reply(HttpListenerContext c, int status, XElement body)
        {
            var envelope = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body)));
            byte[] data = new UTF8Encoding(false).GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            c.Response.StatusCode = status;
            c.Response.ContentType = "text/xml; charset=utf-8";
            c.Response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
