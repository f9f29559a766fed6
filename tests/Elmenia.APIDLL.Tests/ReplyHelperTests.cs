/*
 * Tests reply helpers of ElmeniaAPIDLL that need no server, on a parameterless instance and small
 * documents built by Xml. It covers status names, the TotalRows count and a parser given XML of
 * the wrong shape, each expecting a plain Exception with a fixed message.
 */
using System;
using System.Xml;
using Xunit;

namespace Elmenia.APIDLL.Tests
{
    public class ReplyHelperTests
    {
        private static XmlDocument Xml(string text)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            return doc;
        }

        [Fact]
        public void GetExtensionStatus_NamesTheCode_AndRejectsPast8()
        {
            ElmeniaAPIDLL api = new ElmeniaAPIDLL();
            Assert.Equal("Ringing", api.GetExtensionStatus(6));
            Exception ex = Assert.Throws<Exception>(() => api.GetExtensionStatus(9));
            Assert.Equal("The code must be between 0 and 8", ex.Message);
        }

        [Fact]
        public void GetTotalRecordsFromXML_ReadsTotalRows_AndThrowsWithout()
        {
            ElmeniaAPIDLL api = new ElmeniaAPIDLL();
            Assert.Equal(42, api.GetTotalRecordsFromXML(Xml("<XML TotalRows=\"42\"><a/></XML>")));
            Exception ex = Assert.Throws<Exception>(() => api.GetTotalRecordsFromXML(Xml("<XML><a/></XML>")));
            Assert.Contains("correct XML?", ex.Message);
        }

        [Fact]
        public void Parser_GivenTheWrongXml_Throws()
        {
            ElmeniaAPIDLL api = new ElmeniaAPIDLL();
            // A Queue element is handed to the call recordings parser, which the test expects to
            // reject with the general populate message.
            Exception ex = Assert.Throws<Exception>(() => api.FormatCallRecordingsFromXML(Xml("<XML><Queue comment=\"x\">support</Queue></XML>")));
            Assert.Equal("The collection failed to populate, are you sure you passed it the correct XML?", ex.Message);
        }
    }
}
