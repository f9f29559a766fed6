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
            RegistryAccess.SetStringRegistryValue("ProxyPassword", "RVVnSrVoVEvZqG9q63kBnw==", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);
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

                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth, "callers-proxy", "", "");
                Assert.Equal("callers-proxy", api.TheProxyAddress);
                Assert.Equal(3128, api.TheProxyPort);
                Assert.Equal("proxy-user", api.TheProxyUsername);
                Assert.Equal("Pr0xy-Secret", api.TheProxyPassword);

                api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth, "callers-proxy", "caller", "plain-pass");
                Assert.Equal("caller", api.TheProxyUsername);
                Assert.Equal("plain-pass", api.TheProxyPassword);
            }
        }
    }
}
