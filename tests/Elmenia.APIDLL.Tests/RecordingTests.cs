/*
 * Tests saving a downloaded call recording from its XML reply: the file name and content, a name
 * chosen by the caller, the raw bytes, and the exceptions for an error reply or a name that leaves
 * the target folder. Each test gets its own temporary folder, which Dispose deletes along with its
 * contents.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Xunit;

namespace Elmenia.APIDLL.Tests
{
    public class RecordingTests : IDisposable
    {
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void DownloadedRecording_IsSavedInTheNamedFolder()
        {
            using (new StandIn())
            {
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth);
                XmlDocument reply = api.DownloadCallRecording(1);
                byte[] audio = Encoding.ASCII.GetBytes("GSM audio");

                string name = api.SaveCallRecordingToDiskFromXML(reply, folder);
                Assert.Equal("2026-12-01 10-15-00.gsm", name);
                Assert.Equal(audio, File.ReadAllBytes(Path.Combine(folder, name)));

                // The folder is given here with a trailing separator, so both forms of the folder
                // path are expected to work.
                api.SaveCallRecordingToDiskFromXML(reply, folder + Path.DirectorySeparatorChar, "mine.gsm");
                Assert.Equal(audio, File.ReadAllBytes(Path.Combine(folder, "mine.gsm")));

                Assert.Equal(audio, api.GetCallRecordingBytesFromXML(reply));
            }
        }

        [Fact]
        public void ErrorReply_OrANameLeavingTheFolder_Throws()
        {
            using (new StandIn())
            {
                ElmeniaAPIDLL api = new ElmeniaAPIDLL(StandIn.Tenant, StandIn.Auth);
                XmlDocument error = new ElmeniaAPIDLL(StandIn.Tenant, "wrong-auth").DownloadCallRecording(1);
                XmlDocument outside = api.GetCallRecording("outside.gsm");

                Assert.Throws<Exception>(() => api.SaveCallRecordingToDiskFromXML(error, folder));
                Assert.Throws<Exception>(() => api.SaveCallRecordingToDiskFromXML(error, folder, "mine.gsm"));
                Assert.Throws<Exception>(() => api.GetCallRecordingBytesFromXML(error));
                // The reply for outside.gsm is expected to be refused as leaving the folder; the
                // next two asserts check that nothing was written inside the folder or beside it.
                Assert.Throws<Exception>(() => api.SaveCallRecordingToDiskFromXML(outside, folder));
                Assert.Empty(Directory.GetFiles(folder));
                Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(folder), "outside.gsm")));
            }
        }
    }
}
