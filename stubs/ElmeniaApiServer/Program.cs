// Stand-in for the Elmenia API server, the hosted PBX's XML API, which can't be had here.
// It drives no telephony: it answers the library's XML posts from one tenant kept in a data file.
// Usage: ElmeniaApiServer PORT DATAFILE (listens on http://127.0.0.1:PORT/ only, any path).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Elmenia.Stubs
{
    public static class ElmeniaApiServer
    {
        public static void Main(string[] args)
        {
            XmlDocument data = new XmlDocument();
            data.Load(args[1]);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Listening on http://127.0.0.1:" + args[0] + "/");

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream))
                {
                    body = reader.ReadToEnd();
                }
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.RawUrl);
                Console.WriteLine(body);

                byte[] reply = Encoding.UTF8.GetBytes(Answer(data.DocumentElement, body));
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The reply to one request, from the tenant's element named by the request's ActionName
        /// </summary>
        private static string Answer(XmlElement tenant, string body)
        {
            XmlDocument request = new XmlDocument();
            try
            {
                request.LoadXml(body);
            }
            catch (XmlException ex)
            {
                return Error("Malformed request: " + ex.Message);
            }

            string action = Text(request, "XML/ActionName");
            if (action == "LogIntoTMS")
            {
                string md5 = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(tenant.GetAttribute("TmsPassword"))));
                if (Text(request, "XML/tmsUserName") != tenant.GetAttribute("TmsUsername") || Text(request, "XML/tmsPassword") != md5)
                {
                    return Error("Invalid TMS username or password");
                }
            }
            else if (Text(request, "XML/Tenant/Name") != tenant.GetAttribute("Name") || Text(request, "XML/Tenant/Auth") != tenant.GetAttribute("Auth"))
            {
                return Error("Invalid tenant name or auth code");
            }

            XmlNode answer = action == "" ? null : tenant.SelectSingleNode(action);
            if (answer == null)
            {
                return Error("Unknown action: " + action);
            }
            if (!answer.HasChildNodes)
            {
                return "<XML TotalRows=\"0\" />";
            }

            IEnumerable<XmlNode> items = answer.ChildNodes.Cast<XmlNode>();
            int pageSize, startAt;
            if (int.TryParse(Text(request, "XML/pageSize"), out pageSize) && int.TryParse(Text(request, "XML/startAt"), out startAt))
            {
                items = items.Skip(startAt).Take(pageSize);
            }
            return "<XML TotalRows=\"" + answer.ChildNodes.Count + "\">" + string.Concat(items.Select(item => item.OuterXml)) + "</XML>";
        }

        private static string Text(XmlDocument request, string path)
        {
            XmlNode node = request.SelectSingleNode(path);
            return node == null ? "" : node.InnerText.Trim();
        }

        private static string Error(string message)
        {
            return "<XML><Error>" + System.Security.SecurityElement.Escape(message) + "</Error></XML>";
        }
    }
}
