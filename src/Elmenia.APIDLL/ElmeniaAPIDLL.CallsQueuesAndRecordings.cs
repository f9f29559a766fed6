/*
 * Builds tenant-authenticated XML request strings for call control, queue membership, call
 * recording and outbound calling history actions, and hands each one to XmlPost, returning the
 * XmlDocument it yields. Every public method follows the same sequence: it checks that the
 * tenantName and authCode fields are non-empty, assembles an XML envelope with a Tenant block and
 * an ActionName, stores it in the shared strXML field, and then posts it. Caller strings pass
 * through XmlText when they are element text and through XmlCData when they sit inside a CDATA
 * section. Numbers, flags and dates are formatted inline. Overloads of one action send the same
 * ActionName and add optional child elements.
 */
using Elmenia.Registry;
using Elmenia.Security;
using System;
using System.Xml;

namespace Elmenia.APIDLL
{
    public partial class ElmeniaAPIDLL
    {
        /// <summary>
        /// Escapes the XML-special characters &amp;, &lt;, &gt;, " and ' as entities, so caller
        /// text cannot open or close elements. For example, "a&lt;b&amp;c" becomes
        /// "a&amp;lt;b&amp;amp;c". A null input returns null, and concatenating null yields an
        /// empty string, so that element is then sent with no content.
        /// </summary>
        private static string XmlText(string value)
        {
            return value == null ? null : System.Security.SecurityElement.Escape(value);
        }

        /// <summary>
        /// Keeps CDATA content intact by splitting every "]]&gt;" across two CDATA sections. For
        /// example, "x]]&gt;y" becomes "x]]]]&gt;&lt;![CDATA[&gt;y". Inside the surrounding
        /// &lt;![CDATA[ ... ]]&gt; this reads as the sections "x]]" and "&gt;y", which a parser
        /// joins back to "x]]&gt;y". A null input returns null, which produces an empty CDATA
        /// section.
        /// </summary>
        private static string XmlCData(string value)
        {
            return value == null ? null : value.Replace("]]>", "]]]]><![CDATA[>");
        }

        /// <summary>
        /// Sends the HangUpChannel action for one channel identifier. The channel goes through
        /// XmlText, so markup characters in it arrive as entities rather than as elements.
        /// </summary>
        public XmlDocument HangUpChannel(string Channel)
        {
            XmlDocument x = null;

            // Credentials are checked before anything is built. If either is empty, no request is
            // built or posted, and strXML keeps whatever the previous call left in it.
            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                // The request text is written to the instance field rather than to a local, so
                // after the call strXML holds the most recent request this object built.
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>HangUpChannel</ActionName>
<Channel>" + XmlText(Channel) + @"</Channel>
</XML>";
                // The document XmlPost returns is passed back to the caller unchanged; this method
                // does not inspect it.
                x = XmlPost(this.strXML);
            }
            else
            {
                // A plain System.Exception is thrown, so callers cannot catch this credential
                // failure by a narrower exception type.
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Sends the Originate action with the extension and the number to dial as two escaped
        /// elements. Nothing checks their format, so empty strings are posted as empty elements.
        /// </summary>
        public XmlDocument Originate(string extension, string dialNumber)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>Originate</ActionName>
<extension>" + XmlText(extension) + @"</extension>
<dialNumber>" + XmlText(dialNumber) + @"</dialNumber>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Requests the GetQueuedCalls action for one queue name. The Tenant opening tag and Name
        /// share a line here, which changes only whitespace, not any element's content.
        /// </summary>
        public XmlDocument GetQueuedCalls(string queueName)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>GetQueuedCalls</ActionName>
<queueName>" + XmlText(queueName) + @"</queueName>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Sends AddToQueue with the queue name and extension. It shares its shape with
        /// RemoveFromQueue, PauseQueueMember and ResumeQueueMember, which differ only in the
        /// ActionName text.
        /// </summary>
        public XmlDocument AddToQueue(string queueName, string extension)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>AddToQueue</ActionName>
<queueName>" + XmlText(queueName) + @"</queueName>
<extension>" + XmlText(extension) + @"</extension>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Sends RemoveFromQueue for the same queue and extension pair that AddToQueue takes.
        /// </summary>
        public XmlDocument RemoveFromQueue(string queueName, string extension)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>RemoveFromQueue</ActionName>
<queueName>" + XmlText(queueName) + @"</queueName>
<extension>" + XmlText(extension) + @"</extension>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Sends PauseQueueMember without a reason element. The overload below adds the reason
        /// under the same ActionName.
        /// </summary>
        public XmlDocument PauseQueueMember(string queueName, string extension)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>PauseQueueMember</ActionName>
<queueName>" + XmlText(queueName) + @"</queueName>
<extension>" + XmlText(extension) + @"</extension>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Same as the two-argument pause, plus a reason inside CDATA, so characters such as &lt;
        /// and &amp; in the reason are sent literally. A null reason yields an empty CDATA section
        /// rather than an absent element.
        /// </summary>
        public XmlDocument PauseQueueMember(string queueName, string extension, string reason)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>PauseQueueMember</ActionName>
<queueName>" + XmlText(queueName) + @"</queueName>
<extension>" + XmlText(extension) + @"</extension>
<reason><![CDATA[" + XmlCData(reason) + @"]]></reason>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Sends ResumeQueueMember with the same queue and extension elements that the pause
        /// request uses.
        /// </summary>
        public XmlDocument ResumeQueueMember(string queueName, string extension)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>ResumeQueueMember</ActionName>
<queueName>" + XmlText(queueName) + @"</queueName>
<extension>" + XmlText(extension) + @"</extension>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// The ActionName sent is SetMemberPenalty, not the method name.
        /// </summary>
        public XmlDocument QueueMemberSetPenalty(string queueName, string extension, int penalty)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                // The int penalty is appended through its ToString, so it needs no escaping. It is
                // not range-checked, and zero or negative values are sent as written.
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>SetMemberPenalty</ActionName>
<queueName>" + XmlText(queueName) + @"</queueName>
<extension>" + XmlText(extension) + @"</extension>
<penalty>" + penalty + @"</penalty>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Sends TransferChannel with the target extension and the channel identifier, both
        /// escaped.
        /// </summary>
        public XmlDocument TransferChannel(string extension, string channelID)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>TransferChannel</ActionName>
<extension>" + XmlText(extension) + @"</extension>
<channelID>" + XmlText(channelID) + @"</channelID>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Sends SpyOnExtension with the watched extension and the SpyExtension. TrainExtension and
        /// BargeIntoExtension below build the identical body and differ only in the ActionName.
        /// </summary>
        public XmlDocument SpyOnExtension(string extension, string SpyExtension)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>SpyOnExtension</ActionName>
<extension>" + XmlText(extension) + @"</extension>
<SpyExtension>" + XmlText(SpyExtension) + @"</SpyExtension>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Posts the same two extension elements as SpyOnExtension under the ActionName
        /// TrainExtension.
        /// </summary>
        public XmlDocument TrainExtension(string extension, string SpyExtension)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>TrainExtension</ActionName>
<extension>" + XmlText(extension) + @"</extension>
<SpyExtension>" + XmlText(SpyExtension) + @"</SpyExtension>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Posts the same two extension elements as SpyOnExtension under the ActionName
        /// BargeIntoExtension.
        /// </summary>
        public XmlDocument BargeIntoExtension(string extension, string SpyExtension)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>BargeIntoExtension</ActionName>
<extension>" + XmlText(extension) + @"</extension>
<SpyExtension>" + XmlText(SpyExtension) + @"</SpyExtension>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Searches recordings page by page. pageSize and startAt are sent as decimal text with no
        /// range check, and the free-text Query travels inside CDATA so it can contain markup
        /// characters.
        /// </summary>
        public XmlDocument FindCallRecordings(int PageSize, int StartAt, string Query)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>FindCallRecordings</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<Query><![CDATA[" + XmlCData(Query) + @"]]></Query>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Adds a direction element to the search. Its text is whatever Direction's ToString
        /// produces, inserted without escaping.
        /// </summary>
        public XmlDocument FindCallRecordings(int PageSize, int StartAt, string Query, ApiDataDirection Direction)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>FindCallRecordings</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<Query><![CDATA[" + XmlCData(Query) + @"]]></Query>
<direction>" + Direction + @"</direction>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Lists recordings by page with no filter. The Tenant lines here carry no tab indentation,
        /// which differs only in whitespace.
        /// </summary>
        public XmlDocument GetCallRecordings(int PageSize, int StartAt)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
<Name>" + this.tenantName + @"</Name>
<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>GetCallRecordings</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Adds the direction element to the paged listing. It uses the same ActionName as the
        /// other GetCallRecordings overloads.
        /// </summary>
        public XmlDocument GetCallRecordings(int PageSize, int StartAt, ApiDataDirection Direction)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
<Name>" + this.tenantName + @"</Name>
<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>GetCallRecordings</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<direction>" + Direction + @"</direction>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Adds StartDate and EndDate as caller-formatted strings, which are escaped but not parsed
        /// or validated.
        /// </summary>
        public XmlDocument GetCallRecordings(int PageSize, int StartAt, string StartDate, string EndDate, ApiDataDirection Direction)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
<Name>" + this.tenantName + @"</Name>
<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>GetCallRecordings</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<StartDate>" + XmlText(StartDate.ToString()) + @"</StartDate>
<EndDate>" + XmlText(EndDate.ToString()) + @"</EndDate>
<direction>" + Direction + @"</direction>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Same as the date-range overload, plus an Extension element. A null Extension also throws
        /// at its ToString call before the request is posted.
        /// </summary>
        public XmlDocument GetCallRecordings(int PageSize, int StartAt, string StartDate, string EndDate, string Extension, ApiDataDirection Direction)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
<Name>" + this.tenantName + @"</Name>
<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>GetCallRecordings</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<StartDate>" + XmlText(StartDate.ToString()) + @"</StartDate>
<EndDate>" + XmlText(EndDate.ToString()) + @"</EndDate>
<Extension>" + XmlText(Extension.ToString()) + @"</Extension>
<direction>" + Direction + @"</direction>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Asks for one recording by its numeric uID under the ActionName DownloadCallRecording.
        /// </summary>
        public XmlDocument DownloadCallRecording(int uID)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
<Name>" + this.tenantName + @"</Name>
<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>DownloadCallRecording</ActionName>
<uID>" + uID.ToString() + @"</uID>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Identifies the recording by a string UniqueID. Its ToString call throws on null before
        /// the request is built, instead of sending an empty element.
        /// </summary>
        public XmlDocument DownloadCallRecordingByUniqueId(string UniqueID)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
<Name>" + this.tenantName + @"</Name>
<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>DownloadCallRecordingByUniqueId</ActionName>
<uniqueId>" + XmlText(UniqueID.ToString()) + @"</uniqueId>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Asks for a recording by its CDR number, sent as decimal text in the cdrID element.
        /// </summary>
        public XmlDocument DownloadCallRecordingByCdrID(int CdrID)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
<Name>" + this.tenantName + @"</Name>
<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>DownloadCallRecordingByCdrID</ActionName>
<cdrID>" + CdrID.ToString() + @"</cdrID>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Sends the GetCallRecording action with the numeric uID. The string overload below uses a
        /// different ActionName.
        /// </summary>
        public XmlDocument GetCallRecording(int uID)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
<Name>" + this.tenantName + @"</Name>
<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>GetCallRecording</ActionName>
<uID>" + uID.ToString() + @"</uID>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Despite sharing a name with the uID overload, this sends the ActionName
        /// DownloadCallRecordingByFilename, with the escaped file name in FileName.
        /// </summary>
        public XmlDocument GetCallRecording(string filename)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
<Name>" + this.tenantName + @"</Name>
<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>DownloadCallRecordingByFilename</ActionName>
<FileName>" + XmlText(filename) + @"</FileName>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Pages through outbound calling history with only pageSize and startAt. The overloads
        /// that follow add answered, date, filter and extension elements.
        /// </summary>
        public XmlDocument GetOutboundCallingHistory(int PageSize, int StartAt)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>GetOutboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Maps the flag to the words "yes" or "no" rather than to true or false. For example,
        /// OnlyAnswered = true sends &lt;OnlyAnswered&gt;yes&lt;/OnlyAnswered&gt;.
        /// </summary>
        public XmlDocument GetOutboundCallingHistory(int PageSize, int StartAt, bool OnlyAnswered)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>GetOutboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<OnlyAnswered>" + (OnlyAnswered ? "yes" : "no") + @"</OnlyAnswered>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Adds startDate formatted as "yyyy-MM-dd", so any time of day on the DateTime is dropped
        /// from the request.
        /// </summary>
        public XmlDocument GetOutboundCallingHistory(int PageSize, int StartAt, bool OnlyAnswered, System.DateTime startDate)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>GetOutboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<OnlyAnswered>" + (OnlyAnswered ? "yes" : "no") + @"</OnlyAnswered>
<startDate>" + startDate.ToString("yyyy-MM-dd") + @"</startDate>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Adds endDate in the same "yyyy-MM-dd" form. Nothing checks that startDate is not after
        /// endDate; both are sent as given.
        /// </summary>
        public XmlDocument GetOutboundCallingHistory(int PageSize, int StartAt, bool OnlyAnswered, System.DateTime startDate, System.DateTime endDate)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>GetOutboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<OnlyAnswered>" + (OnlyAnswered ? "yes" : "no") + @"</OnlyAnswered>
<startDate>" + startDate.ToString("yyyy-MM-dd") + @"</startDate>
<endDate>" + endDate.ToString("yyyy-MM-dd") + @"</endDate>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// Extends the date-range request with a free-text filter in CDATA. A null filter produces
        /// an empty CDATA section.
        /// </summary>
        public XmlDocument GetOutboundCallingHistory(int PageSize, int StartAt, bool OnlyAnswered, System.DateTime startDate, System.DateTime endDate, string filter)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>GetOutboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<OnlyAnswered>" + (OnlyAnswered ? "yes" : "no") + @"</OnlyAnswered>
<startDate>" + startDate.ToString("yyyy-MM-dd") + @"</startDate>
<endDate>" + endDate.ToString("yyyy-MM-dd") + @"</endDate>
<filter><![CDATA[" + XmlCData(filter) + @"]]></filter></XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }

        /// <summary>
        /// The parameter order differs from the filter overload: extension comes before the dates,
        /// so an argument list meant for one overload does not line up with the other.
        /// </summary>
        public XmlDocument GetOutboundCallingHistory(int PageSize, int StartAt, bool OnlyAnswered, string extension, System.DateTime startDate, System.DateTime endDate)
        {
            XmlDocument x = null;

            if (String.IsNullOrEmpty(this.tenantName) == false && String.IsNullOrEmpty(this.authCode) == false)
            {
                this.strXML = @"<XML>
<Tenant>
	<Name>" + this.tenantName + @"</Name>
	<Auth>" + this.authCode + @"</Auth>
</Tenant>
<ActionName>GetOutboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<OnlyAnswered>" + (OnlyAnswered ? "yes" : "no") + @"</OnlyAnswered>
<startDate>" + startDate.ToString("yyyy-MM-dd") + @"</startDate>
<endDate>" + endDate.ToString("yyyy-MM-dd") + @"</endDate>
<extension><![CDATA[" + XmlCData(extension.Trim()) + @"]]></extension>
</XML>";
                x = XmlPost(this.strXML);
            }
            else
            {
                throw new System.Exception("tenantName or authCode is null or Empty");
            }

            return x;
        }
    }
}
