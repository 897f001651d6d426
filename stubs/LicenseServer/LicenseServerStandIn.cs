// Stand-in for the product's licence server (the SOAP service behind
// LANBENO.LicSvr.LicensesSoapClient). The maker's real server is not
// available, so this one always refuses: GetLicense and GetLicenseEx answer
// with an empty result (the client gets ""), CheckNewVersion and
// CheckNewVersionEx answer false. It never hands out a licence string.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace LANBENO.Stubs
{
    public class LicenseServerStandIn
    {
        const string DefaultPrefix = "http://127.0.0.1:18733/";

        readonly HttpListener listener = new HttpListener();
        Thread loop;

        public LicenseServerStandIn(string prefix)
        {
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            loop = new Thread(Run) { IsBackground = true };
            loop.Start();
        }

        public void Stop()
        {
            listener.Stop();
            listener.Close();
        }

        void Run()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; } // listener stopped
                try { Answer(context); }
                catch (Exception e) { Console.Error.WriteLine(e.Message); }
            }
        }

        static void Answer(HttpListenerContext context)
        {
            using (var reader = new StreamReader(context.Request.InputStream))
                reader.ReadToEnd();

            string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
            string body;
            switch (action)
            {
                case "http://tempuri.org/GetLicense":
                    body = "<GetLicenseResponse xmlns=\"http://tempuri.org/\"><GetLicenseResult /></GetLicenseResponse>";
                    break;
                case "http://tempuri.org/GetLicenseEx":
                    body = "<GetLicenseExResponse xmlns=\"http://tempuri.org/\"><GetLicenseExResult /></GetLicenseExResponse>";
                    break;
                case "http://tempuri.org/CheckNewVersion":
                    body = "<CheckNewVersionResponse xmlns=\"http://tempuri.org/\"><CheckNewVersionResult>false</CheckNewVersionResult></CheckNewVersionResponse>";
                    break;
                case "http://tempuri.org/CheckNewVersionEx":
                    body = "<CheckNewVersionExResponse xmlns=\"http://tempuri.org/\"><CheckNewVersionExResult>false</CheckNewVersionExResult></CheckNewVersionExResponse>";
                    break;
                default:
                    context.Response.StatusCode = 500;
                    body = "<s:Fault><faultcode>s:Client</faultcode><faultstring>Unknown SOAP action</faultstring></s:Fault>";
                    break;
            }

            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
                + body + "</s:Body></s:Envelope>";
            byte[] bytes = new UTF8Encoding(false).GetBytes(envelope);
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : DefaultPrefix;
            new LicenseServerStandIn(prefix).Start();
            Console.WriteLine("Licence server stand-in (always refuses) listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
