/*
 * Builds XML request strings for a remote API and hands each one to a background worker. The
 * requests cover call detail records, CRM tags, credit, queues, conference rooms, profile
 * pictures, media uploads, queue logs, login, contacts and BLF buttons. Most methods follow the
 * same path: check that tenantName and authCode are set, build a document with a Tenant header
 * (Name, Auth) and an ActionName, store it in the shared strXML field, then call
 * xmlBgWorker.RunWorkerAsync. None of the methods waits for or returns a result. Only the two
 * LogIntoTMSAsync overloads skip the credential check and send an empty Name and Auth. Free-text
 * values are wrapped in CDATA sections, while identifiers and numbers are inserted as they are.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Elmenia.Security;
using Elmenia.Registry;

namespace Elmenia.APIDLL
{
	public partial class ElmeniaAPIDLL
	{
		/// <summary>
		/// Requests one page of call detail records for an extension between two days. PageSize and
		/// StartAt are sent as plain integers, and OnlyAnswered becomes "yes" or "no". Both dates
		/// are cut down to yyyy-MM-dd, so any time of day is dropped. The filter text sits inside
		/// CDATA, and this overload sends no crmFilter element at all.
		/// </summary>
		public void GetCallDetailRecordsAsync(int PageSize, int StartAt, string extension, bool OnlyAnswered, DateTime startDate, DateTime endDate, string filter)
		{
			// If the tenant name or auth code is missing, the request is not built and the worker
			// is not started. The caller gets no error or signal.
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}

			strXML = "<XML>\n<Tenant>\n" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>GetCallDetailRecords</ActionName>\n" + "<pageSize>" + PageSize.ToString() + "</pageSize>\n" + "<startAt>" + StartAt.ToString() + "</startAt>\n" +
				"<extension>" + extension + "</extension>\n" + "<OnlyAnswered>" + (OnlyAnswered ? "yes" : "no") + "</OnlyAnswered>\n" + "<startDate>" + startDate.ToString("yyyy-MM-dd") + "</startDate>\n" +
				"<endDate>" + endDate.ToString("yyyy-MM-dd") + "</endDate>\n" + "<filter><![CDATA[" + filter + "]]></filter>\n" + "</XML>";

			// The worker is started only after strXML holds the finished document.
			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Sends the same request as the overload above, plus a crmFilter element chosen from the
		/// enum. The body is left without its closing tag so the filter can be added first.
		/// </summary>
		public void GetCallDetailRecordsAsync(int PageSize, int StartAt, string extension, bool OnlyAnswered, DateTime startDate, DateTime endDate, string filter, CrmFilter crmFilter)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}

			strXML = "<XML>\n<Tenant>\n" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>GetCallDetailRecords</ActionName>\n" + "<pageSize>" + PageSize.ToString() + "</pageSize>\n" + "<startAt>" + StartAt.ToString() + "</startAt>\n" +
				"<extension>" + extension + "</extension>\n" + "<OnlyAnswered>" + (OnlyAnswered ? "yes" : "no") + "</OnlyAnswered>\n" + "<startDate>" + startDate.ToString("yyyy-MM-dd") + "</startDate>\n" +
				"<endDate>" + endDate.ToString("yyyy-MM-dd") + "</endDate>\n" + "<filter><![CDATA[" + filter + "]]></filter>\n";

			// Maps the enum to fixed element text: None gives "none", OnlyTagged gives
			// "OnlyTagged" and OnlyUntagged gives "OnlyUntagged". Any other CrmFilter value
			// matches no branch, so the request goes out with no crmFilter element, the same as
			// the first overload.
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

			// The closing tag is appended only here, after the optional crmFilter line, so that
			// element stays inside the document.
			strXML += "</XML>";

			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Sends SetCrmTag for the record named by UniqueID. The tag text is in CDATA, but UniqueID
		/// is inserted without it.
		/// </summary>
		public void ApplyCrmTagAsync(string CrmTag, string UniqueID)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}

			strXML = "<XML>\n<Tenant>\n" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>SetCrmTag</ActionName>\n" + "<UniqueID>" + UniqueID + "</UniqueID>\n" +
				"<CrmTag><![CDATA[" + CrmTag + "]]></CrmTag>\n" + "</XML>";

			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Asks for the details of one call record by its integer CdrID.
		/// </summary>
		public void GetCdrDetailsAsync(int CdrID)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}

			strXML = "<XML>\n<Tenant>\n" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>GetCdrDetails</ActionName>\n" + "<CdrID>" + CdrID.ToString() + "</CdrID>\n" + "</XML>";

			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Asks for the chain of records linked to UniqueID. Unlike GetCdrDetailsAsync, it keys on
		/// the string identifier rather than the integer ID.
		/// </summary>
		public void GetCdrChainAsync(string UniqueID)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}

			strXML = "<XML>\n<Tenant>\n" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>GetCdrChain</ActionName>\n" + "<UniqueID>" + UniqueID + "</UniqueID>\n" + "</XML>";

			xmlBgWorker.RunWorkerAsync();
		}

		#region Below are API Functions hadled by the API.NET.DLL

		/// <summary>
		/// Sends only the tenant header and the GetCallingCredit action, with no parameters.
		/// </summary>
		public void GetCallingCreditAsync()
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}

			strXML = "<XML>\n<Tenant>\n" + "\t<Name>" + tenantName + "</Name>\n" +
				"\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" + "<ActionName>GetCallingCredit</ActionName>\n" + "</XML>";

			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Sends the GetMyQueues action with no parameters beyond the tenant header.
		/// </summary>
		public void GetQueuesAsync()
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			// Our worker will now reply by gettings Queues
			strXML = "<XML>\n<Tenant>" + "\t<Name>" + tenantName + "</Name>\n" +
				"\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" + "<ActionName>GetMyQueues</ActionName>\n" + "</XML>";

			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Sends the GetMyMeetMes action with no parameters beyond the tenant header.
		/// </summary>
		public void GetConferenceRoomsAsync()
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			strXML = "<XML>\n<Tenant>" + "\t<Name>" + tenantName + "</Name>\n" +
				"\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" + "<ActionName>GetMyMeetMes</ActionName>\n" + "</XML>";

			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Requests the picture for UserName, which is inserted into its element without CDATA.
		/// </summary>
		public void GetProfilePictureAsync(string UserName)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			strXML = "<XML>\n<Tenant>" + "\t<Name>" + tenantName + "</Name>\n" +
				"\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" + "<ActionName>GetProfilePicture</ActionName>\n" +
				"<UserName>" + UserName + "</UserName>\n" + "</XML>";

			xmlBgWorker.RunWorkerAsync();
		}

		#endregion

		#region Below are UpLoad Media File Logic Function

		/// <summary>
		/// Uploads audio with a fixed type of ogm and a music class built from the tenant:
		/// tenantName "t1" gives musicClass "ogm-t1". The file name is in CDATA, but
		/// AudioDataBase64 is inserted without it. That holds for Base64 text, whose alphabet
		/// (letters, digits, plus, slash, equals) has none of the XML markup characters.
		/// </summary>
		public void UploadMediaFileAsync(string fileName, string AudioDataBase64)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			strXML = "<XML>\n<Tenant>" + "\t<Name>" + tenantName + "</Name>\n" +
				"\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" + "<ActionName>UploadMediaFile</ActionName>\n" +
				"<FileName><![CDATA[" + fileName + "]]></FileName>\n" + "<type>ogm</type>\n" + "<musicClass>ogm-" + tenantName + "</musicClass>\n" +
				"<AudioData>" + AudioDataBase64 + "</AudioData>\n" + "</XML>";

			xmlBgWorker.RunWorkerAsync();
		}

		#endregion

		#region below are queue data logic functions

		// Get given amount of latest queue log entries
		public void GetQueueLogDataAsync(string queueName, int PageSize, int StartAt)
		{
			// All three GetQueueLogDataAsync overloads send the same GetQueueLogData action and
			// differ only in the date bounds they add. This one sends no dates, so pageSize and
			// startAt alone pick the entries.
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			strXML = "<XML>\n<Tenant>\n" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>GetQueueLogData</ActionName>\n" + "<queueName>" + queueName + "</queueName>\n" +
				"<pageSize>" + PageSize.ToString() + "</pageSize>\n" + "<startAt>" + StartAt.ToString() + "</startAt>\n" + "</XML>";

			xmlBgWorker.RunWorkerAsync();
		}

		// Get given amount of queue log entries after a specific start date
		public void GetQueueLogDataAsync(string queueName, int PageSize, int StartAt, DateTime startDate)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			// Adds startDate as yyyy-MM-dd, so only the calendar day is sent.
			strXML = "<XML>\n<Tenant>\n" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>GetQueueLogData</ActionName>\n" + "<queueName>" + queueName + "</queueName>\n" +
				"<pageSize>" + PageSize.ToString() + "</pageSize>\n" + "<startAt>" + StartAt.ToString() + "</startAt>\n" +
				"<startDate>" + startDate.ToString("yyyy-MM-dd") + "</startDate>\n" + "</XML>";

			xmlBgWorker.RunWorkerAsync();
		}

		// Get given amount of queue log entries after a specific start date and before a specific end date
		public void GetQueueLogDataAsync(string queueName, int PageSize, int StartAt, DateTime startDate, DateTime endDate)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			// Sends both startDate and endDate as yyyy-MM-dd. Nothing here checks that endDate is
			// not earlier than startDate.
			strXML = "<XML>\n<Tenant>\n" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>GetQueueLogData</ActionName>\n" + "<queueName>" + queueName + "</queueName>\n" +
				"<pageSize>" + PageSize.ToString() + "</pageSize>\n" + "<startAt>" + StartAt.ToString() + "</startAt>\n" +
				"<startDate>" + startDate.ToString("yyyy-MM-dd") + "</startDate>\n" + "<endDate>" + endDate.ToString("yyyy-MM-dd") + "</endDate>\n" + "</XML>";

			xmlBgWorker.RunWorkerAsync();
		}
		#endregion

		#region Below are contact logic functions

		/// <summary>
		/// Logs in with a username and password rather than the stored tenant fields, so there is
		/// no tenantName or authCode check and the Tenant header goes out with an empty Name and
		/// Auth. The password is not sent as typed: it passes through Goodies.getMd5Hash first. The
		/// version string is sent as Appversion.
		/// </summary>
		public void LogIntoTMSAsync(string TmsUsername, string TmsPassword, string VesrionNumber)
		{
			strXML = "<XML>\n<Tenant>\n" + "\t<Name></Name>\n" + "\t<Auth></Auth>\n" + "</Tenant>\n" +
				"<ActionName>LogIntoTMS</ActionName>\n" + "<tmsUserName><![CDATA[" + TmsUsername + "]]></tmsUserName>\n" +
				"<tmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></tmsPassword>\n" +
				"<Appversion><![CDATA[" + VesrionNumber + "]]></Appversion>\n" + "</XML>";

			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Sends the same login request with an extra agentCode element after Appversion.
		/// </summary>
		public void LogIntoTMSAsync(string TmsUsername, string TmsPassword, string AgentCode, string VesrionNumber)
		{
			strXML = "<XML>\n<Tenant>\n" + "\t<Name></Name>\n" + "\t<Auth></Auth>\n" + "</Tenant>\n" +
				"<ActionName>LogIntoTMS</ActionName>\n" + "<tmsUserName><![CDATA[" + TmsUsername + "]]></tmsUserName>\n" +
				"<tmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></tmsPassword>\n" +
				"<Appversion><![CDATA[" + VesrionNumber + "]]></Appversion>\n" + "<agentCode><![CDATA[" + AgentCode + "]]></agentCode>\n" + "</XML>";

			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Fetches one contact by contactID. Like every contact method here, it needs the tenant
		/// header, the login username and the Goodies.getMd5Hash result of the password. The caller
		/// must therefore supply the plain password on each call.
		/// </summary>
		public void GetContactAsync(string TmsUsername, string TmsPassword, int contactID)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			strXML = "<XML>\n<Tenant>" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>GetContact</ActionName>\n" + "<TmsUsername><![CDATA[" + TmsUsername + "]]></TmsUsername>\n" + 
				"<TmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></TmsPassword>\n" + "<contactID>" + contactID.ToString() + "</contactID>\n" + "</XML>";

			// Start the asynchronous operation.
			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Sends the edited contact's display name, company and four numbers for contactID. contact
		/// must not be null, because its properties are read while the string is built. Every field
		/// is always sent, so an empty property becomes an empty element rather than being left
		/// out.
		/// </summary>
		public void UpdateContactAsync(string TmsUsername, string TmsPassword, int contactID, Contact contact)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			strXML = "<XML>\n<Tenant>" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>UpdateContact</ActionName>\n" + "<TmsUsername><![CDATA[" + TmsUsername + "]]></TmsUsername>\n" +
				"<TmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></TmsPassword>\n" +
				"<contactID>" + contactID.ToString() + "</contactID>\n" +
				"<ContactName><![CDATA[" + contact.DisplayName + "]]></ContactName>\n" +
				"<ContactCompany><![CDATA[" + contact.CompanyName + "]]></ContactCompany>\n" +
				"<ContactNum1><![CDATA[" + contact.ContactNum1 + "]]></ContactNum1>\n" +
				"<ContactNum2><![CDATA[" + contact.ContactNum2 + "]]></ContactNum2>\n" +
				"<ContactNum3><![CDATA[" + contact.ContactNum3 + "]]></ContactNum3>\n" +
				"<ContactNum4><![CDATA[" + contact.ContactNum4 + "]]></ContactNum4>\n" + "</XML>";

			// Start the asynchronous operation.
			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Deletes by contactID and sends no contact fields.
		/// </summary>
		public void DeleteContactAsync(string TmsUsername, string TmsPassword, int contactID)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			strXML = "<XML>\n<Tenant>" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>DeleteContact</ActionName>\n" + "<TmsUsername><![CDATA[" + TmsUsername + "]]></TmsUsername>\n" +
				"<TmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></TmsPassword>\n" + "<contactID>" + contactID.ToString() + "</contactID>\n" + "</XML>";

			// Start the asynchronous operation.
			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Requests one page of the user's contacts with the GetUserContacts action, using pageSize
		/// and startAt.
		/// </summary>
		public void GetContactsAsync(string TmsUsername, string TmsPassword, int PageSize, int StartAt)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			// Our worker will now reply by gettings contacts list
			strXML = "<XML>\n<Tenant>" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>GetUserContacts</ActionName>\n" + "<TmsUsername><![CDATA[" + TmsUsername + "]]></TmsUsername>\n" + 
				"<TmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></TmsPassword>\n" +
				"<pageSize>" + PageSize.ToString() + "</pageSize>\n" + "<startAt>" + StartAt.ToString() + "</startAt>\n" + "</XML>";

			// Start the asynchronous operation.
			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Sends the same GetUserContacts request with an added searchTerm element in CDATA. The
		/// four-argument overload leaves that element out.
		/// </summary>
		public void GetContactsAsync(string TmsUsername, string TmsPassword, int PageSize, int StartAt, string SearchFilter)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			// Our worker will now reply by gettings contacts list
			strXML = "<XML>\n<Tenant>" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>GetUserContacts</ActionName>\n" + "<TmsUsername><![CDATA[" + TmsUsername + "]]></TmsUsername>\n" + 
				"<TmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></TmsPassword>\n" +
				"<pageSize>" + PageSize.ToString() + "</pageSize>\n" + "<startAt>" + StartAt.ToString() + "</startAt>\n" + 
				"<searchTerm><![CDATA[" + SearchFilter + "]]></searchTerm>\n" +
				"</XML>";

			// Start the asynchronous operation.
			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Adds one contact for extension and sends an empty DataSource element. The document stays
		/// open after DataSource so the sharing elements can follow.
		/// </summary>
		public void AddContactAsync(string TmsUsername, string TmsPassword, string extension, Contact contact)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			strXML = "<XML>\n<Tenant>" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>AddContact</ActionName>\n" + "<TmsUsername><![CDATA[" + TmsUsername + "]]></TmsUsername>\n" +
				"<TmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></TmsPassword>\n" +
				"<UserName><![CDATA[" + extension + "]]></UserName>\n" +
				"<ContactName><![CDATA[" + contact.DisplayName + "]]></ContactName>\n" +
				"<ContactCompany><![CDATA[" + contact.CompanyName + "]]></ContactCompany>\n" +
				"<ContactNum1><![CDATA[" + contact.ContactNum1 + "]]></ContactNum1>\n" +
				"<ContactNum2><![CDATA[" + contact.ContactNum2 + "]]></ContactNum2>\n" +
				"<ContactNum3><![CDATA[" + contact.ContactNum3 + "]]></ContactNum3>\n" +
				"<ContactNum4><![CDATA[" + contact.ContactNum4 + "]]></ContactNum4>\n" + 
				"<DataSource><![CDATA[]]></DataSource>\n";

			// Sharing needs both contact.IsShared and a dash in extension, and extension must be
			// non-null when IsShared is true because Contains is called on it. For example,
			// "201-t1" gives IsShared 1 and Tenant "t1". Plain "201" sends IsShared 0 with an
			// empty Tenant, the same as an unshared contact.
			if (contact.IsShared)
			{
				if (extension.Contains("-"))
				{
					strXML += "<IsShared>1</IsShared>\n";
					// Split('-')[1] takes only the segment right after the first dash, so
					// "201-t1-x" gives "t1" and "-t1" also gives "t1". A trailing dash, as in
					// "201-", gives an empty Tenant while IsShared is still 1.
					strXML += "<Tenant><![CDATA[" + extension.Split('-')[1] + "]]></Tenant>\n";
				}
				else
				{
					strXML += "<IsShared>0</IsShared>\n";
					strXML += "<Tenant></Tenant>\n";
				}
			}
			else
			{
				strXML += "<IsShared>0</IsShared>\n";
				strXML += "<Tenant></Tenant>\n";
			}

			strXML += "</XML>";

			// Start the asynchronous operation.
			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Adds a BLF button. The display name, button type, number, dial number and group are each
		/// in CDATA and are joined with no line breaks between them. No value is checked, so an
		/// empty string is sent as an empty element.
		/// </summary>
		public void AddBLFAsync(string TmsUsername, string TmsPassword, string displayname, string buttontype, string number, string dialnumber, string groupname)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}

			strXML = "<XML>\n" +
				"<Tenant>" +
				"\t<Name>" + tenantName + "</Name>\n" +
				"\t<Auth>" + authCode + "</Auth>\n" +
				"</Tenant>\n" +
				"<ActionName>AddBLF</ActionName>\n" +
				"<TmsUsername><![CDATA[" + TmsUsername + "]]></TmsUsername>\n" +
				"<TmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></TmsPassword>\n" +
				"<DisplayName><![CDATA[" + displayname + "]]></DisplayName>" +
				"<ButtonType><![CDATA[" + buttontype + "]]></ButtonType>" +
				"<Number><![CDATA[" + number + "]]></Number>" +
				"<DialNumber><![CDATA[" + dialnumber + "]]></DialNumber>" +
				"<Group><![CDATA[" + groupname + "]]></Group>";

			strXML += "</XML>";

			// Start the asynchronous operation.
			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Sends a whole contact list under one data source name as a single SyncContacts request,
		/// with one Contact element per item. Unlike the other contact methods, it also returns
		/// silently when datasourceName is null or empty. A StringBuilder holds the document, which
		/// grows with the size of the list, and an empty list still sends the header with no
		/// Contact elements.
		/// </summary>
		public void SyncContactsAsync(string TmsUsername, string TmsPassword, Contacts contactsList, string datasourceName)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode) || string.IsNullOrEmpty(datasourceName))
			{
				return;
			}

			StringBuilder sb = new StringBuilder();

			sb.AppendLine("<XML>");
			sb.AppendLine("<Tenant>");
			sb.AppendLine("\t<Name>" + tenantName + "</Name>");
			sb.AppendLine("\t<Auth>" + authCode + "</Auth>");
			sb.AppendLine("</Tenant>");
			sb.AppendLine("<ActionName>SyncContacts</ActionName>");
			sb.AppendLine("<TmsUsername><![CDATA[" + TmsUsername + "]]></TmsUsername>");
			sb.AppendLine("<TmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></TmsPassword>");
			sb.AppendLine("<DataSourceName><![CDATA[" + datasourceName + "]]></DataSourceName>");

			// contactsList must not be null. Items are written in enumeration order, and
			// DataSource repeats datasourceName inside every contact.
			foreach (Contact contact in contactsList)
			{
				// Iterate through our contacts collection
				sb.AppendLine("\t<Contact>");
				sb.AppendLine("\t\t<ContactName><![CDATA[" + contact.DisplayName + "]]></ContactName>");
				sb.AppendLine("\t\t<ContactCompany><![CDATA[" + contact.CompanyName + "]]></ContactCompany>");
				sb.AppendLine("\t\t<ContactNum1><![CDATA[" + contact.ContactNum1 + "]]></ContactNum1>");
				sb.AppendLine("\t\t<ContactNum2><![CDATA[" + contact.ContactNum2 + "]]></ContactNum2>");
				sb.AppendLine("\t\t<ContactNum3><![CDATA[" + contact.ContactNum3 + "]]></ContactNum3>");
				sb.AppendLine("\t\t<ContactNum4><![CDATA[" + contact.ContactNum4 + "]]></ContactNum4>");
				sb.AppendLine("\t\t<DataSource><![CDATA[" + datasourceName + "]]></DataSource>");

				// The comparison is exact and case-sensitive, so only "excel" sends each contact's
				// own sharing flag. "Excel" or any other source forces IsShared 0 and an empty
				// Tenant for every contact.
				if (datasourceName == "excel")
				{
					sb.AppendLine("\t\t<IsShared><![CDATA[" + (contact.IsShared ? "1" : "0") + "]]></IsShared>");

					if (contact.IsShared)
					{
						// A shared contact is tagged with the stored tenantName, not a value split
						// from an extension as in AddContactAsync.
						sb.AppendLine("\t\t<Tenant><![CDATA[" + tenantName + "]]></Tenant>");
					}
					else
					{
						sb.AppendLine("\t\t<Tenant></Tenant>");
					}
				}
				else
				{
					// Outside the excel branch IsShared is plain text, while inside it the value
					// is wrapped in CDATA. Both carry a single digit.
					sb.AppendLine("\t\t<IsShared>0</IsShared>");
					sb.AppendLine("\t\t<Tenant></Tenant>");
				}

				sb.AppendLine("\t</Contact>");
			}

			// closing XML
			sb.AppendLine("</XML>");

			// strXML is assigned once, after the builder holds the full document.
			strXML = sb.ToString();

			// Start the asynchronous operation.
			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Sends ClearAllContacts with only the tenant header and login credentials; no contact or
		/// data source is named.
		/// </summary>
		public void ClearAllContactsAsync(string TmsUsername, string TmsPassword)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			strXML = "<XML>\n<Tenant>" + "\t<Name>" + tenantName + "</Name>\n" + "\t<Auth>" + authCode + "</Auth>\n" + "</Tenant>\n" +
				"<ActionName>ClearAllContacts</ActionName>\n" + "<TmsUsername><![CDATA[" + TmsUsername + "]]></TmsUsername>\n" +
				"<TmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></TmsPassword>\n" + "</XML>";

			// Start the asynchronous operation.
			xmlBgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Sends the list as an AddContacts request with one Contact element per item. Unlike
		/// SyncContactsAsync, it takes no data source name, writes no DataSource element and uses
		/// every contact's IsShared flag with no source check. An empty list still sends the header
		/// with no Contact elements.
		/// </summary>
		public void ImportContactsAsync1(string TmsUsername, string TmsPassword, Contacts contactsList)
		{
			if (string.IsNullOrEmpty(tenantName) || string.IsNullOrEmpty(authCode))
			{
				return;
			}
			StringBuilder sb = new StringBuilder();

			sb.AppendLine("<XML>");
			sb.AppendLine("<Tenant>");
			sb.AppendLine("\t<Name>" + tenantName + "</Name>");
			sb.AppendLine("\t<Auth>" + authCode + "</Auth>");
			sb.AppendLine("</Tenant>");
			sb.AppendLine("<ActionName>AddContacts</ActionName>");
			sb.AppendLine("<TmsUsername><![CDATA[" + TmsUsername + "]]></TmsUsername>");
			sb.AppendLine("<TmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></TmsPassword>");

			foreach (Contact contact in contactsList)
			{
				// Iterate through our contacts collection
				sb.AppendLine("\t<Contact>");
				sb.AppendLine("\t\t<ContactName><![CDATA[" + contact.DisplayName + "]]></ContactName>");
				sb.AppendLine("\t\t<ContactCompany><![CDATA[" + contact.CompanyName + "]]></ContactCompany>");
				sb.AppendLine("\t\t<ContactNum1><![CDATA[" + contact.ContactNum1 + "]]></ContactNum1>");
				sb.AppendLine("\t\t<ContactNum2><![CDATA[" + contact.ContactNum2 + "]]></ContactNum2>");
				sb.AppendLine("\t\t<ContactNum3><![CDATA[" + contact.ContactNum3 + "]]></ContactNum3>");
				sb.AppendLine("\t\t<ContactNum4><![CDATA[" + contact.ContactNum4 + "]]></ContactNum4>");
				sb.AppendLine("\t\t<IsShared><![CDATA[" + (contact.IsShared ? "1" : "0") + "]]></IsShared>");

				// Shared contacts carry tenantName as Tenant, while unshared ones get an empty
				// element.
				if (contact.IsShared)
				{
					sb.AppendLine("\t\t<Tenant><![CDATA[" + tenantName + "]]></Tenant>");
				}
				else
				{
					sb.AppendLine("\t\t<Tenant></Tenant>");
				}

				sb.AppendLine("\t</Contact>");
			}

			// closing XML
			sb.AppendLine("</XML>");

			strXML = sb.ToString();

			// Start the asynchronous operation.
			xmlBgWorker.RunWorkerAsync();
		}
		#endregion
	}
}
