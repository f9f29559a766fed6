/*
 * Checks TMS login with the parameterless constructor, which needs no tenant or auth code up
 * front: a good password returns the tenant name and auth code, and a wrong one returns an
 * XML/Error document.
 */
using System.Xml;
using Xunit;

namespace Elmenia.APIDLL.Tests
{
    public class TmsLoginTests
    {
        [Fact]
        public void LogIntoTMS_SendsTheMd5OfThePassword()
        {
            using (StandIn server = new StandIn())
            {
                ElmeniaAPIDLL api = new ElmeniaAPIDLL();

                XmlDocument reply = api.LogIntoTMS("tester", "tms-secret");
                Assert.Equal("test-tenant", reply.SelectSingleNode("XML/Tenant/Name").InnerText);
                // The expected value is built with the same Goodies.getMd5Hash helper, so the
                // request must carry the password as that hash.
                Assert.Contains("<tmsPassword>" + Goodies.getMd5Hash("tms-secret") + "</tmsPassword>", server.Request("LogIntoTMS"));

                reply = api.LogIntoTMS("tester", "wrong-secret");
                Assert.Equal("Invalid TMS username or password", reply.SelectSingleNode("XML/Error").InnerText);

                Completion done = Completion.Of(api, () => api.LogIntoTMSAsync("tester", "tms-secret", "7.1"));
                Assert.Equal(ApiError.NONE, done.Status);
                Assert.Equal("test-auth", done.Reply.SelectSingleNode("XML/Tenant/Auth").InnerText);
            }
        }
    }
}
