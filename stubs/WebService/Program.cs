// Stand-in for the program's own web service, which can't be had here. It serves on 127.0.0.1:
//   SucaiHandler.asmx?WSDL             the service's WSDL, made from the class below
//   SucaiHandler.asmx                  its methods over SOAP
//   SucaiHandler.asmx/<method>         its methods over HTTP GET and POST (an XML <string> reply)
//   web/DotNet/proxy.ashx?<url>        hands the request on to <url>
// AddUseTime is an account call: this stand-in keeps no accounts and refuses every request.
// Usage: mono SucaiStub.exe [port]; it prints the port it listens on (free one when none is given).
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Services;
using System.Web.Services.Description;
using System.Xml;

namespace SucaiStub
{
    [WebService(Namespace = Ns)]
    public class SucaiHandler
    {
        public const string Ns = "http://tempuri.org/";

        [WebMethod]
        public string AddUseTime(string key1, string openId, string date, string unit, string GetOrSet)
        {
            return "refused: the stand-in service keeps no accounts (openId " + openId + ")";
        }
    }

    public static class Program
    {
        static string wsdl;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : FreePort();
            string root = "http://127.0.0.1:" + port + "/";

            var reflector = new ServiceDescriptionReflector();
            reflector.Reflect(typeof(SucaiHandler), root + "SucaiHandler.asmx");
            var text = new MemoryStream();
            reflector.ServiceDescriptions[0].Write(text);
            wsdl = Encoding.UTF8.GetString(text.ToArray());

            var listener = new HttpListener();
            listener.Prefixes.Add(root);
            listener.Start();
            Console.WriteLine(port);
            while (true)
            {
                var context = listener.GetContext();
                Task.Run(() => Serve(context));
            }
        }

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        static void Serve(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            string path = request.Url.AbsolutePath;
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            try
            {
                if (path.EndsWith("/proxy.ashx", StringComparison.OrdinalIgnoreCase))
                    Forward(request.Url.Query.TrimStart('?'), request, body, response);
                else if (path.Equals("/SucaiHandler.asmx", StringComparison.OrdinalIgnoreCase) && request.HttpMethod == "GET"
                         && request.Url.Query.Equals("?WSDL", StringComparison.OrdinalIgnoreCase))
                    Reply(response, 200, "text/xml; charset=utf-8", wsdl);
                else if (path.Equals("/SucaiHandler.asmx", StringComparison.OrdinalIgnoreCase) && request.HttpMethod == "POST")
                    Reply(response, 200, "text/xml; charset=utf-8", Soap(body));
                else if (path.StartsWith("/SucaiHandler.asmx/", StringComparison.OrdinalIgnoreCase))
                {
                    var form = request.HttpMethod == "GET" ? request.QueryString : HttpUtility.ParseQueryString(body);
                    string result = Call(path.Substring(path.LastIndexOf('/') + 1), name => form[name]);
                    Reply(response, 200, "text/xml; charset=utf-8", Xml(w =>
                    {
                        w.WriteStartElement("string", SucaiHandler.Ns);
                        w.WriteString(result);
                    }));
                }
                else
                    Reply(response, 404, "text/plain", "not found");
            }
            catch (Exception ex)
            {
                Reply(response, 500, "text/plain", ex.Message);
            }
        }

        // Calls a web method of the service, its parameters read by name.
        static string Call(string method, Func<string, string> parameter)
        {
            var info = typeof(SucaiHandler).GetMethod(method);
            if (info == null || !info.IsDefined(typeof(WebMethodAttribute), false))
                throw new ArgumentException("no web method " + method);
            var values = info.GetParameters().Select(p => (object)parameter(p.Name)).ToArray();
            return (string)info.Invoke(new SucaiHandler(), values);
        }

        // A SOAP 1.1 or 1.2 request: the body's element names the method, its children the values.
        static string Soap(string body)
        {
            var document = new XmlDocument();
            document.LoadXml(body);
            var envelope = document.DocumentElement;
            var call = envelope.ChildNodes.OfType<XmlElement>().First(e => e.LocalName == "Body")
                               .ChildNodes.OfType<XmlElement>().First();
            string result = Call(call.LocalName, name => call.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == name)?.InnerText);
            return Xml(w =>
            {
                w.WriteStartElement("soap", "Envelope", envelope.NamespaceURI);
                w.WriteStartElement("soap", "Body", envelope.NamespaceURI);
                w.WriteStartElement(call.LocalName + "Response", SucaiHandler.Ns);
                w.WriteElementString(call.LocalName + "Result", SucaiHandler.Ns, result);
            });
        }

        static string Xml(Action<XmlWriter> write)
        {
            var text = new MemoryStream();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                write(writer);
                writer.WriteEndDocument();
            }
            return Encoding.UTF8.GetString(text.ToArray());
        }

        static void Forward(string url, HttpListenerRequest request, string body, HttpListenerResponse response)
        {
            var onward = (HttpWebRequest)WebRequest.Create(url);
            onward.Method = request.HttpMethod;
            if (request.ContentType != null) onward.ContentType = request.ContentType;
            if (request.HttpMethod == "POST")
            {
                byte[] data = Encoding.UTF8.GetBytes(body);
                using (var stream = onward.GetRequestStream()) stream.Write(data, 0, data.Length);
            }
            HttpWebResponse answer;
            try { answer = (HttpWebResponse)onward.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { answer = (HttpWebResponse)ex.Response; }
            using (answer)
                Reply(response, (int)answer.StatusCode, answer.ContentType, new StreamReader(answer.GetResponseStream()).ReadToEnd());
        }

        static void Reply(HttpListenerResponse response, int status, string contentType, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }
    }
}
