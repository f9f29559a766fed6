using System;
using System.Xml; 
using Elmenia.Registry; 
using Elmenia.Security; 
namespace Elmenia.APIDLL
{
    public partial class ElmeniaAPIDLL 
    {
        #region

        /// <summary> 
        /// Sets the penalty value of an agent inside a queue  
        /// </summary> 
        /// <param name="queueName">The name of the queue.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="penalty">The penalty.</param>
        public void QueueMemberSetPenaltyAsync(string queueName, string extension, int penalty)
        {
            // As in every request here, a missing tenant name or auth code makes the method return
            // without building or starting anything.
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // The verbatim string keeps its line breaks and tabs in the request. queueName and
            // extension pass through XmlText, and the penalty is sent as the integer's text.
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>SetMemberPenalty</ActionName>
<queueName>" + XmlText(queueName) + @"</queueName>
<extension>" + XmlText(extension) + @"</extension>
<penalty>" + penalty.ToString() + @"</penalty>
</XML>";

            // xmlBgWorker must be idle. RunWorkerAsync throws InvalidOperationException while the
            // worker is busy, and strXML has already been replaced at that point.
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Transfers the channel.
        /// </summary>
        /// <param name="extension">The extension.</param>
        /// <param name="channelID">The channel ID.</param>
        public void TransferChannelAsync(string extension, string channelID)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // Both extension and channelID pass through XmlText before going in.
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>TransferChannel</ActionName>
<extension>" + XmlText(extension) + @"</extension>
<channelID>" + XmlText(channelID) + @"</channelID>
</XML>";

            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>  
        /// Listens in on the call of an extension.  
        /// </summary> 
        /// <param name="extension">The extension to be listened to.</param>
        /// <param name="SpyExtension">The extension that listens in.</param>
        public void SpyOnExtensionAsync(string extension, string SpyExtension)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // In this request and the two below, extension is the call being joined and
            // SpyExtension is the one joining it. Only the ActionName differs between the three.
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>SpyOnExtension</ActionName>
<extension>" + XmlText(extension) + @"</extension>
<SpyExtension>" + XmlText(SpyExtension) + @"</SpyExtension>
</XML>";

            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>  
        /// Coaches the call of an extension.  
        /// </summary> 
        /// <param name="extension">The extension to be coached.</param>
        /// <param name="SpyExtension">The extension that coaches.</param>
        public void TrainExtensionAsync(string extension, string SpyExtension)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // Same shape as SpyOnExtensionAsync; only the ActionName is TrainExtension.
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>TrainExtension</ActionName>
<extension>" + XmlText(extension) + @"</extension>
<SpyExtension>" + XmlText(SpyExtension) + @"</SpyExtension>
</XML>";

            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>  
        /// Barges into the call of an extension.  
        /// </summary> 
        /// <param name="extension">The extension to be barged into.</param>
        /// <param name="SpyExtension">The extension that barges in.</param>
        public void BargeIntoExtensionAsync(string extension, string SpyExtension)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // Same shape as SpyOnExtensionAsync; only the ActionName is BargeIntoExtension.
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>BargeIntoExtension</ActionName>
<extension>" + XmlText(extension) + @"</extension>
<SpyExtension>" + XmlText(SpyExtension) + @"</SpyExtension>
</XML>";

            xmlBgWorker.RunWorkerAsync();
        }




        /// <summary>
        /// Gets the call recordings.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        public void GetCallRecordingsAsync(int PageSize, int StartAt)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // Each GetCallRecordings overload adds one element to the one before it: direction,
            // then StartDate, then EndDate, then SearchFilter. When an element is not passed, it
            // is left out entirely rather than sent with a default.
            strXML = @"<XML>
<Tenant>
<Name>" + tenantName + @"</Name>
<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetCallRecordings</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the call recordings.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="Direction">The direction.</param>
        public void GetCallRecordingsAsync(int PageSize, int StartAt, ApiDataDirection Direction)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // Direction.ToString() sends the enum member name, DESC or ASC.
            strXML = @"<XML>
<Tenant>
<Name>" + tenantName + @"</Name>
<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetCallRecordings</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<direction>" + Direction.ToString() + @"</direction>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the call recordings.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="Direction">The direction.</param>
        /// <param name="StartDate">The start date.</param>
        public void GetCallRecordingsAsync(int PageSize, int StartAt, ApiDataDirection Direction, DateTime StartDate)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // The recording requests spell StartDate and EndDate with capitals, while the history
            // and CDR requests use startDate and endDate. XML names are case-sensitive, so keep
            // each spelling as it is.
            strXML = @"<XML>
<Tenant>
<Name>" + tenantName + @"</Name>
<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetCallRecordings</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<direction>" + Direction.ToString() + @"</direction>
<StartDate>" + StartDate.ToString("yyyy-MM-dd") + @"</StartDate>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the call recordings.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="Direction">The direction.</param>
        /// <param name="StartDate">The start date.</param>
        /// <param name="EndDate">The end date.</param>
        public void GetCallRecordingsAsync(int PageSize, int StartAt, ApiDataDirection Direction, DateTime StartDate, DateTime EndDate)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // Only the date part of StartDate and EndDate is sent; the time of day is dropped.
            strXML = @"<XML>
<Tenant>
<Name>" + tenantName + @"</Name>
<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetCallRecordings</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<direction>" + Direction.ToString() + @"</direction>
<StartDate>" + StartDate.ToString("yyyy-MM-dd") + @"</StartDate>
<EndDate>" + EndDate.ToString("yyyy-MM-dd") + @"</EndDate>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the call recordings.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="Direction">The direction.</param>
        /// <param name="StartDate">The start date.</param>
        /// <param name="EndDate">The end date.</param>
        /// <param name="Query">The search filter.</param>
        public void GetCallRecordingsAsync(int PageSize, int StartAt, ApiDataDirection Direction, DateTime StartDate, DateTime EndDate, string Query)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // Query passes through XmlCData and is placed inside a CDATA section.
            strXML = @"<XML>
<Tenant>
<Name>" + tenantName + @"</Name>
<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetCallRecordings</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<direction>" + Direction.ToString() + @"</direction>
<StartDate>" + StartDate.ToString("yyyy-MM-dd") + @"</StartDate>
<EndDate>" + EndDate.ToString("yyyy-MM-dd") + @"</EndDate>
<SearchFilter><![CDATA[" + XmlCData(Query) + @"]]></SearchFilter>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the call recording details.
        /// </summary>
        /// <param name="CallID">The call ID.</param>
        public void GetCallRecordingDetailsAsync(int CallID)
        {

            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // The action is GetMyCallRecordingDetails, a different request from GetCallRecording.
            strXML = @"<XML>
<Tenant>
<Name>" + tenantName + @"</Name>
<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetMyCallRecordingDetails</ActionName>
<CallID>" + CallID.ToString() + @"</CallID>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Updates the call recording.
        /// </summary>
        /// <param name="CallID">The call ID.</param>
        /// <param name="Comment">The comment.</param>
        /// <param name="Flagged">The flagged state.</param>
        public XmlDocument UpdateCallRecordingAsync(int CallID, string Comment, int Flagged)
        {
            // Unlike the other methods here, this one posts through XmlPost on the calling thread
            // and returns the response directly. It does not use xmlBgWorker.
            XmlDocument XmlDoc = null;
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                strXML = @"<XML>
<Tenant>
<Name>" + tenantName + @"</Name>
<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>UpdateMyCallRecording</ActionName>
<CallID>" + CallID.ToString() + @"</CallID>
<Comments>" + XmlText(Comment) + @"</Comments>
<Flagged>" + Flagged.ToString() + @"</Flagged>
</XML>";
                // strXML is still overwritten here, the same shared field the worker-based
                // requests build into.
                XmlDoc = XmlPost(strXML);
            }
            else
            {
                // Missing credentials throw here instead of returning silently, so callers need a
                // try/catch that the other methods do not.
                throw new Exception("tenantName or authCode is null or Empty");
            }

            return XmlDoc;
        }
        /// <summary>
        /// Downloads the call recording.
        /// </summary>
        /// <param name="uID">The u ID.</param>
        public void DownloadCallRecordingAsync(int uID)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // The int overload sends uID under DownloadCallRecording. The string overload below
            // uses DownloadCallRecordingByUniqueId with a uniqueId element.
            strXML = @"<XML>
<Tenant>
<Name>" + tenantName + @"</Name>
<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>DownloadCallRecording</ActionName>
<uID>" + uID.ToString() + @"</uID>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Downloads the call recording by unique ID.
        /// </summary>
        /// <param name="uniqueId">The unique ID.</param>
        public void DownloadCallRecordingAsync( string uniqueId)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            strXML = @"<XML>
<Tenant>
<Name>" + tenantName + @"</Name>
<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>DownloadCallRecordingByUniqueId</ActionName>
<uniqueId>" + XmlText(uniqueId) + @"</uniqueId>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Downloads the call recording by CDR ID.
        /// </summary>
        /// <param name="cdrID">The CDR ID.</param>
        public void DownloadCallRecordingByCdrIdAsync(int cdrID)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // A third variant: the recording is picked by CDR ID under its own action name.
            strXML = @"<XML>
<Tenant>
<Name>" + tenantName + @"</Name>
<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>DownloadCallRecordingByCdrID</ActionName>
<cdrID>" + cdrID.ToString() + @"</cdrID>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the call recording.
        /// </summary>
        /// <param name="uID">The u ID.</param>
        public void GetCallRecordingAsync(int uID)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // As with the download requests, the int and string overloads use different action and
            // element names.
            strXML = @"<XML>
<Tenant>
<Name>" + tenantName + @"</Name>
<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetCallRecording</ActionName>
<uID>" + uID.ToString() + @"</uID>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        
        /// <summary>
        /// Gets the call recording.
        /// </summary>
        /// <param name="uniqueId">The unique ID.</param>
        public void GetCallRecordingAsync(string uniqueId)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            strXML = @"<XML>
<Tenant>
<Name>" + tenantName + @"</Name>
<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetCallRecordingByUniqueId</ActionName>
<uniqueId>" + XmlText(uniqueId) + @"</uniqueId>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }


        /// <summary>
        /// Gets the outbound calling history.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        public void GetOutboundCallingHistoryAsync(int PageSize, int StartAt)
        {

            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // Tenant and Name share a line here. Whitespace between elements does not change how
            // the XML parses.
            strXML = @"<XML>
<Tenant>	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetOutboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the outbound calling history.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="OnlyAnswered">if set to <c>true</c> [only answered].</param>
        public void GetOutboundCallingHistoryAsync(int PageSize, int StartAt, bool OnlyAnswered)
        {

            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // OnlyAnswered is sent as yes or no.
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetOutboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<OnlyAnswered>" + (OnlyAnswered == true ? "yes" : "no") + @"</OnlyAnswered>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the outbound calling history.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="OnlyAnswered">if set to <c>true</c> [only answered].</param>
        /// <param name="startDate">The start date.</param>
        public void GetOutboundCallingHistoryAsync(int PageSize, int StartAt, bool OnlyAnswered, DateTime startDate)
        {

            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // Only the date part of startDate is sent; the time of day is dropped.
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetOutboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<OnlyAnswered>" + (OnlyAnswered == true ? "yes" : "no") + @"</OnlyAnswered>
<startDate>" + startDate.ToString("yyyy-MM-dd") + @"</startDate>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the outbound calling history.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="OnlyAnswered">if set to <c>true</c> [only answered].</param>
        /// <param name="StartDate">The start date.</param>
        /// <param name="EndDate">The end date.</param>
        public void GetOutboundCallingHistoryAsync(int PageSize, int StartAt, bool OnlyAnswered, DateTime StartDate, DateTime EndDate)
        {

            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetOutboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<OnlyAnswered>" + (OnlyAnswered == true ? "yes" : "no") + @"</OnlyAnswered>
<startDate>" + StartDate.ToString("yyyy-MM-dd") + @"</startDate>
<endDate>" + EndDate.ToString("yyyy-MM-dd") + @"</endDate>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the outbound calling history.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="OnlyAnswered">if set to <c>true</c> [only answered].</param>
        /// <param name="StartDate">The start date.</param>
        /// <param name="EndDate">The end date.</param>
        /// <param name="filter">The filter.</param>
        public void GetOutboundCallingHistoryAsync(int PageSize, int StartAt, bool OnlyAnswered, DateTime StartDate, DateTime EndDate, string filter)
        {

            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // filter passes through XmlCData into a CDATA section, and the closing tags follow on
            // the same line.
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetOutboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<OnlyAnswered>" + (OnlyAnswered == true ? "yes" : "no") + @"</OnlyAnswered>
<startDate>" + StartDate.ToString("yyyy-MM-dd") + @"</startDate>
<endDate>" + EndDate.ToString("yyyy-MM-dd") + @"</endDate>
<filter><![CDATA[" + XmlCData(filter) + "]]></filter></XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the inbound calling history.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        public void GetInboundCallingHistoryAsync(int PageSize, int StartAt)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // The inbound overloads mirror the outbound ones element for element, under ActionName
            // GetInboundCallingHistory.
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetInboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the inbound calling history.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="OnlyAnswered">if set to <c>true</c> [only answered].</param>
        public void GetInboundCallingHistoryAsync(int PageSize, int StartAt, bool OnlyAnswered)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetInboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<OnlyAnswered>" + (OnlyAnswered == true ? "yes" : "no") + @"</OnlyAnswered>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the inbound calling history.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="OnlyAnswered">if set to <c>true</c> [only answered].</param>
        /// <param name="StartDate">The start date.</param>
        public void GetInboundCallingHistoryAsync(int PageSize, int StartAt, bool OnlyAnswered, DateTime StartDate)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetInboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<OnlyAnswered>" + (OnlyAnswered ? "yes" : "no") + @"</OnlyAnswered>
<startDate>" + StartDate.ToString("yyyy-MM-dd") + @"</startDate>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the inbound calling history.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="OnlyAnswered">if set to <c>true</c> [only answered].</param>
        /// <param name="StartDate">The start date.</param>
        /// <param name="EndDate">The end date.</param>
        public void GetInboundCallingHistoryAsync(int PageSize, int StartAt, bool OnlyAnswered, DateTime StartDate, DateTime EndDate)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // Both dates are sent as yyyy-MM-dd, so time of day is dropped.
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetInboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<OnlyAnswered>" + (OnlyAnswered ? "yes" : "no") + @"</OnlyAnswered>
<startDate>" + StartDate.ToString("yyyy-MM-dd") + @"</startDate>
<endDate>" + EndDate.ToString("yyyy-MM-dd") + @"</endDate>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the inbound calling history.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="OnlyAnswered">if set to <c>true</c> [only answered].</param>
        /// <param name="StartDate">The start date.</param>
        /// <param name="EndDate">The end date.</param>
        /// <param name="filter">The filter.</param>
        public void GetInboundCallingHistoryAsync(int PageSize, int StartAt, bool OnlyAnswered, DateTime StartDate, DateTime EndDate, string filter)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetInboundCallingHistory</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<OnlyAnswered>" + (OnlyAnswered ? "yes" : "no") + @"</OnlyAnswered>
<startDate>" + StartDate.ToString("yyyy-MM-dd") + @"</startDate>
<endDate>" + EndDate.ToString("yyyy-MM-dd") + @"</endDate>
<filter><![CDATA[" + XmlCData(filter) + @"]]></filter>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the call detail records.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="extension">The extension.</param>
        public void GetCallDetailRecordsAsync(int PageSize, int StartAt, string extension)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // extension passes through XmlText. The longer overloads with filter and crmFilter are
            // in the account and contacts file.
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetCallDetailRecords</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<extension>" + XmlText(extension) + @"</extension>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Gets the call detail records.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="OnlyAnswered">if set to <c>true</c> [only answered].</param>
        public void GetCallDetailRecordsAsync(int PageSize, int StartAt, string extension, bool OnlyAnswered)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // Each CDR overload adds one element to the one before it: OnlyAnswered, then
            // startDate, then endDate.
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetCallDetailRecords</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<extension>" + XmlText(extension) + @"</extension>
<OnlyAnswered>" + (OnlyAnswered == true ? "yes" : "no") + @"</OnlyAnswered>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the call detail records.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="OnlyAnswered">if set to <c>true</c> [only answered].</param>
        /// <param name="startDate">The start date.</param>
        public void GetCallDetailRecordsAsync(int PageSize, int StartAt, string extension, bool OnlyAnswered, DateTime startDate)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetCallDetailRecords</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<extension>" + XmlText(extension) + @"</extension>
<OnlyAnswered>" + (OnlyAnswered == true ? "yes" : "no") + @"</OnlyAnswered>
<startDate>" + startDate.ToString("yyyy-MM-dd") + @"</startDate>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Gets the call detail records.
        /// </summary>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="StartAt">The start at.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="OnlyAnswered">if set to <c>true</c> [only answered].</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        public void GetCallDetailRecordsAsync(int PageSize, int StartAt, string extension, bool OnlyAnswered, DateTime startDate, DateTime endDate)
        {
            if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
            {
                return;
            }
            // Only the date part of startDate and endDate is sent.
            strXML = @"<XML>
<Tenant>
	<Name>" + tenantName + @"</Name>
	<Auth>" + authCode + @"</Auth>
</Tenant>
<ActionName>GetCallDetailRecords</ActionName>
<pageSize>" + PageSize.ToString() + @"</pageSize>
<startAt>" + StartAt.ToString() + @"</startAt>
<extension>" + XmlText(extension) + @"</extension>
<OnlyAnswered>" + (OnlyAnswered == true ? "yes" : "no") + @"</OnlyAnswered>
<startDate>" + startDate.ToString("yyyy-MM-dd") + @"</startDate>
<endDate>" + endDate.ToString("yyyy-MM-dd") + @"</endDate>
</XML>";
            xmlBgWorker.RunWorkerAsync();
        }
        #endregion
    }
}
