using System;
using System.Threading;
using System.Xml;
using Xunit;

namespace Elmenia.APIDLL.Tests
{
    /// <summary>
    /// What the Complete event of an asynchronous call handed back.
    /// </summary>
    public sealed class Completion
    {
        public XmlDocument Reply;
        public object RtnObj;
        public ApiError Status;
        public string Text;
        public bool Busy;

        /// <summary>
        /// Starts an asynchronous call and waits for its Complete event.
        /// </summary>
        public static Completion Of(ElmeniaAPIDLL api, Action start)
        {
            Completion done = null;
            ManualResetEvent completed = new ManualResetEvent(false);
            // Subscribed before start so a fast completion is not missed. The handler stays on api
            // after Of returns.
            api.Complete += (sender, e, rtnXML, rtnObj, errorStatus, errorStr) =>
            {
                done = new Completion { Reply = rtnXML, RtnObj = rtnObj, Status = errorStatus, Text = errorStr, Busy = api.isBusy() };
                completed.Set();
            };
            start();
            // Fails the test after 10 seconds without Complete, instead of returning a null.
            Assert.True(completed.WaitOne(10000), "Complete was not raised");
            return done;
        }
    }
}
