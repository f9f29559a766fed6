/*
 * Builds XML action requests for a web API and hands them on, mostly by leaving the text in the
 * shared strXML field and then starting xmlBgWorker. Every request opens with a Tenant block
 * holding tenantName and authCode, then an ActionName, then the action's own parameters. No
 * request is built unless both of those values are non-empty. Since each asynchronous method
 * reuses strXML and the same worker, xmlBgWorker must be idle before the next call. Saving phone
 * settings also posts at once through XmlPost and keeps a parsed copy in
 * RegistryAccess.xmlPhoneSettings, and contact synchronisation posts on the calling thread and
 * returns the document XmlPost gives back.
 */
using System;
using System.Net;
using System.Text;
using System.Xml;
using System.ComponentModel;
using Elmenia.Security;
using Elmenia.Registry;

namespace Elmenia.APIDLL
{
    public partial class ElmeniaAPIDLL
    {
        /// <summary>
        /// Turns the shared PhoneSetting object into one SetPhoneSettings request for ExtenstionNo,
        /// posts it through XmlPost, then starts xmlBgWorker with the same text still in strXML.
        /// The else branch throws, so the RunWorkerAsync call after the if/else runs only after a
        /// successful parse and post. With an empty tenantName or authCode nothing is built or sent
        /// and the worker is not started.
        /// </summary>
        public void SetPhonSettingsAsync(string TmsUsername,string TmsPassword,string ExtenstionNo)
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine("<XML>");
                stringBuilder.AppendLine("<Tenant>");
                stringBuilder.AppendLine("\t<Name>" + tenantName + "</Name>");
                stringBuilder.AppendLine("\t<Auth>" + authCode + "</Auth>");
                stringBuilder.AppendLine("</Tenant>");
                stringBuilder.AppendLine("<ActionName>SetPhoneSettings</ActionName>");
                // The extension number goes inside CDATA, so characters such as < or & in it are
                // carried as text instead of being read as markup.
                stringBuilder.AppendLine("<extensionNo><![CDATA["+ ExtenstionNo + "]]></extensionNo>");
                // Each setting below becomes a child element only when its value is non-null, so
                // unset settings are left out instead of sent empty. For example, with PhoneStatus
                // set to "1" and every other setting null, this block holds just
                // <PhoneStatus><![CDATA[1]]></PhoneStatus>.
                stringBuilder.AppendLine("\t<phoneSettings>");


                // Order of these checks fixes the order of the elements in the request; each value
                // is wrapped in CDATA under a tag written out by hand.
                if (PhoneSetting.PhoneStatus != null)
                { stringBuilder.AppendLine("<PhoneStatus><![CDATA[" + PhoneSetting.PhoneStatus + "]]></PhoneStatus>"); }
                if (PhoneSetting.PhoneContactsStatus != null)
                { stringBuilder.AppendLine("<PhoneContactsStatus><![CDATA[" + PhoneSetting.PhoneContactsStatus + "]]></PhoneContactsStatus>"); }
                if (PhoneSetting.PhoneHistoryStatus != null)
                { stringBuilder.AppendLine("<PhoneHistoryStatus><![CDATA[" + PhoneSetting.PhoneHistoryStatus + "]]></PhoneHistoryStatus>"); }
                if (PhoneSetting.QueuesStatus != null)
                { stringBuilder.AppendLine("<QueuesStatus><![CDATA[" + PhoneSetting.QueuesStatus + "]]></QueuesStatus>"); }
                if (PhoneSetting.DialCampaigns != null)
                { stringBuilder.AppendLine("<DialCampaigns><![CDATA[" + PhoneSetting.DialCampaigns + "]]></DialCampaigns>"); }
                if (PhoneSetting.CallHistoryStatus != null)
                { stringBuilder.AppendLine("<CallHistoryStatus><![CDATA[" + PhoneSetting.CallHistoryStatus + "]]></CallHistoryStatus>"); }
                if (PhoneSetting.ContactsStatus != null)
                { stringBuilder.AppendLine("<ContactsStatus><![CDATA[" + PhoneSetting.ContactsStatus + "]]></ContactsStatus>"); }
                if (PhoneSetting.ExtensionsStatus != null)
                { stringBuilder.AppendLine("<ExtensionsStatus><![CDATA[" + PhoneSetting.ExtensionsStatus + "]]></ExtensionsStatus>"); }
                if (PhoneSetting.ApiAdapterStatus != null)
                { stringBuilder.AppendLine("<ApiAdapterStatus><![CDATA[" + PhoneSetting.ApiAdapterStatus + "]]></ApiAdapterStatus>"); }
                if (PhoneSetting.PushNoticeStatus != null)
                { stringBuilder.AppendLine("<PushNoticeStatus><![CDATA[" + PhoneSetting.PushNoticeStatus + "]]></PushNoticeStatus>"); }
                if (PhoneSetting.SalersforceStatus != null)
                { stringBuilder.AppendLine("<SalersforceStatus><![CDATA[" + PhoneSetting.SalersforceStatus + "]]></SalersforceStatus>"); }
                if (PhoneSetting.TmsLogOffClose != null)
                { stringBuilder.AppendLine("<TmsLogOffClose><![CDATA[" + PhoneSetting.TmsLogOffClose + "]]></TmsLogOffClose>"); }
                if (PhoneSetting.TmsLogOff != null)
                { stringBuilder.AppendLine("<TmsLogOff><![CDATA[" + PhoneSetting.TmsLogOff + "]]></TmsLogOff>"); }
                if (PhoneSetting.BLFStatus != null)
                { stringBuilder.AppendLine("<BLFStatus><![CDATA[" + PhoneSetting.BLFStatus + "]]></BLFStatus>"); }
                if (PhoneSetting.SyncOnStart != null)
                { stringBuilder.AppendLine("<SyncOnStart><![CDATA[" + PhoneSetting.SyncOnStart + "]]></SyncOnStart>"); }
                if (PhoneSetting.ResyncEnabled != null)
                { stringBuilder.AppendLine("<ResyncEnabled><![CDATA[" + PhoneSetting.ResyncEnabled + "]]></ResyncEnabled>"); }
                if (PhoneSetting.ResyncInterval != null)
                { stringBuilder.AppendLine("<ResyncInterval><![CDATA[" + PhoneSetting.ResyncInterval + "]]></ResyncInterval>"); }
                // The tag is written as tabPageBLF with a lower-case first letter, unlike the
                // property name, so it is sent exactly as spelled here.
                if (PhoneSetting.TabPageBLF != null)
                { stringBuilder.AppendLine("<tabPageBLF><![CDATA[" + PhoneSetting.TabPageBLF + "]]></tabPageBLF>"); }
                if (PhoneSetting.SelectedRemoteDialerExtension != null)
                { stringBuilder.AppendLine("<SelectedRemoteDialerExtension><![CDATA[" + PhoneSetting.SelectedRemoteDialerExtension + "]]></SelectedRemoteDialerExtension>"); }
                if (PhoneSetting.RememberRemoteDialerExtension != null)
                { stringBuilder.AppendLine("<RememberRemoteDialerExtension><![CDATA[" + PhoneSetting.RememberRemoteDialerExtension + "]]></RememberRemoteDialerExtension>"); }
                // Tag names do not always match property names: here and in several settings below
                // an underscore is inserted (CallDetailRecords_CrmFilter, BLF_View,
                // Phone_Ringtone). Adding a setting means choosing its tag separately from its
                // property.
                if (PhoneSetting.CallDetailRecordsCrmFilter != null)
                { stringBuilder.AppendLine("<CallDetailRecords_CrmFilter><![CDATA[" + PhoneSetting.CallDetailRecordsCrmFilter + "]]></CallDetailRecords_CrmFilter>"); }
                if (PhoneSetting.BLFView != null)
                { stringBuilder.AppendLine("<BLF_View><![CDATA[" + PhoneSetting.BLFView + "]]></BLF_View>"); }
                if (PhoneSetting.BLFGrouping != null)
                { stringBuilder.AppendLine("<BLF_Grouping><![CDATA[" + PhoneSetting.BLFGrouping + "]]></BLF_Grouping>"); }
                if (PhoneSetting.BLFButtonIcontatus != null)
                { stringBuilder.AppendLine("<BLFButtonIcontatus><![CDATA[" + PhoneSetting.BLFButtonIcontatus + "]]></BLFButtonIcontatus>"); }
                if (PhoneSetting.ExtensionsGrouping != null)
                { stringBuilder.AppendLine("<Extensions_Grouping><![CDATA[" + PhoneSetting.ExtensionsGrouping + "]]></Extensions_Grouping>"); }
                if (PhoneSetting.PhoneRingtone != null)
                { stringBuilder.AppendLine("<Phone_Ringtone><![CDATA[" + PhoneSetting.PhoneRingtone + "]]></Phone_Ringtone>"); }
                // Unlike the plain null checks above, this setting is also dropped when empty. An
                // empty PhoneListenPort sends nothing, while an empty PhoneStatus still sends
                // <PhoneStatus><![CDATA[]]></PhoneStatus>.
                if (PhoneSetting.PhoneListenPort != null)
                { if (PhoneSetting.PhoneListenPort != "") { stringBuilder.AppendLine("<Phone_ListenPort><![CDATA[" + PhoneSetting.PhoneListenPort + "]]></Phone_ListenPort>"); } }
                if (PhoneSetting.PhoneStunServer != null)
                { if (PhoneSetting.PhoneStunServer != "") { stringBuilder.AppendLine("<Phone_StunServer><![CDATA[" + PhoneSetting.PhoneStunServer + "]]></Phone_StunServer>"); } }
                if (PhoneSetting.PhoneAutoAnswer != null)
                { stringBuilder.AppendLine("<Phone_AutoAnswer><![CDATA[" + PhoneSetting.PhoneAutoAnswer + "]]></Phone_AutoAnswer>"); }
                if (PhoneSetting.PhoneDND != null)
                { stringBuilder.AppendLine("<Phone_DND><![CDATA[" + PhoneSetting.PhoneDND + "]]></Phone_DND>"); }
                if (PhoneSetting.PhoneRecordAllCalls != null)
                { stringBuilder.AppendLine("<Phone_RecordAllCalls><![CDATA[" + PhoneSetting.PhoneRecordAllCalls + "]]></Phone_RecordAllCalls>"); }
                if (PhoneSetting.PhoneAGC != null)
                { stringBuilder.AppendLine("<Phone_AGC><![CDATA[" + PhoneSetting.PhoneAGC + "]]></Phone_AGC>"); }
                if (PhoneSetting.PhoneAEC != null)
                { stringBuilder.AppendLine("<Phone_AEC><![CDATA[" + PhoneSetting.PhoneAEC + "]]></Phone_AEC>"); }
                if (PhoneSetting.PhoneCNG != null)
                { stringBuilder.AppendLine("<Phone_CNG><![CDATA[" + PhoneSetting.PhoneCNG + "]]></Phone_CNG>"); }
                if (PhoneSetting.PhoneDisableCallWaiting != null)
                { stringBuilder.AppendLine("<Phone_DisableCallWaiting><![CDATA[" + PhoneSetting.PhoneDisableCallWaiting + "]]></Phone_DisableCallWaiting>"); }
                if (PhoneSetting.PhoneAlwaysRemoteDial != null)
                { stringBuilder.AppendLine("<Phone_AlwaysRemoteDial><![CDATA[" + PhoneSetting.PhoneAlwaysRemoteDial + "]]></Phone_AlwaysRemoteDial>"); }
                // The browser settings come in groups of URL, request type and event behaviour for
                // the ring, answer, dial and hangup events. Each one is left out when null or
                // empty, so a group may be sent in part.
                if (PhoneSetting.PhoneBrowserUrl != null)
                { if (PhoneSetting.PhoneBrowserUrl != "") { stringBuilder.AppendLine("<Phone_BrowserUrl><![CDATA[" + PhoneSetting.PhoneBrowserUrl + "]]></Phone_BrowserUrl>"); } }
                if (PhoneSetting.PhoneBrowserRequestType != null)
                { if (PhoneSetting.PhoneBrowserRequestType != "") { stringBuilder.AppendLine("<Phone_BrowserRequestType><![CDATA[" + PhoneSetting.PhoneBrowserRequestType + "]]></Phone_BrowserRequestType>"); } }
                if (PhoneSetting.PhoneRingEventBehaviour != null)
                { if (PhoneSetting.PhoneRingEventBehaviour != "") { stringBuilder.AppendLine("<Phone_RingEventBehaviour><![CDATA[" + PhoneSetting.PhoneRingEventBehaviour + "]]></Phone_RingEventBehaviour>"); } }
                if (PhoneSetting.PhoneBrowserAnswerUrl != null)
                { if (PhoneSetting.PhoneBrowserAnswerUrl != "") { stringBuilder.AppendLine("<Phone_BrowserAnswerUrl><![CDATA[" + PhoneSetting.PhoneBrowserAnswerUrl + "]]></Phone_BrowserAnswerUrl>"); } }
                if (PhoneSetting.PhoneBrowserRequestAnswerType != null)
                { if (PhoneSetting.PhoneBrowserRequestAnswerType != "") { stringBuilder.AppendLine("<Phone_BrowserRequestAnswerType><![CDATA[" + PhoneSetting.PhoneBrowserRequestAnswerType + "]]></Phone_BrowserRequestAnswerType>"); } }
                if (PhoneSetting.PhoneAnswerEventBehaviour != null)
                { if (PhoneSetting.PhoneAnswerEventBehaviour != "") { stringBuilder.AppendLine("<Phone_AnswerEventBehaviour><![CDATA[" + PhoneSetting.PhoneAnswerEventBehaviour + "]]></Phone_AnswerEventBehaviour>"); } }
                if (PhoneSetting.PhoneBrowserDialUrl != null)
                { if (PhoneSetting.PhoneBrowserDialUrl != "") { stringBuilder.AppendLine("<Phone_BrowserDialUrl><![CDATA[" + PhoneSetting.PhoneBrowserDialUrl + "]]></Phone_BrowserDialUrl>"); } }
                if (PhoneSetting.PhoneBrowserDialRequestType != null)
                { if (PhoneSetting.PhoneBrowserDialRequestType != "") { stringBuilder.AppendLine("<Phone_BrowserDialRequestType><![CDATA[" + PhoneSetting.PhoneBrowserDialRequestType + "]]></Phone_BrowserDialRequestType>"); } }
                if (PhoneSetting.PhoneDialEventBehaviour != null)
                { if (PhoneSetting.PhoneDialEventBehaviour != "") { stringBuilder.AppendLine("<Phone_DialEventBehaviour><![CDATA[" + PhoneSetting.PhoneDialEventBehaviour + "]]></Phone_DialEventBehaviour>"); } }
                if (PhoneSetting.PhoneBrowserHangupUrl != null)
                { if (PhoneSetting.PhoneBrowserHangupUrl != "") { stringBuilder.AppendLine("<Phone_BrowserHangupUrl><![CDATA[" + PhoneSetting.PhoneBrowserHangupUrl + "]]></Phone_BrowserHangupUrl>"); } }
                if (PhoneSetting.PhoneBrowserRequestHangupType != null)
                { if (PhoneSetting.PhoneBrowserRequestHangupType != "") { stringBuilder.AppendLine("<Phone_BrowserRequestHangupType><![CDATA[" + PhoneSetting.PhoneBrowserRequestHangupType + "]]></Phone_BrowserRequestHangupType>"); } }
                if (PhoneSetting.PhoneHangupEventBehaviour != null)
                { if (PhoneSetting.PhoneHangupEventBehaviour != "") { stringBuilder.AppendLine("<Phone_HangupEventBehaviour><![CDATA[" + PhoneSetting.PhoneHangupEventBehaviour + "]]></Phone_HangupEventBehaviour>"); } }
                if (PhoneSetting.ExtensionsView != null)
                { stringBuilder.AppendLine("<Extensions_View><![CDATA[" + PhoneSetting.ExtensionsView + "]]></Extensions_View>"); }
                // The queue settings are appended as they stand, with no tag and no CDATA, so each
                // value must already be a complete XML fragment. Plain text here would sit loose
                // inside phoneSettings, and unbalanced markup makes LoadXml below throw before
                // anything is posted.
                if (PhoneSetting.QueuesGrouping != null)
                { stringBuilder.AppendLine(PhoneSetting.QueuesGrouping); }
                if (PhoneSetting.QueuesInterval != null)
                { stringBuilder.AppendLine(PhoneSetting.QueuesInterval); }
                if (PhoneSetting.QueuesView != null)
                { stringBuilder.AppendLine(PhoneSetting.QueuesView); }
                if (PhoneSetting.QueuesList != null)
                { stringBuilder.AppendLine(PhoneSetting.QueuesList); }
                if (PhoneSetting.TransportType != null)
                { stringBuilder.AppendLine("<TransportType><![CDATA[" + PhoneSetting.TransportType + "]]></TransportType>"); }
                if (PhoneSetting.QOS_DSCP != null)
                { stringBuilder.AppendLine("<QOS_DSCP><![CDATA[" + PhoneSetting.QOS_DSCP + "]]></QOS_DSCP>"); }
                if (PhoneSetting.QOSPriority != null)
                { stringBuilder.AppendLine("<QOS_Priority><![CDATA[" + PhoneSetting.QOSPriority + "]]></QOS_Priority>"); }
                if (PhoneSetting.ANS != null)
                { stringBuilder.AppendLine("<ANS><![CDATA[" + PhoneSetting.ANS + "]]></ANS>"); }
                if (PhoneSetting.CallNotes != null)
                { stringBuilder.AppendLine("<CallNotes><![CDATA[" + PhoneSetting.CallNotes + "]]></CallNotes>"); }
                if (PhoneSetting.CRMTag != null)
                { stringBuilder.AppendLine("<CRMTag><![CDATA[" + PhoneSetting.CRMTag + "]]></CRMTag>"); }
                if (PhoneSetting.AddressbookView != null)
                { stringBuilder.AppendLine("<Addressbook_View><![CDATA[" + PhoneSetting.AddressbookView + "]]></Addressbook_View>"); }
                // Like the other queue settings, this is appended as raw markup with no wrapping
                // element of its own.
                if (PhoneSetting.QueuesOrientation != null)
                { stringBuilder.AppendLine(PhoneSetting.QueuesOrientation); }
                if (PhoneSetting.CRMTagSetting != null)
                { stringBuilder.AppendLine("<CRMTag_Setting><![CDATA[" + PhoneSetting.CRMTagSetting + "]]></CRMTag_Setting>"); }
                if (PhoneSetting.CallDetailRecordsFrom != null)
                { stringBuilder.AppendLine("<CallDetailRecords_From><![CDATA[" + PhoneSetting.CallDetailRecordsFrom + "]]></CallDetailRecords_From>"); }
                if (PhoneSetting.CallDetailRecordsTo != null)
                { stringBuilder.AppendLine("<CallDetailRecords_To><![CDATA[" + PhoneSetting.CallDetailRecordsTo + "]]></CallDetailRecords_To>"); }
                if (PhoneSetting.CallDetailRecordsOnlyAnsweredCalls != null)
                { stringBuilder.AppendLine("<CallDetailRecordsOnlyAnsweredCalls><![CDATA[" + PhoneSetting.CallDetailRecordsOnlyAnsweredCalls + "]]></CallDetailRecordsOnlyAnsweredCalls>"); }
                if (PhoneSetting.ExtensionsUpdateInterval != null)
                { stringBuilder.AppendLine("<Extensions_UpdateInterval><![CDATA[" + PhoneSetting.ExtensionsUpdateInterval + "]]></Extensions_UpdateInterval>"); }

                stringBuilder.AppendLine("\t</phoneSettings>");
                stringBuilder.AppendLine("\t</XML>");
                // strXML keeps this request after the method returns, and the worker started at
                // the end of the method is started with it still in place.
                strXML = stringBuilder.ToString();

                // The request is parsed into a new XmlDocument held by RegistryAccess before it is
                // posted. LoadXml throws XmlException on malformed text, so a broken request stops
                // here: nothing is posted and the worker is not started. By then, though,
                // xmlPhoneSettings has already been replaced by the new, still empty document.
                RegistryAccess.xmlPhoneSettings = new XmlDocument();
                RegistryAccess.xmlPhoneSettings.LoadXml(strXML);

                // Posted on the calling thread; the XmlDocument that XmlPost returns is not kept
                // by this method.
                XmlPost(strXML);
            }
            else
            {
                // This method, GetPhoneSettingsAsync and SyncContacts throw when the tenant values
                // are missing, while the other request methods here simply return without doing
                // anything.
                throw new Exception("tenantName or authCode is null or Empty");
            }
            // RunWorkerAsync throws InvalidOperationException if xmlBgWorker is still busy with an
            // earlier request. In that case the settings have already been posted and saved.
            xmlBgWorker.RunWorkerAsync();
        }

        
        /// <summary>
        /// Builds a GetPhoneSettings request for one extension into strXML and starts xmlBgWorker.
        /// Nothing is posted directly here, and the extension goes in as plain element text, not
        /// CDATA.
        /// </summary>
        public void GetPhoneSettingsAsync(string TmsUsername, string TmsPassword, string extension)
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                strXML = "<XML>\n<Tenant>\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode + "</Auth>\n</Tenant>\n<ActionName>GetPhoneSettings</ActionName>" + "\n<extensionNo>" +extension + "</extensionNo>" +
                    "\n</XML>";

                // If xmlBgWorker is still running, RunWorkerAsync throws InvalidOperationException
                // after strXML has already been overwritten with this request. The same holds for
                // every asynchronous method below.
                xmlBgWorker.RunWorkerAsync();

            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
        }

        /// <summary>
        /// Runs on the calling thread and does not use xmlBgWorker: the whole contact list goes out
        /// as one SyncContacts request, and the method returns the document XmlPost gives back. It
        /// still writes the request into the shared strXML field, replacing whatever an
        /// asynchronous method had left there.
        /// </summary>
        public XmlDocument SyncContacts(string TmsUsername, string TmsPassword, Contacts contactsList)
        {
            // Starts as null, but every path that reaches the return assigns it from XmlPost,
            // because the else branch throws.
            XmlDocument returnedXml = null;
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                StringBuilder stringBuilder = new StringBuilder();

                stringBuilder.AppendLine("<XML>");
                stringBuilder.AppendLine("<Tenant>");
                stringBuilder.AppendLine("\t<Name>" + tenantName + "</Name>");
                stringBuilder.AppendLine("\t<Auth>" + authCode + "</Auth>");
                stringBuilder.AppendLine("</Tenant>");
                stringBuilder.AppendLine("<ActionName>SyncContacts</ActionName>");
                // Unlike the phone-settings requests, this one carries the TmsUsername and
                // TmsPassword arguments in the request itself.
                stringBuilder.AppendLine("<TmsUsername><![CDATA[" + TmsUsername + "]]></TmsUsername>");
                // The password is sent as the string Goodies.getMd5Hash returns for it, not as
                // given. The username is sent unchanged inside CDATA.
                stringBuilder.AppendLine("<TmsPassword><![CDATA[" + Goodies.getMd5Hash(TmsPassword) + "]]></TmsPassword>");

                // One Contact element is written per entry, in the order the list yields them. An
                // empty list still posts a request that has the tenant and credentials but no
                // Contact elements.
                foreach (Contact contact in contactsList)
                {
                    stringBuilder.AppendLine("\t<Contact>");
                    // Name, company and all four numbers are written for every contact even when
                    // blank. Concatenating a null string in C# yields an empty string, so a
                    // missing number becomes an empty CDATA section.
                    stringBuilder.AppendLine("\t\t<ContactName><![CDATA[" + contact.DisplayName + "]]></ContactName>");
                    stringBuilder.AppendLine("\t\t<ContactCompany><![CDATA[" + contact.CompanyName + "]]></ContactCompany>");
                    stringBuilder.AppendLine("\t\t<ContactNum1><![CDATA[" + contact.ContactNum1 + "]]></ContactNum1>");
                    stringBuilder.AppendLine("\t\t<ContactNum2><![CDATA[" + contact.ContactNum2 + "]]></ContactNum2>");
                    stringBuilder.AppendLine("\t\t<ContactNum3><![CDATA[" + contact.ContactNum3 + "]]></ContactNum3>");
                    stringBuilder.AppendLine("\t\t<ContactNum4><![CDATA[" + contact.ContactNum4 + "]]></ContactNum4>");
                    // Five known sources map to lower-case names: WINDOWS_MAIL becomes
                    // windowsMail, OUTLOOK outlook, GMAIL gmail, EXCEL excel and LDAP ldap. Any
                    // other value falls through to an empty DataSource.
                    if (contact.DataSource == ContactSouces.WINDOWS_MAIL)
                    {
                        stringBuilder.AppendLine("\t\t<DataSource><![CDATA[windowsMail]]></DataSource>");
                    }
                    else if (contact.DataSource == ContactSouces.OUTLOOK)
                    {
                        stringBuilder.AppendLine("\t\t<DataSource><![CDATA[outlook]]></DataSource>");
                    }
                    else if (contact.DataSource == ContactSouces.GMAIL)
                    {
                        stringBuilder.AppendLine("\t\t<DataSource><![CDATA[gmail]]></DataSource>");
                    }
                    else if (contact.DataSource == ContactSouces.EXCEL)
                    {
                        stringBuilder.AppendLine("\t\t<DataSource><![CDATA[excel]]></DataSource>");
                    }
                    else if (contact.DataSource == ContactSouces.LDAP)
                    {
                        stringBuilder.AppendLine("\t\t<DataSource><![CDATA[ldap]]></DataSource>");
                    }
                    else
                    {
                        stringBuilder.AppendLine("\t\t<DataSource><![CDATA[]]></DataSource>");
                    }

                    // Only Excel contacts send their own IsShared flag. A shared Excel contact
                    // sends IsShared 1 with tenantName in its Tenant element, and an unshared one
                    // sends 0 with an empty Tenant. Contacts from every other source are sent as
                    // unshared with an empty Tenant.
                    if (contact.DataSource == ContactSouces.EXCEL)
                    {
                        stringBuilder.AppendLine("\t\t<IsShared><![CDATA[" + (contact.IsShared ? "1" : "0") + "]]></IsShared>");
                        if (contact.IsShared)
                        {
                            stringBuilder.AppendLine("\t\t<Tenant><![CDATA[" + tenantName + "]]></Tenant>");
                        }
                        else
                        {
                            stringBuilder.AppendLine("\t\t<Tenant></Tenant>");
                        }
                    }
                    else
                    {
                        stringBuilder.AppendLine("\t\t<IsShared>0</IsShared>");
                        stringBuilder.AppendLine("\t\t<Tenant></Tenant>");
                    }

                    stringBuilder.AppendLine("\t</Contact>");
                }

                stringBuilder.AppendLine("</XML>");
                strXML = stringBuilder.ToString();

                // XmlPost blocks until it returns, and its document becomes this method's return
                // value.
                returnedXml = XmlPost(strXML);
            }
            else
            {
                // Thrown before anything is built or posted, so strXML keeps its earlier contents.
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return returnedXml;
        }

        //Query Full SIP Status
        public void GetFullSipStatusAsync(string UserName)
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                // UserName is written as plain element text. With an empty tenantName or authCode
                // the method returns quietly, leaving strXML and the worker untouched, and so do
                // the later methods without an else branch.
                strXML = "<XML>\n<Tenant>\n\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode + "</Auth>\n</Tenant>\n<ActionName>GetFullSipStatus</ActionName>\n<UserName>" +
                    UserName + "</UserName>\n</XML>";

                xmlBgWorker.RunWorkerAsync();
            }
            
        }

        //Query Simple SIP Status
        public void GetSimpleSipStatusAsync(string UserName)
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                // Same shape as the full-status request; only the ActionName differs.
                strXML = "<XML>\n<Tenant>\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode +
                    "</Auth>\n</Tenant>\n<ActionName>GetSimpleSipStatus</ActionName>\n<UserName>" + UserName + "</UserName>\n</XML>";

                xmlBgWorker.RunWorkerAsync();
            }
                
        }

      
       

        /// <summary>
        /// Requests the complete extension list; the overload below sends the same action with a
        /// search filter added.
        /// </summary>
        public void GetExtensionsAsync()
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                strXML = "<XML>\n<Tenant>\n\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode +"</Auth>\n</Tenant>\n<ActionName>GetExtensions</ActionName>\n</XML>";

                xmlBgWorker.RunWorkerAsync();
            }
          
        }

        public void GetExtensionsAsync(string SearchFilter)
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                // The filter goes inside CDATA in a searchTerm element, so characters such as < or
                // & are sent as text. Unlike the other parameters in these requests, it does not
                // have to be free of markup characters.
                strXML = "<XML>\n<Tenant>\n\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode +
                    "</Auth>\n</Tenant>\n<ActionName>GetExtensions</ActionName>\n<searchTerm><![CDATA[" + SearchFilter + "]]></searchTerm>\n</XML>";

                xmlBgWorker.RunWorkerAsync();
            }
             
        }

        /// <summary>
        /// The request carries nothing beyond the tenant block and the GetBLF action name.
        /// </summary>
        public void GetBLFAsync()
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                strXML = "<XML>\n<Tenant>\n\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode+ "</Auth>\n</Tenant>" +"\n<ActionName>GetBLF</ActionName>\n</XML>";

                xmlBgWorker.RunWorkerAsync();
            }
                
        }


        /// <summary>
        /// Like GetBLFAsync, this request has no parameters of its own.
        /// </summary>
        public void GetCurrentCallsAsync()
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                strXML = "<XML>\n<Tenant>\n\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode +
                    "</Auth>\n</Tenant>" + "\n<ActionName>GetCurrentCalls</ActionName>\n</XML>";

                xmlBgWorker.RunWorkerAsync();
            }
                
        }

        public void HangUpChannelAsync(string Channel)
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                // The channel identifier is written as plain element text, so it has to be free of
                // markup characters to keep the request well formed.
                strXML = "<XML>\n<Tenant>\n\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode +
                    "</Auth>\n</Tenant>\n<ActionName>HangUpChannel</ActionName>\n<Channel>" + Channel + "</Channel>\n</XML>";

                xmlBgWorker.RunWorkerAsync();
            }
                
        }

        public void OriginateAsync(string extension, string dialNumber)
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                // The extension is written first and the number to dial second, both as plain
                // element text without CDATA.
                strXML = "<XML>\n<Tenant>\n\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode +
                    "</Auth>\n</Tenant>\n<ActionName>Originate</ActionName>\n<extension>" +extension+"</extension>"+"\n<dialNumber>" +dialNumber+"</dialNumber>\n</XML>";

                xmlBgWorker.RunWorkerAsync();
            }
             
        }

        // QUEUES API  #######################################################################

        public void GetQueuedCallsAsync(string queueName)
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                // The queue name is the only parameter and is sent without CDATA.
                strXML = "<XML>\n<Tenant>\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode +
                "</Auth>\n</Tenant>\n<ActionName>GetQueuedCalls</ActionName>\n<queueName>"+ queueName + "</queueName>\n</XML>";

                xmlBgWorker.RunWorkerAsync();
            }
                
        }

        public void AddToQueueAsync(string queueName, string extension)
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                // Takes a queue name and an extension in that order; the RemoveFromQueue,
                // PauseQueueMember and ResumeQueueMember requests below use the same two elements.
                strXML = "<XML>\n<Tenant>\n\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode +
                    "</Auth>\n</Tenant>\n<ActionName>AddToQueue</ActionName>\n<queueName>" +queueName +"</queueName>\n<extension>"+extension+"</extension>\n</XML>";

                xmlBgWorker.RunWorkerAsync();
            }
                
        }

        public void RemoveFromQueueAsync(string queueName, string extension)
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                // Same elements as AddToQueue; only the ActionName differs.
                strXML = "<XML>\n<Tenant>\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode +
                    "</Auth>\n</Tenant>\n<ActionName>RemoveFromQueue</ActionName>\n<queueName>"+queueName+"</queueName>\n<extension>"+extension+"</extension>\n</XML>";

                xmlBgWorker.RunWorkerAsync();
            }
                
        }

        public void PauseQueueMemberAsync(string queueName, string extension)
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                // This overload sends no reason element at all, rather than an empty one.
                strXML = "<XML>\n<Tenant>\n\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode +
                    "</Auth>\n</Tenant>\n<ActionName>PauseQueueMember</ActionName>\n<queueName>"+queueName+"</queueName>\n<extension>"+extension+"</extension>\n</XML>";

                xmlBgWorker.RunWorkerAsync();
            }
                
        }

        public void PauseQueueMemberAsync(string queueName, string extension, string reason)
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                // Same as the two-argument overload plus a reason element. The reason goes inside
                // CDATA, so free text with markup characters can be passed.
                strXML = "<XML>\n<Tenant>\n\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode +
                    "</Auth>\n</Tenant>\n<ActionName>PauseQueueMember</ActionName>\n<queueName>"+queueName+"</queueName>\n<extension>"+extension+"</extension>\n<reason><![CDATA[" + reason + "]]></reason>\n</XML>";

                xmlBgWorker.RunWorkerAsync();
            }
                
        }

      public void ResumeQueueMemberAsync(string queueName, string extension)
        {
            if (!string.IsNullOrEmpty(tenantName) && !string.IsNullOrEmpty(authCode))
            {
                // Resumes the member named by queueName and extension, using the same layout as
                // the pause request without a reason.
                strXML = "<XML>\n<Tenant>\n\t<Name>" + tenantName + "</Name>\n\t<Auth>" + authCode +
                    "</Auth>\n</Tenant>\n<ActionName>ResumeQueueMember</ActionName>\n<queueName>"+queueName+"</queueName>\n<extension>"+extension+"</extension>\n</XML>";

                xmlBgWorker.RunWorkerAsync();
            }  
        }
    }
}
