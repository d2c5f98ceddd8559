using System;
using System.Net;
using System.Net.Sockets;
using TorveNex;
using Xunit;

namespace MaxView.Tests
{
    /// <summary>
    /// Against the stand-in of the program's web service (stubs/WebService), which .ci/run starts
    /// and names in SUCAI_URL (http://127.0.0.1:port/).
    /// </summary>
    public class HttpPostTests
    {
        /// <summary>
        /// Fails with a clear message when SUCAI_URL is unset, rather than letting a null root
        /// build a bad URL. The value must end in "/", since paths are appended to it directly.
        /// </summary>
        static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("SUCAI_URL");
                Assert.False(string.IsNullOrEmpty(root), "SUCAI_URL names no running web service stand-in");
                return root;
            }
        }
        static string Asmx => Root + "SucaiHandler.asmx";
        const string Form = "key1=k&openId={0}&date=1&unit=month&GetOrSet=get";

        [Fact]
        public void GetReturnsTheWsdl()
        {
            // With one argument the call sends no form, and the reply comes back as the raw WSDL
            // text.
            string wsdl = HttpPost.HttpPostWebService(Asmx + "?WSDL");
            Assert.Contains("<wsdl:definitions", wsdl);
            Assert.Contains("name=\"AddUseTime\"", wsdl);
        }

        [Fact]
        public void PostReturnsTheReplyTextWithoutItsXml()
        {
            // HttpPostWebService returns only the text inside the reply's XML, while
            // HttpPostWebService1 below returns the whole document.
            Assert.Equal("refused: the stand-in service keeps no accounts (openId 42)",
                HttpPost.HttpPostWebService(Asmx + "/AddUseTime", string.Format(Form, 42)));
        }

        [Fact]
        public void FormPostsReturnTheXmlReply()
        {
            string reply = HttpPost.HttpPostWebService1(Asmx + "/AddUseTime", string.Format(Form, 43));
            Assert.StartsWith("<?xml", reply);
            Assert.Contains(">refused: the stand-in service keeps no accounts (openId 43)</string>", reply);

            // Through the proxy, as AddUseTime_html is called.
            reply = HttpPost.HttpConnect1(Root + "web/DotNet/proxy.ashx?" + Asmx + "/AddUseTime");
            Assert.Contains(">refused: the stand-in service keeps no accounts (openId 31108)</string>", reply);
        }

        [Fact]
        public void SoapCallFromTheWsdlReturnsTheReply()
        {
            // Arguments go in the order of the method's parameters, the same order as the fields
            // in Form.
            object reply = HttpPost.WebServiceHelper.InvokeWebService(Asmx, "AddUseTime", new object[] { "k", "44", "1", "month", "get" });
            Assert.Equal("refused: the stand-in service keeps no accounts (openId 44)", reply);
        }

        [Fact]
        public void NothingListeningGivesEmpty()
        {
            // Port 0 takes a free port, and stopping the listener right away leaves a port that
            // nothing listens on.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/SucaiHandler.asmx";
            probe.Stop();
            // A failed connection comes back as an empty string or an "Error-" text, not as an
            // exception.
            Assert.Equal("", HttpPost.HttpPostWebService(url));
            Assert.Equal("", HttpPost.HttpPostWebService(url + "/AddUseTime", "openId=1"));
            Assert.Equal("", HttpPost.HttpPostWebService1(url + "/AddUseTime", "openId=1"));
            Assert.StartsWith("Error-", (string)HttpPost.WebServiceHelper.InvokeWebService(url, "AddUseTime", new object[0]));
        }
    }
}
