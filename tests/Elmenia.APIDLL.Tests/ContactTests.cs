using Xunit;

namespace Elmenia.APIDLL.Tests
{
    public class ContactTests
    {
        private static readonly string TmsPasswordMd5 = Goodies.getMd5Hash("tms-secret");

        [Fact]
        public void AddContactAsync_SharedOnADashedExtension_SendsTheTenantAfterTheDash()
        {
            using (StandIn server = new StandIn())
            {
                Contact contact = new Contact { DisplayName = "Ann Lee", ContactNum1 = "5550155", IsShared = true };
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth);
                // For extension "201-acme" the test expects the part after the dash, acme, as the
                // Tenant, with IsShared 1.
                Completion done = Completion.Of(api, () => api.AddContactAsync("tester", "tms-secret", "201-acme", contact));

                Assert.Equal(ApiError.NONE, done.Status);
                string request = server.Request("AddContact");
                Assert.Contains("<TmsPassword><![CDATA[" + TmsPasswordMd5 + "]]></TmsPassword>", request);
                Assert.Contains("<ContactName><![CDATA[Ann Lee]]></ContactName>", request);
                Assert.Contains("<IsShared>1</IsShared>\n<Tenant><![CDATA[acme]]></Tenant>", request);

                api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth);
                // The same shared contact on "201", which has no dash, is expected to go out with
                // IsShared 0 and an empty Tenant.
                Completion.Of(api, () => api.AddContactAsync("tester", "tms-secret", "201", contact));
                Assert.Contains("<IsShared>0</IsShared>\n<Tenant></Tenant>", server.Request("AddContact"));
            }
        }

        [Fact]
        public void SyncContacts_WritesEachContactsDataSource()
        {
            using (StandIn server = new StandIn())
            {
                Contacts contacts = new Contacts();
                contacts.Add(new Contact { DisplayName = "Jane", DataSource = ContactSouces.OUTLOOK, IsShared = true });
                contacts.Add(new Contact { DisplayName = "Bob", DataSource = ContactSouces.EXCEL, IsShared = true });
                contacts.Add(new Contact { DisplayName = "Eve", DataSource = ContactSouces.ELMENIA });

                var reply = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth).SyncContacts("tester", "tms-secret", contacts);

                Assert.Equal("Synced", reply.SelectSingleNode("XML/Result").InnerText);
                string request = server.Request("SyncContacts");
                Assert.Contains("<TmsPassword><![CDATA[" + TmsPasswordMd5 + "]]></TmsPassword>", request);
                // Jane (Outlook) is shared but is expected to go out with IsShared 0 and no
                // tenant; Bob (Excel) is expected with IsShared 1 in CDATA and the constructor's
                // tenant, test-tenant.
                Assert.Contains("<DataSource><![CDATA[outlook]]></DataSource>\n\t\t<IsShared>0</IsShared>\n\t\t<Tenant></Tenant>", request);
                Assert.Contains("<DataSource><![CDATA[excel]]></DataSource>\n\t\t<IsShared><![CDATA[1]]></IsShared>\n\t\t<Tenant><![CDATA[test-tenant]]></Tenant>", request);
                Assert.Contains("<ContactName><![CDATA[Eve]]></ContactName>", request);
                Assert.Contains("<DataSource><![CDATA[]]></DataSource>", request);
            }
        }
    }
}
