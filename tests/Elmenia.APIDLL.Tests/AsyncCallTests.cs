using System.Threading;
using Xunit;

namespace Elmenia.APIDLL.Tests
{
    public class AsyncCallTests
    {
        [Fact]
        public void Complete_HandsBackTheReplyAndRtnObj_AndChangeReportsProgress()
        {
            using (StandIn server = new StandIn())
            {
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth);
                int changes = 0;
                api.Change += (sender, e, progress) => Interlocked.Increment(ref changes);
                api.RtnObj = "queue panel";
                api.Throttle = 1;
                // Throttle is set to 1 and then to 129, and the assert expects 1 to remain, so 129
                // is expected to be refused rather than stored.
                api.Throttle = 129;
                Assert.Equal(1, api.Throttle);

                Completion done = Completion.Of(api, () =>
                {
                    api.GetQueuedCallsAsync("support");
                    // This runs inside the start action, right after the call begins, so the call
                    // is expected to be still running here; done.Busy records isBusy at Complete
                    // time and is expected to be false.
                    Assert.True(api.isBusy());
                });

                Assert.Equal(ApiError.NONE, done.Status);
                Assert.Equal("", done.Text);
                Assert.Equal("queue panel", done.RtnObj);
                Assert.False(done.Busy);
                Assert.Equal(5, done.Reply.DocumentElement.ChildNodes.Count);
                Assert.Contains("<queueName>support</queueName>", server.Request("GetQueuedCalls"));
                // Change may be raised on another thread, so the count is read with Volatile.Read
                // and polled for up to five seconds.
                Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref changes) > 0, 5000), "Change was not raised");
            }
        }

        [Fact]
        public void ServerError_GivesSyntaxError()
        {
            using (new StandIn())
            {
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, "wrong-auth");
                Completion done = Completion.Of(api, () => api.GetExtensionsAsync());
                Assert.Equal(ApiError.SYNTAX_ERROR, done.Status);
                Assert.Equal("Invalid tenant name or auth code", done.Text);
                Assert.Null(done.Reply);
            }
        }

        [Fact]
        public void EmptyReply_GivesNoResults()
        {
            using (new StandIn())
            {
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth);
                Completion done = Completion.Of(api, () => api.GetConferenceRoomsAsync());
                Assert.Equal(ApiError.NO_RESULTS, done.Status);
                Assert.Equal("No results returned", done.Text);
            }
        }

        [Fact]
        public void NoServerListening_GivesApiSendError()
        {
            using (new SettingsSnapshot())
            {
                // FreePort hands back a port whose listener was already stopped, so the call is
                // expected to fail to connect and give API_SEND_ERROR; SettingsSnapshot puts back
                // the address stored here.
                StandIn.PointAt("127.0.0.1:" + StandIn.FreePort());
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth);
                Completion done = Completion.Of(api, () => api.HangUpChannelAsync("SIP/201-1"));
                Assert.Equal(ApiError.API_SEND_ERROR, done.Status);
                Assert.Null(done.Reply);
            }
        }
    }
}
