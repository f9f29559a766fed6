/*
 * Tests how ElmeniaAPIDLL takes its connection settings from the settings store: proxy address,
 * port, username and password, how values passed to the constructor mix with stored ones, and the
 * AllowSSLError setting for HTTPS. StoreProxy writes a full proxy entry under the APIDLL key for
 * this computer, with the password in encrypted form. Each test wraps its changes in a StandIn or
 * a SettingsSnapshot, so both settings files are put back afterwards.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Elmenia.Registry;
using Xunit;

namespace Elmenia.APIDLL.Tests
{
    public class ClientSetupTests
    {
        private static void StoreProxy(string server, int port)
        {
            RegistryAccess.SetStringRegistryValue("ProxyServer", server, "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);
            RegistryAccess.SetStringRegistryValue("ProxyPort", port.ToString(), "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);
            RegistryAccess.SetStringRegistryValue("ProxyUsername", "proxy-user", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);
            // The password is stored encrypted; the tests expect TheProxyPassword to come back as
            // the decrypted text that EncDecTests also checks.
            RegistryAccess.SetStringRegistryValue("ProxyPassword", "RVZkLpBjHDdKwM3k09pXyx==", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);
        }

        [Fact]
        public void ProxyFromTheSettingsStore_IsUsedForRequests()
        {
            using (StandIn server = new StandIn())
            {
                StoreProxy("127.0.0.1", server.Port);
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth);

                Assert.Equal("127.0.0.1", api.TheProxyAddress);
                Assert.Equal(server.Port, api.TheProxyPort);
                Assert.Equal("proxy-user", api.TheProxyUsername);
                Assert.Equal("Pr0xy-Secret", api.TheProxyPassword);

                Assert.Equal(2, api.GetExtensionsInline().Count);
                Assert.StartsWith("POST http://127.0.0.1:" + server.Port + "/files/", server.Request("GetExtensions"));
            }
        }

        [Fact]
        public void CallersProxyValues_WinOverTheStore_AndEmptyOnesComeFromIt()
        {
            using (new SettingsSnapshot())
            {
                StoreProxy("stored-proxy", 3128);

                // The address is given and wins; the username and password are empty, and the port
                // is not passed, so those three are expected to come from the store.
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth, "callers-proxy", "", "");
                Assert.Equal("callers-proxy", api.TheProxyAddress);
                Assert.Equal(3128, api.TheProxyPort);
                Assert.Equal("proxy-user", api.TheProxyUsername);
                Assert.Equal("Pr0xy-Secret", api.TheProxyPassword);

                // With all three given, the stored username and password are not used, and the
                // plain password is kept exactly as passed.
                api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth, "callers-proxy", "caller", "plain-pass");
                Assert.Equal("caller", api.TheProxyUsername);
                Assert.Equal("plain-pass", api.TheProxyPassword);
            }
        }

        [Fact]
        public void AllowSSLErrorOn_AcceptsASelfSignedCertificate()
        {
            using (new SettingsSnapshot())
            using (RSA rsa = RSA.Create(2048))
            using (X509Certificate2 certificate = new CertificateRequest("CN=elmenia-test", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1).CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1)))
            {
                // Port 0 lets the system pick a free port, which is read back from LocalEndpoint
                // below.
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                // The server answers on another thread because GetQueues below blocks until it has
                // the reply.
                Task.Run(() => AnswerOnce(listener, certificate));
                StandIn.PointAt("127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
                RegistryAccess.SetStringRegistryValue("Protocol", "https://", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);
                RegistryAccess.SetStringRegistryValue("AllowSSLError", "On", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);

                // The certificate is self-signed, so the test expects this call to succeed only
                // because AllowSSLError is On.
                XmlDocument reply = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth).GetQueues();
                listener.Stop();
                Assert.Equal("<XML><Result>OK</Result></XML>", reply.OuterXml);
            }
        }

        /// <summary>
        /// Answers one HTTPS request on the listener with a fixed reply.
        /// </summary>
        private static void AnswerOnce(TcpListener listener, X509Certificate2 certificate)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (SslStream tls = new SslStream(client.GetStream()))
            {
                tls.AuthenticateAsServer(certificate);
                StreamReader reader = new StreamReader(tls, Encoding.ASCII);
                int length = 0;
                // Reads header lines up to the blank line that ends the HTTP headers, keeping the
                // Content-Length value; Substring(15) skips "Content-Length:", and int.Parse
                // accepts the leading space.
                for (string line = reader.ReadLine(); line != ""; line = reader.ReadLine())
                {
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    {
                        length = int.Parse(line.Substring(15));
                    }
                }
                // Reads and discards the request body of the announced length before the reply is
                // written.
                reader.ReadBlock(new char[length], 0, length);
                // Content-Length 30 is the byte length of <XML><Result>OK</Result></XML>
                // (5+8+2+9+6); Connection: close tells the client that the socket ends after this
                // reply.
                byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/xml\r\nContent-Length: 30\r\nConnection: close\r\n\r\n<XML><Result>OK</Result></XML>");
                tls.Write(reply, 0, reply.Length);
            }
        }
    }
}
