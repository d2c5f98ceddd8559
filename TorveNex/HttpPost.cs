using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Web.Services.Description;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace TorveNex
{
    /// <summary>
    /// Static HTTP helpers. HttpPostWebService and HttpPostWebService1 turn every failure into "",
    /// so to a caller a failed request and an empty reply look alike; HttpConnect1 to 3 let
    /// exceptions through.
    /// </summary>
    public class HttpPost
    {
        public static CookieContainer container = null;
        public static string WWWs = "https://plugin.example/";
        /// <summary>
        /// Static field initializers run in text order, so WWWs must stay above asmx and asmx above
        /// AddUseTime_html; a field read before its initializer has run is null and concatenates as
        /// nothing.
        /// </summary>
        public static string asmx = WWWs + "SucaiHandler.asmx";
        /// <summary>
        /// The method address goes unescaped into the proxy page as its whole query string:
        /// proxy.ashx?&lt;asmx&gt;/AddUseTime.
        /// </summary>
        public static string AddUseTime_html = WWWs + "web/DotNet/proxy.ashx?" + asmx + "/AddUseTime";
        #region http请求函数


        /// <summary>
        /// No Method is set, so the request is a GET; the body is decoded as UTF-8 whatever charset
        /// the server names.
        /// </summary>
        public static string HttpPostWebService(string url)
        {
            try
            {
                Uri serviceUri = new Uri(url);
                HttpWebRequest httpWebRequest;
                HttpWebResponse httpWebResponse;
                string rString = "";
                char[] buffer = new char[256];
                int count = 0;

                httpWebRequest = (HttpWebRequest)WebRequest.Create(serviceUri);
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                Stream rStream = httpWebResponse.GetResponseStream();
                StreamReader sr = new StreamReader(rStream, Encoding.UTF8);

                // Read returns 0 only at end of stream; a short count before that is normal, so
                // only the characters actually read are appended.
                count = sr.Read(buffer, 0, 256);
                while (count != 0)
                {
                    string r = new string(buffer, 0, count);
                    rString += r;
                    count = sr.Read(buffer, 0, 256);
                }
                rStream.Close();
                httpWebResponse.Close();
                return rString;
            }
            catch
            {
                // GetResponse also throws for non-2xx statuses, so those give "" as well.
                return "";
            }
        }
        /// <summary>
        /// POSTs data as UTF-8 with no Content-Type and returns the inner markup of the reply's
        /// root element. Entities stay escaped: a reply &lt;string&gt;a &amp;amp; b&lt;/string&gt;
        /// gives "a &amp;amp; b".
        /// </summary>
        public static string HttpPostWebService(string url, string data)
        {

            try
            {
                string strRet = string.Empty;
                byte[] postData = null;

                postData = Encoding.UTF8.GetBytes(data);

                Stream _PostStream = null;
                HttpWebRequest _HttpWebRequest = null;
                HttpWebResponse _HttpWebResponse = null;
                //设置Http属性并发起Http请求，如需要模拟表单操作，可在此设定Header信息。
                _HttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                _HttpWebRequest.Method = "POST";
                // ContentLength must be the byte count, not the character count: "é" is one
                // character but two UTF-8 bytes.
                _HttpWebRequest.ContentLength = postData.Length;
                try
                {
                    _PostStream = _HttpWebRequest.GetRequestStream();
                }
                catch (Exception ex)
                {
                    return "";
                }
                _PostStream.Write(postData, 0, postData.Length);
                _PostStream.Close();
                try
                {
                    _HttpWebResponse = (HttpWebResponse)_HttpWebRequest.GetResponse();
                }
                catch (WebException e)
                {
                    // Only WebException is caught here; any other exception reaches the outer
                    // catch, which also returns "".
                    return "";
                }
                XmlTextReader x_Reader = null;
                StreamReader sReader = null;
                Stream _Stream = _HttpWebResponse.GetResponseStream();
                x_Reader = new XmlTextReader(_Stream);
                // With no resolver the reader fetches no external DTD or entity that the reply
                // refers to.
                x_Reader.XmlResolver = null;
                // Skips the declaration, comments and whitespace so that ReadInnerXml starts at
                // the root element.
                x_Reader.MoveToContent();
                strRet = x_Reader.ReadInnerXml();

                try
                {
                    _HttpWebResponse.Close();
                }
                catch
                {
                }
                try
                {
                    x_Reader.Close();
                }
                catch
                {
                }
                try
                {
                    sReader.Close();
                }
                catch
                {
                }
                try
                {
                    _Stream.Dispose();
                }
                catch
                {
                }
                try
                {
                    _Stream.Close();
                }
                catch
                {
                }
                try
                {
                    x_Reader = null;
                }
                catch
                {
                }
                try
                {
                    sReader = null;
                }
                catch
                {
                }
                try
                {
                    _Stream = null;
                }
                catch
                {
                }



                return strRet;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #region web server
        /// <summary>
        /// Same request as HttpPostWebService(url, data), but sent with the form Content-Type, and
        /// the reply comes back as raw text with its XML markup.
        /// </summary>
        public static string HttpPostWebService1(string url, string data)//老写法
        {

            try
            {
                string strRet = string.Empty;
                byte[] postData = null;

                postData = Encoding.UTF8.GetBytes(data);

                Stream _PostStream = null;
                HttpWebRequest _HttpWebRequest = null;
                HttpWebResponse _HttpWebResponse = null;
                //设置Http属性并发起Http请求，如需要模拟表单操作，可在此设定Header信息。
                _HttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                _HttpWebRequest.Method = "POST";
                _HttpWebRequest.ContentType = "application/x-www-form-urlencoded";
                _HttpWebRequest.ContentLength = postData.Length;
                try
                {
                    _PostStream = _HttpWebRequest.GetRequestStream();
                }
                catch (Exception ex)
                {
                    return "";
                }
                _PostStream.Write(postData, 0, postData.Length);
                _PostStream.Close();
                try
                {
                    _HttpWebResponse = (HttpWebResponse)_HttpWebRequest.GetResponse();
                }
                catch (WebException e)
                {
                    return "";
                }
                Stream _Stream = _HttpWebResponse.GetResponseStream();
                StreamReader sReader = new StreamReader(_Stream, Encoding.UTF8);
                strRet = sReader.ReadToEnd();
                _HttpWebResponse.Close();
                sReader.Close();
                _Stream.Dispose();
                _Stream.Close();
                return strRet;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion
        #region 动态调用web服务
        /// <summary>
        /// Each call downloads the WSDL, generates and compiles a SOAP client in memory and invokes
        /// one method by reflection; nothing is cached, so every call repeats the download and the
        /// compilation. Failures come back as a string starting "Error-", not as exceptions.
        /// </summary>
        public class WebServiceHelper
        {
            public static object InvokeWebService(string url, string methodname, object[] args)
            {

                // A null class name is taken from the URL, see GetWsClassName.
                return InvokeWebService(url, null, methodname, args);
            }

            /// <summary>
            /// 动态调用web服务
            /// </summary>
            /// <param name="url">WSDL服务地址</param>
            /// <param name="classname">类名</param>
            /// <param name="methodname">方法名</param>
            /// <param name="args">参数值</param>
            /// <returns></returns>
            public static object InvokeWebService(string url, string classname, string methodname, object[] args)
            {
                // The generated proxy is placed in this namespace, and the type lookup below must
                // use the same one.
                string @namespace = "EnterpriseServerBase.WebService.DynamicWebCalling";
                if ((classname == null) || (classname == ""))
                {
                    classname = GetWsClassName(url);
                }

                try
                {
                    //获取WSDL
                    WebClient wc = new WebClient();
                    #region
                    // These proxy settings apply only to the WSDL download through wc.
                    IWebProxy proxy = WebRequest.GetSystemWebProxy();
                    proxy.Credentials = CredentialCache.DefaultCredentials;
                    wc.Proxy = proxy;
                    #endregion

                    // url must be the service address without a query, because "?WSDL" is appended
                    // as it is.
                    Stream stream = wc.OpenRead(url + "?WSDL");

                    //获取服务描述
                    ServiceDescription sd = ServiceDescription.Read(stream);
                    stream.Close();

                    //创建客户端代理代理类
                    ServiceDescriptionImporter sdi = new ServiceDescriptionImporter();
                    // "Soap" selects the SOAP 1.1 binding of the WSDL.
                    sdi.ProtocolName = "Soap";             // 指定访问协议。
                    sdi.Style = ServiceDescriptionImportStyle.Client; // 生成客户端代理。
                    sdi.CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.GenerateProperties | System.Xml.Serialization.CodeGenerationOptions.GenerateNewAsync;
                    sdi.AddServiceDescription(sd, "", "");  // 添加 WSDL 文档。

                    //使用CodeDom编译客户端代理类
                    CodeNamespace cn = new CodeNamespace(@namespace);
                    CodeCompileUnit ccu = new CodeCompileUnit();
                    ccu.Namespaces.Add(cn);
                    sdi.Import(cn, ccu);
                    CSharpCodeProvider icc = new CSharpCodeProvider();
                    ICodeCompiler comp = icc.CreateCompiler();
                    CompilerParameters cplist = new CompilerParameters();
                    cplist.GenerateExecutable = false;
                    cplist.GenerateInMemory = true;
                    // The generated code uses types from these assemblies; a missing one makes
                    // compilation fail, which comes back as an "Error-" string listing the
                    // compiler errors.
                    cplist.ReferencedAssemblies.Add("System.dll");
                    cplist.ReferencedAssemblies.Add("System.Xml.dll");
                    cplist.ReferencedAssemblies.Add("System.Web.Services.dll");
                    cplist.ReferencedAssemblies.Add("System.Data.dll");
                    CompilerResults cr = comp.CompileAssemblyFromDom(cplist, ccu);
                    if (cr.Errors.HasErrors)
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        foreach (CompilerError ce in cr.Errors)
                        {
                            sb.Append(ce.ToString());
                            sb.Append(System.Environment.NewLine);
                        }
                        throw new Exception(sb.ToString());
                    }

                    //生成代理实例，并调用方法
                    System.Reflection.Assembly assembly = cr.CompiledAssembly;
                    // The lookup ignores case and throws when the class is missing, so a wrong
                    // class name also ends as an "Error-" string.
                    Type t = assembly.GetType(@namespace + "." + classname, true, true);
                    object obj = Activator.CreateInstance(t);
                    // The method is looked up by name alone: an overloaded name throws
                    // AmbiguousMatchException and an unknown one leaves mi null; both end in the
                    // catch.
                    System.Reflection.MethodInfo mi = t.GetMethod(methodname);
                    System.Reflection.ParameterInfo[] pis = mi.GetParameters();
                    // args needs at least one entry per parameter and no null entries, or the loop
                    // throws into the catch. Converted values are written back into the caller's
                    // array, e.g. int 5 becomes "5" for a string parameter.
                    for (int i = 0; i < pis.Length; i++)
                    {
                        //将参数类型转换为实际服务方法所用类型
                        if (args[i].GetType().Name != pis[i].ParameterType.Name)
                        {
                            args[i] = Convert.ChangeType(args[i], pis[i].ParameterType);
                        }
                    }
                    return mi.Invoke(obj, args);
                }
                catch (Exception ex)
                {
                    return "Error-" + ex.Message + (ex.InnerException != null ? ex.InnerException.Message : "");
                }
            }

            /// <summary>
            /// 根据WSDL文档路径分析出类名
            /// </summary>
            /// <param name="strUrl"></param>
            /// <returns></returns>
            private static string GetWsClassName(string strUrl)
            {
                // The class name is the last path segment up to its first dot:
                // ".../SucaiHandler.asmx" gives "SucaiHandler".
                string[] parts = strUrl.Split('/');
                string[] pps = parts[parts.Length - 1].Split('.');
                return pps[0];
            }
        }
        #endregion
        /// <summary>
        /// There is no try/catch: network errors and non-2xx replies throw WebException to the
        /// caller. Only url varies and the form fields are fixed. UploadValues form-encodes them
        /// and sets the form Content-Type.
        /// </summary>
        public static string HttpConnect1(string url)//老写法，加入参数，支持https
        {
            var webClient = new WebClient();
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("key1", "YOUR_KEY1");                            //key1和日期加密计算值
            parameters.Add("openId", "31108");                              //openId
            parameters.Add("date", "1");                                    //date
            parameters.Add("unit", "month");                                //单位为月
            parameters.Add("GetOrSet", "get");                              // get
            var response = webClient.UploadValues(url, "POST", parameters);
            var text = Encoding.UTF8.GetString(response);
            return text;
        }
        public static string HttpConnect2(string url)//通用的httpwebrequest的写法
        {
            HttpWebRequest Http_Request = (HttpWebRequest)HttpWebRequest.Create(url);

            string postDataStr = "key1=YOUR_KEY1&openId=31108&date=1&unit=1&GetOrSet=get";
            // ASCII is enough because the body holds only ASCII characters, so its byte count
            // equals its length.
            byte[] postData = Encoding.ASCII.GetBytes(postDataStr);
            Http_Request.Method = "POST";
            Http_Request.ContentType = "application/x-www-form-urlencoded";
            Http_Request.ContentLength = postData.Length;
            System.IO.Stream newStream = Http_Request.GetRequestStream();
            newStream.Write(postData, 0, postData.Length);
            newStream.Close();
            HttpWebResponse Http_Response = (HttpWebResponse)Http_Request.GetResponse();
            StreamReader srdr = new StreamReader(Http_Response.GetResponseStream(), Encoding.UTF8);

            string text = srdr.ReadToEnd();
            srdr.Close();
            Http_Response.Close();
            return text;
        }
        /// <summary>
        /// Same request as HttpConnect2. HttpWebRequest takes https from the URL scheme, and UTF-8
        /// gives the same bytes as ASCII for this body.
        /// </summary>
        public static string HttpConnect3(string url)//支持https写法
        {
            string postDataStr = "key1=YOUR_KEY1&openId=31108&date=1&unit=1&GetOrSet=get";
            byte[] postData = Encoding.UTF8.GetBytes(postDataStr);
            //创建 httpwebrequest
            HttpWebRequest Http_Request = (HttpWebRequest)HttpWebRequest.Create(new Uri(url));
            Http_Request.Method = "POST";
            Http_Request.ContentType = "application/x-www-form-urlencoded";
            Http_Request.ContentLength = postData.Length;
            System.IO.Stream newStream = Http_Request.GetRequestStream();
            newStream.Write(postData, 0, postData.Length);
            newStream.Close();
            HttpWebResponse Http_Response = (HttpWebResponse)Http_Request.GetResponse();
            StreamReader srdr = new StreamReader(Http_Response.GetResponseStream(), Encoding.UTF8);

            string text = srdr.ReadToEnd();
            srdr.Close();
            Http_Response.Close();
            return text;
        }
        #endregion
    }
}
