/*
 * Exercises the synchronous calls against a StandIn server opened for each test, checking both the
 * returned XmlDocument and the request text the server recorded under each call name. Bad auth and
 * an unreachable address come back as an XML/Error document, while an empty tenant name throws.
 */
using System;
using System.Xml;
using Xunit;

namespace Elmenia.APIDLL.Tests
{
    public class SyncCallTests
    {
        [Fact]
        public void CallControlAndQueueAction_ReachTheServer_AndTheReplyComesBack()
        {
            using (StandIn server = new StandIn())
            {
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth);

                // Each reply is read at XML/Result, and the request must carry every argument as
                // its own element, here extension 201 and dialNumber 5550100.
                XmlDocument reply = api.Originate("201", "5550100");
                Assert.Equal("Dialling", reply.SelectSingleNode("XML/Result").InnerText);
                string request = server.Request("Originate");
                Assert.Contains("<extension>201</extension>", request);
                Assert.Contains("<dialNumber>5550100</dialNumber>", request);

                reply = api.AddToQueue("support", "202");
                Assert.Equal("Added", reply.SelectSingleNode("XML/Result").InnerText);
                request = server.Request("AddToQueue");
                Assert.Contains("<queueName>support</queueName>", request);
                Assert.Contains("<extension>202</extension>", request);
            }
        }

        [Fact]
        public void NonAsciiValues_ReachTheServerIntact()
        {
            using (StandIn server = new StandIn())
            {
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth);

                // Free-text values such as the pause reason and the search term are expected
                // inside CDATA sections, so the accented characters must survive encoding
                // unchanged.
                api.PauseQueueMember("support", "201", "Café break");
                Assert.Contains("<reason><![CDATA[Café break]]></reason>", server.Request("PauseQueueMember"));

                Completion.Of(api, () => api.GetExtensionsAsync("Zoë"));
                Assert.Contains("<searchTerm><![CDATA[Zoë]]></searchTerm>", server.Request("GetExtensions"));
            }
        }

        [Fact]
        public void WrongAuth_GivesTheErrorDocument()
        {
            using (new StandIn())
            {
                XmlDocument reply = new ElmeniaAPIDLL(StandIn.Tenant, "wrong-auth").GetExtensions();
                Assert.Equal("Invalid tenant name or auth code", reply.SelectSingleNode("XML/Error").InnerText);
            }
        }

        [Fact]
        public void NoServerListening_GivesAnErrorDocument()
        {
            using (new SettingsSnapshot())
            {
                // FreePort gives a port nothing listens on, yet the call must still return a
                // document, with a non-empty XML/Error, instead of throwing.
                StandIn.PointAt("127.0.0.1:" + StandIn.FreePort());
                XmlDocument reply = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth).GetQueues();
                Assert.NotEmpty(reply.SelectSingleNode("XML/Error").InnerText);
            }
        }

        [Fact]
        public void EmptyTenant_Throws()
        {
            // No server is needed here: Assert.Throws expects exactly Exception, not a subclass,
            // with this message.
            Exception ex = Assert.Throws<Exception>(() => new ElmeniaAPIDLL("", StandIn.Auth).HangUpChannel("SIP/201-1"));
            Assert.Equal("tenantName or authCode is null or Empty", ex.Message);
        }
    }
}
