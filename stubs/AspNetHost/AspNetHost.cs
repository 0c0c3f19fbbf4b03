// Stands in for IIS / xsp (Debian's xsp4 does not start under Mono 6.8): serves the web service site
// 006_PlatformProxiesWSProxy (WebServiceProxy.asmx, web.config, bin/) on http://127.0.0.1:PORT/ with
// HttpListener and ASP.NET's own runtime (ApplicationHost, HttpRuntime.ProcessRequest).
//   mono 006_PlatformProxiesWSProxy/bin/AspNetHost.exe PORT
// The build puts this program into the site's bin/; the site is the folder above it.
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace AspNetHost
{
    /// <summary> Runs in the site's application domain and hands each request to ASP.NET </summary>
    public class Host : MarshalByRefObject
    {
        public static void Main(string[] args)
        {
            string strSite = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            Host objHost = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", strSite);
            objHost.Serve(int.Parse(args[0]));
        }

        public void Serve(int intPort)
        {
            HttpListener objListener = new HttpListener();
            objListener.Prefixes.Add("http://127.0.0.1:" + intPort + "/");
            objListener.Start();
            Console.WriteLine("Serving " + HttpRuntime.AppDomainAppPath + " on http://127.0.0.1:" + intPort + "/");
            while (true)
                HttpRuntime.ProcessRequest(new ListenerWorkerRequest(objListener.GetContext()));
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary> One request of the listener as ASP.NET reads and answers it </summary>
    public class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private readonly HttpListenerContext m_objContext;

        public ListenerWorkerRequest(HttpListenerContext context)
            : base(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            m_objContext = context;
        }

        public override string GetHttpVerbName()
        {
            return m_objContext.Request.HttpMethod;
        }

        public override string GetKnownRequestHeader(int index)
        {
            return m_objContext.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return m_objContext.Request.Headers[name];
        }

        public override int ReadEntityBody(byte[] buffer, int size)
        {
            return m_objContext.Request.InputStream.Read(buffer, 0, size);
        }

        public override string GetRemoteAddress()
        {
            return m_objContext.Request.RemoteEndPoint.Address.ToString();
        }

        public override int GetLocalPort()
        {
            return m_objContext.Request.LocalEndPoint.Port;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            m_objContext.Response.StatusCode = statusCode;
            m_objContext.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            if (index == HeaderContentLength)
                m_objContext.Response.ContentLength64 = long.Parse(value);
            else
                m_objContext.Response.AddHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            m_objContext.Response.AddHeader(name, value);
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            m_objContext.Response.OutputStream.Write(data, 0, length);
        }

        public override void EndOfRequest()
        {
            m_objContext.Response.Close();
        }
    }
}
