/*
 * Builds XML request text for one server action per method and sends it through XmlPost, returning
 * the XmlDocument that XmlPost produces. Every method except LogIntoTMS first requires the
 * tenantName and authCode fields to be non-empty and throws System.Exception otherwise. When the
 * check passes, those two values go into a Tenant block, followed by an ActionName element and
 * then the action's parameters in a fixed order. Each request is concatenated into the shared
 * strXML field, which every call overwrites, so it holds the request built most recently.
 * Overloads of one action differ only in how many optional elements they append, and an element an
 * overload does not take is left out of the request rather than sent empty.
 */
using System;
using System.Xml;

namespace Elmenia.APIDLL 
{
    public partial class ElmeniaAPIDLL
    {
        /// <summary>
        /// Sends GetOutboundCallingHistory with the paging, answered-only, date range, extension
        /// and text filter values all at once, because no shorter overload exists for this action.
        /// PageSize and StartAt are not range-checked here, so zero or negative numbers reach the
        /// server as written. For example, PageSize 25 and StartAt 50 become
        /// &lt;pageSize&gt;25&lt;/pageSize&gt; and &lt;startAt&gt;50&lt;/startAt&gt;.
        /// </summary>
        public XmlDocument GetOutboundCallingHistory(int PageSize, int StartAt, Boolean OnlyAnswered, string extension, DateTime startDate, DateTime endDate, string filter)
        {
            // Starts as null, but every path either assigns the XmlPost result or throws, so null
            // is returned only if XmlPost itself returns null.
            XmlDocument myDoc = null;

            // Both fields must hold at least one character. A value made only of spaces still
            // passes this test and is sent as it is.
            if (string.IsNullOrEmpty(tenantName) == false && string.IsNullOrEmpty(authCode) == false)
            {
                // The order is Tenant, ActionName, then the parameters. OnlyAnswered is written as
                // the word yes or no, and both dates are cut to the day by yyyy-MM-dd, so any time
                // of day is dropped. The pattern is formatted with the current culture's calendar.
                // Extension and filter sit inside CDATA sections, so characters such as < and & in
                // them need no escaping. A null string concatenates as empty and gives an empty
                // section.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetOutboundCallingHistory</ActionName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                        "<OnlyAnswered>" + ((OnlyAnswered == true) ? "yes" : "no") + "</OnlyAnswered>\n" +
                        "<startDate>" + startDate.ToString("yyyy-MM-dd") + "</startDate>\n" +
                        "<endDate>" + endDate.ToString("yyyy-MM-dd") + "</endDate>\n" +
                        "<extension><![CDATA[" + extension + "]]></extension>\n" +
                        "<filter><![CDATA[" + filter + "]]></filter>\n" +

                 "</XML>";

                // XmlPost receives the finished text, and its XmlDocument is handed back to the
                // caller unchanged.
                myDoc = XmlPost(strXML);
            }
            else
            {
                // Thrown before any text is built, so strXML keeps whatever the previous call left
                // in it.
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// The shortest inbound history request sends only paging. It has no OnlyAnswered element
        /// at all, which makes it a different request from the next overload called with false,
        /// since that one sends &lt;OnlyAnswered&gt;no&lt;/OnlyAnswered&gt;.
        /// </summary>
        public XmlDocument GetInboundCallingHistory(int PageSize, int StartAt)
        {
            XmlDocument myDoc = null;

            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // Only pageSize and startAt follow the ActionName. Both come from int.ToString, so
                // a value such as 0 or -10 is sent without adjustment.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetInboundCallingHistory</ActionName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Adds the answered-only switch to the paging-only request and still sends no date or
        /// filter elements.
        /// </summary>
        public XmlDocument GetInboundCallingHistory(int PageSize, int StartAt, Boolean OnlyAnswered)
        {
            XmlDocument myDoc = null;

            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // OnlyAnswered true becomes yes and false becomes no. Any other spelling the
                // server might expect is never produced.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetInboundCallingHistory</ActionName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                        "<OnlyAnswered>" + ((OnlyAnswered == true) ? "yes" : "no") + "</OnlyAnswered>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Sends a start date without an end date. The endDate element is omitted rather than
        /// filled with a default.
        /// </summary>
        public XmlDocument GetInboundCallingHistory(int PageSize, int StartAt, Boolean OnlyAnswered, DateTime startDate)
        {
            XmlDocument myDoc = null;

            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // startDate keeps only its year, month and day through the yyyy-MM-dd pattern, so
                // a value at any hour of a day produces the same element.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetInboundCallingHistory</ActionName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                        "<OnlyAnswered>" + ((OnlyAnswered == true) ? "yes" : "no") + "</OnlyAnswered>\n" +
                        "<startDate>" + startDate.ToString("yyyy-MM-dd") + "</startDate>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Sends both ends of a date range. Nothing here checks that startDate falls before
        /// endDate, so a reversed range is passed through as given.
        /// </summary>
        public XmlDocument GetInboundCallingHistory(int PageSize, int StartAt, Boolean OnlyAnswered, DateTime startDate, DateTime endDate)
        {
            XmlDocument myDoc = null;
            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // Both dates use the same yyyy-MM-dd pattern, so a range whose ends fall on the
                // same day sends identical startDate and endDate text.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetInboundCallingHistory</ActionName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                        "<OnlyAnswered>" + ((OnlyAnswered == true) ? "yes" : "no") + "</OnlyAnswered>\n" +
                        "<startDate>" + startDate.ToString("yyyy-MM-dd") + "</startDate>\n" +
                        "<endDate>" + endDate.ToString("yyyy-MM-dd") + "</endDate>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// The fullest inbound history request adds a free-text filter after the date range.
        /// </summary>
        public XmlDocument GetInboundCallingHistory(int PageSize, int StartAt, Boolean OnlyAnswered, DateTime startDate, DateTime endDate, string filter)
        {
            XmlDocument myDoc = null;
            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // The filter goes inside CDATA, so markup characters in it stay literal text. A
                // null filter yields <filter><![CDATA[]]></filter>, not a missing element.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetInboundCallingHistory</ActionName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                        "<OnlyAnswered>" + ((OnlyAnswered == true) ? "yes" : "no") + "</OnlyAnswered>\n" +
                        "<startDate>" + startDate.ToString("yyyy-MM-dd") + "</startDate>\n" +
                        "<endDate>" + endDate.ToString("yyyy-MM-dd") + "</endDate>\n" +
                        "<filter><![CDATA[" + filter + "]]></filter>\n" +                        

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Starts the GetCallDetailRecords family. Every overload sends an extension, and each
        /// longer one appends one more element in the order OnlyAnswered, startDate, endDate,
        /// filter, crmFilter.
        /// </summary>
        public XmlDocument GetCallDetailRecords(int PageSize, int StartAt, string extension)
        {
            XmlDocument myDoc = null;
            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // Unlike the outbound history request, extension here is inserted as plain element
                // text without CDATA, so the string is placed into the request exactly as given.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetCallDetailRecords</ActionName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                        "<extension>" + extension + "</extension>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Adds the answered-only switch after extension.
        /// </summary>
        public XmlDocument GetCallDetailRecords(int PageSize, int StartAt, string extension, bool OnlyAnswered)
        {
            XmlDocument myDoc = null;
            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // The OnlyAnswered element follows extension. It uses the same yes/no mapping as
                // the history requests.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetCallDetailRecords</ActionName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                        "<extension>" + extension + "</extension>\n" +
                        "<OnlyAnswered>" + ((OnlyAnswered == true) ? "yes" : "no") + "</OnlyAnswered>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Adds a start date but no end date element.
        /// </summary>
        public XmlDocument GetCallDetailRecords(int PageSize, int StartAt, string extension, bool OnlyAnswered, DateTime startDate)
        {
            XmlDocument myDoc = null;
            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // startDate is reduced to yyyy-MM-dd, so its time part never reaches the request.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetCallDetailRecords</ActionName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                        "<extension>" + extension + "</extension>\n" +
                        "<OnlyAnswered>" + ((OnlyAnswered == true) ? "yes" : "no") + "</OnlyAnswered>\n" +
                        "<startDate>" + startDate.ToString("yyyy-MM-dd") + "</startDate>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Sends a full date range for call detail records without checking the order of the two
        /// dates.
        /// </summary>
        public XmlDocument GetCallDetailRecords(int PageSize, int StartAt, string extension, bool OnlyAnswered, DateTime startDate, DateTime endDate)
        {
            XmlDocument myDoc = null;

            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // Same element order as the shorter overloads, with endDate appended after
                // startDate.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetCallDetailRecords</ActionName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                        "<extension>" + extension + "</extension>\n" +
                        "<OnlyAnswered>" + ((OnlyAnswered == true) ? "yes" : "no") + "</OnlyAnswered>\n" +
                        "<startDate>" + startDate.ToString("yyyy-MM-dd") + "</startDate>\n" +
                        "<endDate>" + endDate.ToString("yyyy-MM-dd") + "</endDate>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Adds the CDATA-wrapped text filter after the date range.
        /// </summary>
        public XmlDocument GetCallDetailRecords(int PageSize, int StartAt, string extension, bool OnlyAnswered, DateTime startDate, DateTime endDate, string filter)
        {
            XmlDocument myDoc = null;

            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // A null filter concatenates as empty, so the request still carries an empty
                // filter element.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetCallDetailRecords</ActionName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                        "<extension>" + extension + "</extension>\n" +
                        "<OnlyAnswered>" + ((OnlyAnswered == true) ? "yes" : "no") + "</OnlyAnswered>\n" +
                        "<startDate>" + startDate.ToString("yyyy-MM-dd") + "</startDate>\n" +
                        "<endDate>" + endDate.ToString("yyyy-MM-dd") + "</endDate>\n" +
                        "<filter><![CDATA[" + filter + "]]></filter>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// The fullest call detail request also passes a CrmFilter choice. That choice is
        /// translated into a crmFilter element before the request is closed.
        /// </summary>
        public XmlDocument GetCallDetailRecords(int PageSize, int StartAt, string extension, Boolean OnlyAnswered, DateTime startDate, DateTime endDate, string filter, CrmFilter crmFilter)
        {
            XmlDocument myDoc = null;

            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // This concatenation ends after the filter element and leaves out </XML>, so the
                // crmFilter element can be appended first and the closing tag added last.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetCallDetailRecords</ActionName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                        "<extension>" + extension + "</extension>\n" +
                        "<OnlyAnswered>" + ((OnlyAnswered == true) ? "yes" : "no") + "</OnlyAnswered>\n" +
                        "<startDate>" + startDate.ToString("yyyy-MM-dd") + "</startDate>\n" +
                        "<endDate>" + endDate.ToString("yyyy-MM-dd") + "</endDate>\n" +
                        "<filter><![CDATA[" + filter + "]]></filter>\n";

                // CrmFilter.None is sent as lowercase none, while the other two values are sent
                // under their own names. A CrmFilter value other than these three adds no
                // crmFilter element, and the request still closes normally below.
                if (crmFilter == CrmFilter.None)
                {
                    strXML += "<crmFilter>none</crmFilter>\n";
                }
                else if (crmFilter == CrmFilter.OnlyTagged)
                {
                    strXML += "<crmFilter>OnlyTagged</crmFilter>\n";
                }
                else if (crmFilter == CrmFilter.OnlyUntagged)
                {
                    strXML += "<crmFilter>OnlyUntagged</crmFilter>\n";
                }

                // The closing tag must come after every appended element. Without it the text sent
                // to XmlPost is not a complete XML document.
                strXML += "</XML>";

                // Only this overload builds strXML in several steps. The field holds partial text
                // until this point, and XmlPost receives the completed string.
                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Sends SetCrmTag for the record identified by UniqueID. UniqueID is inserted as plain
        /// text, while the tag value goes into CDATA.
        /// </summary>
        public XmlDocument ApplyCrmTag(string CrmTag, string UniqueID)
        {
            XmlDocument myDoc = null;
            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {

                // A null CrmTag produces an empty CDATA section rather than leaving out the CrmTag
                // element.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>SetCrmTag</ActionName>\n" +
                        "<UniqueID>" + UniqueID + "</UniqueID>\n" +
                        "<CrmTag><![CDATA[" + CrmTag + "]]></CrmTag>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// The request carries the ActionName SetCrmTag, the same as ApplyCrmTag. It differs only
        /// in holding a CallNotes element in place of CrmTag.
        /// </summary>
        public XmlDocument ApplyCallNotes(string CalNotes, string UniqueID)
        {
            XmlDocument myDoc = null;
            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {

                // The notes go into CDATA, so multi-line text or markup characters in CalNotes are
                // kept as literal content.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>SetCrmTag</ActionName>\n" +
                        "<UniqueID>" + UniqueID + "</UniqueID>\n" +
                        "<CallNotes><![CDATA[" + CalNotes + "]]></CallNotes>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Requests GetCdrDetails by numeric record ID. For example, CdrID 1234 becomes
        /// &lt;CdrID&gt;1234&lt;/CdrID&gt;, and zero or negative IDs are not rejected here.
        /// </summary>
        public XmlDocument GetCdrDetails(int CdrID)
        {
            XmlDocument myDoc = null;
            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {

                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetCdrDetails</ActionName>\n" +
                        "<CdrID>" + CdrID.ToString() + "</CdrID>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Requests GetCdrChain for a UniqueID string. The string is placed into the element
        /// without CDATA, and a null UniqueID gives an empty element.
        /// </summary>
        public XmlDocument GetCdrChain(string UniqueID)
        {
            XmlDocument myDoc = null;
            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetCdrChain</ActionName>\n" +
                        "<UniqueID>" + UniqueID + "</UniqueID>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Sends GetCallingCredit with no parameters beyond the Tenant block, so the tenant fields
        /// alone select what is returned.
        /// </summary>
        public XmlDocument GetCallingCredit()
        {
            XmlDocument myDoc = null;

            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetCallingCredit</ActionName>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// The ActionName sent is GetMyQueues, which differs from this method's own name. No
        /// parameters follow the Tenant block.
        /// </summary>
        public XmlDocument GetQueues()
        {
            XmlDocument myDoc = null;

            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                strXML = "<XML>\n" +

                        "<Tenant>\t" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetMyQueues</ActionName>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Requests GetProfilePicture for UserName. The name is inserted without CDATA, and a null
        /// name yields an empty UserName element.
        /// </summary>
        public XmlDocument GetProfilePicture(String UserName)
        {
            XmlDocument myDoc = null;

            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                strXML = "<XML>\n" +

                        "<Tenant>\t" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetProfilePicture</ActionName>\n" +
                        "<UserName>" + UserName + "</UserName>\n" +
                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Starts the GetQueueLogData family. queueName always comes first, followed by paging, and
        /// the longer overloads append startDate and then endDate.
        /// </summary>
        public XmlDocument GetQueueLogData(string queueName, int PageSize, int StartAt)
        {
            XmlDocument myDoc = null;
            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // queueName is written as plain element text. pageSize and startAt follow in that
                // order.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetQueueLogData</ActionName>\n" +
                        "<queueName>" + queueName + "</queueName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Adds a start date to the queue log request but sends no end date element.
        /// </summary>
        public XmlDocument GetQueueLogData(string queueName, int PageSize, int StartAt, DateTime startDate)
        {
            XmlDocument myDoc = null;
            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // startDate is formatted as yyyy-MM-dd after the paging elements, so the time of
                // day is dropped.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetQueueLogData</ActionName>\n" +
                        "<queueName>" + queueName + "</queueName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                        "<startDate>" + startDate.ToString("yyyy-MM-dd") + "</startDate>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Sends a full date range for the queue log. The two dates are not compared here.
        /// </summary>
        public XmlDocument GetQueueLogData(string queueName, int PageSize, int StartAt, DateTime startDate, DateTime endDate)
        {
            XmlDocument myDoc = null;
            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // endDate is appended after startDate, using the same day-only format.
                strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetQueueLogData</ActionName>\n" +
                        "<queueName>" + queueName + "</queueName>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                        "<startDate>" + startDate.ToString("yyyy-MM-dd") + "</startDate>\n" +
                        "<endDate>" + endDate.ToString("yyyy-MM-dd") + "</endDate>\n" +

                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// The only method here that skips the tenantName and authCode check, so it can run before
        /// those fields are set. Its Tenant block is sent with empty Name and Auth elements.
        /// </summary>
        public XmlDocument LogIntoTMS(string TmsUsername, string TmsPassword)
        {
            // The username is inserted as plain text. The password is never placed in the request
            // directly; the request carries whatever Goodies.getMd5Hash returns for it.
            strXML = "<XML>\n" +

                        "<Tenant>\n" +
                        "	<Name></Name>\n" +
						"	<Auth></Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>LogIntoTMS</ActionName>\n" +
                        "<tmsUserName>" + TmsUsername + "</tmsUserName>\n" +
                        "<tmsPassword>" + Goodies.getMd5Hash(TmsPassword) + "</tmsPassword>\n" +

                 "</XML>";

            // Returns the XmlPost result directly, with no local variable, because there is no
            // branch that throws.
            return XmlPost(strXML);
        }

        /// <summary>
        /// Fetches GetUserContacts for one TMS user. This needs both the tenant fields and the TMS
        /// username and password, and the password passes through Goodies.getMd5Hash on every call.
        /// </summary>
        public XmlDocument GetContacts(string TmsUsername, string TmsPassword, int PageSize, int StartAt)
        {
            XmlDocument myDoc = null;

            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // The username and the hashed password each sit in CDATA, so characters such as <
                // or & in the username stay literal. The paging elements follow them.
                strXML = "<XML>\n" +

                        "<Tenant>\t" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetUserContacts</ActionName>\n" +
                        "<TmsUsername><![CDATA[" + TmsUsername + "]]></TmsUsername>\n" +
                        "<TmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></TmsPassword>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }

        /// <summary>
        /// Adds a search term to the contact request. The element is named searchTerm even though
        /// the parameter is SearchFilter.
        /// </summary>
        public XmlDocument GetContacts(string TmsUsername, string TmsPassword, int PageSize, int StartAt, string SearchFilter)
        {
            XmlDocument myDoc = null;

            if (String.IsNullOrEmpty(tenantName) == false && String.IsNullOrEmpty(authCode) == false)
            {
                // SearchFilter goes into CDATA after the paging elements. A null filter produces
                // an empty searchTerm section rather than omitting the element.
                strXML = "<XML>\n" +

                        "<Tenant>\t" +
                        "	<Name>" + tenantName + "</Name>\n" +
                        "	<Auth>" + authCode + "</Auth>\n" +
                        "</Tenant>\n" +

                        "<ActionName>GetUserContacts</ActionName>\n" +
                        "<TmsUsername><![CDATA[" + TmsUsername + "]]></TmsUsername>\n" +
                        "<TmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></TmsPassword>\n" +
                        "<pageSize>" + PageSize.ToString() + "</pageSize>\n" +
                        "<startAt>" + StartAt.ToString() + "</startAt>\n" +
                        "<searchTerm><![CDATA[" + SearchFilter + "]]></searchTerm>\n" +
                 "</XML>";

                myDoc = XmlPost(strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return myDoc;
        }
    }
}
