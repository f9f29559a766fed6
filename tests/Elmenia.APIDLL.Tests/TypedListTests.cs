/*
 * Checks that the Inline methods turn the StandIn server's XML replies into typed collections,
 * read through Count and a zero-based Item index. Besides copied fields, some items carry
 * formatted values derived from raw ones, such as durations and file sizes, and contacts derive
 * their data source and sharing flag. The recordings test also checks the paging arguments written
 * into the request.
 */
using Xunit;

namespace Elmenia.APIDLL.Tests
{
    public class TypedListTests
    {
        [Fact]
        public void ExtensionsAndCalls_HoldTheServersItems()
        {
            using (new StandIn())
            {
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth);

                Extensions extensions = api.GetExtensionsInline();
                Assert.Equal(2, extensions.Count);
                Assert.Equal("202-test", extensions.Item(1).SipUsername);
                Assert.Equal("10.1.1.2", extensions.Item(1).IpAddress);
                Assert.Equal("Sales", extensions.Item(1).GroupName);

                CurrentCallActivities activities = api.GetCallActivityInline();
                Assert.Equal(2, activities.Count);
                Assert.Equal("outbound", activities.Item(0).Type);
                Assert.Equal("yes", activities.Item(0).Bridged);
                // Bridge is a nested object, and its ChannelID is checked for the first call, the
                // one marked as bridged.
                Assert.Equal("SIP/trunk-2", activities.Item(0).Bridge.ChannelID);
                Assert.Equal("5550199", activities.Item(1).CallFrom);
                Assert.Equal("202", activities.Item(1).DstExtension);

                CurrentCalls calls = api.GetCurrentCallsInline();
                Assert.Equal(2, calls.Count);
                // Duration is the formatted form of DurationSeconds: 75 seconds is 1 minute and 15
                // seconds.
                Assert.Equal("1 min 15 sec", calls.Item(0).Duration);
                Assert.Equal("75", calls.Item(0).DurationSeconds);
                Assert.Equal("12 sec", calls.Item(1).Duration);
            }
        }

        [Fact]
        public void Queues_HoldTheServersItems_AndDerivedValues()
        {
            using (new StandIn())
            {
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth);

                Queues queues = api.GetQueuesInline();
                Assert.Equal(2, queues.Count);
                Assert.Equal("sales", queues.Item(1).QueueName);
                Assert.Equal("Sales line", queues.Item(1).Description);

                QueuedCalls queued = api.GetQueuedCallsInline("support");
                Assert.Equal(2, queued.Count);
                Assert.Equal("5550111", queued.Item(0).CallerID);
                Assert.Equal("1 min 35 sec", queued.Item(0).Wait);

                QueueMembers members = api.GetQueueMembersInline("support");
                Assert.Equal(2, members.Count);
                Assert.Equal("201", members.Item(0).Extension);
                // A nonzero LastCall is expected as formatted date-time text, while the second
                // member's 0 is expected back unchanged.
                Assert.Equal("2023-11-15 00:13:20", members.Item(0).LastCall);
                Assert.Equal("0", members.Item(1).LastCall);

                QueueParameters parameters = api.GetQueueParametersInline("support");
                // Holdtime follows the same rule as call durations: 65 seconds gives 1 min 5 sec.
                Assert.Equal("1 min 5 sec", parameters.Holdtime);
                Assert.Equal("65", parameters.HoldtimeSeconds);
                Assert.Equal("7", parameters.Abandoned);
            }
        }

        [Fact]
        public void CallRecordings_PageWithPageSizeAndStartAt()
        {
            using (StandIn server = new StandIn())
            {
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth);

                // With pageSize 2 and startAt 1 the first item expected is uID 2, so startAt skips
                // one recording; the request must list both elements in that order, one per line.
                CallRecordings recordings = api.GetCallRecordingsInline(2, 1);
                Assert.Equal(2, recordings.Count);
                Assert.Equal("2", recordings.Item(0).uID);
                Assert.Equal("two.gsm", recordings.Item(0).FileName);
                Assert.Equal("abc2", recordings.Item(0).MD5);
                Assert.Equal("512 Bytes", recordings.Item(0).FileSize);
                Assert.Contains("<pageSize>2</pageSize>\n<startAt>1</startAt>", server.Request("GetCallRecordings"));

                CallRecording first = api.GetCallRecordingsInline(1, 0).Item(0);
                // FileSize is formatted from FileSizeInBytes: 102400 is 100 times 1024, shown as
                // 100 Kb, while the 512-byte recording above stays in Bytes.
                Assert.Equal("100 Kb", first.FileSize);
                Assert.Equal("102400", first.FileSizeInBytes);
                Assert.Equal("1 min 3 sec", first.Duration);
            }
        }

        [Fact]
        public void Contacts_DeriveDataSourceAndSharing()
        {
            using (new StandIn())
            {
                Contacts contacts = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth).GetContactsInline("shopper-7", 10, 0);
                Assert.Equal(2, contacts.Count);
                // DataSource and IsShared are derived rather than copied: the first contact is
                // expected as OUTLOOK and unshared, the second as EXCEL, shared and tagged with
                // the tenant name.
                Assert.Equal(ContactSouces.OUTLOOK, contacts.Item(0).DataSource);
                Assert.False(contacts.Item(0).IsShared);
                Assert.Equal(ContactSouces.EXCEL, contacts.Item(1).DataSource);
                Assert.True(contacts.Item(1).IsShared);
                Assert.Equal("test-tenant", contacts.Item(1).Tenant);
            }
        }
    }
}
