using System;
using Elmenia.Registry;
using Xunit;

namespace Elmenia.APIDLL.Tests
{
    public class PhoneSettingTests : IDisposable
    {
        public void Dispose()
        {
            // This reset to null means the null check in ReadonlySettings_PostNothing only passes
            // if that test itself built nothing.
            RegistryAccess.xmlPhoneSettings = null;
            PhoneSetting.ReadonlySettings = false;
            PhoneSetting.PhoneDND = "Off";
            PhoneSetting.TransportType = "UDP";
        }

        [Fact]
        public void ApplyPhoneSetting_PostsTheValues_AndTheStoreAnswersFromThem()
        {
            using (StandIn server = new StandIn())
            {
                RegistryAccess.SetStringRegistryValue("Phone_DND", "Off", "Phone", RegistryScope.ONLY_THIS_USER);
                RegistryAccess.SetStringRegistryValue("Phone_RecordingsFolder", "/recordings", "Phone", RegistryScope.ONLY_THIS_USER);
                // The store holds Off while the static property says On; the asserts expect On to
                // be both posted and written back to the store.
                PhoneSetting.PhoneDND = "On";
                PhoneSetting.TransportType = "TLS";

                PhoneSetting.ApplyPhoneSetting(StandIn.Tenant, StandIn.Auth, "201-test");

                string request = server.Request("SetPhoneSettings");
                Assert.Contains("<extensionNo><![CDATA[201-test]]></extensionNo>", request);
                Assert.Contains("<Phone_DND><![CDATA[On]]></Phone_DND>", request);
                Assert.Contains("<TransportType><![CDATA[TLS]]></TransportType>", request);
                Assert.Equal("On", RegistryAccess.GetStringRegistryValue("Phone_DND", "Phone", RegistryScope.ONLY_THIS_USER));
                // A stored value that PhoneSetting was not given is expected to survive the apply
                // unchanged.
                Assert.Equal("/recordings", RegistryAccess.GetStringRegistryValue("Phone_RecordingsFolder", "Phone", RegistryScope.ONLY_THIS_USER));
            }
        }

        [Fact]
        public void ReadonlySettings_PostNothing()
        {
            using (StandIn server = new StandIn())
            {
                // With ReadonlySettings on, no settings document is expected to be built and no
                // SetPhoneSettings request should reach the server.
                PhoneSetting.ReadonlySettings = true;
                PhoneSetting.ApplyPhoneSetting(StandIn.Tenant, StandIn.Auth, "201-test");

                Assert.Null(RegistryAccess.xmlPhoneSettings);
                Assert.False(server.Received("SetPhoneSettings"));
            }
        }

        [Fact]
        public void GetPhoneSettingsAsync_HandsBackTheServersSettings()
        {
            using (StandIn server = new StandIn())
            {
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth);
                Completion done = Completion.Of(api, () => api.GetPhoneSettingsAsync("tester", "tms-secret", "201-test"));

                Assert.Equal(ApiError.NONE, done.Status);
                Assert.Equal("On", done.Reply.SelectSingleNode("XML/phoneSettings/Phone_DND").InnerText);
                Assert.Contains("<extensionNo>201-test</extensionNo>", server.Request("GetPhoneSettings"));
            }
        }
    }
}
