/*
 * Turns XML replies from the switch API into typed collections and values, and writes call
 * recording audio to disk. Each Format method walks the child elements of the reply's root, copies
 * the trimmed text of named elements into a new item, and adds the item to the collection it
 * returns. Some methods first filter the children by element name. A missing element or attribute
 * throws inside the loop, and the surrounding catch replaces that with a generic exception, so a
 * caller gets either the whole collection or nothing. The recording methods decode base64
 * audioData from a CallRecording element, and GetExtensionStatus maps numeric status codes to
 * text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.ComponentModel;
using Elmenia.Registry;
using Elmenia.Security;



namespace Elmenia.APIDLL
{
    /// <summary>
    /// Handles the download and parsing of data from Elmenia Switches
    /// </summary>
    public partial class ElmeniaAPIDLL
    {
        /// <summary>
        /// Parse any response in the form of an XmlDocument from an Api call, to an Extensions collection
        /// </summary>
        /// <param name="responseXML">The XML object that was returned by the switch API</param>
        /// <returns></returns>
        public Extensions FormatExtensionsFromXML(XmlDocument responseXML)
        {
            // When the root has no children, an empty collection is returned. If any child fails
            // to parse, the collection is discarded along with the exception.
            Extensions rtnExtensions = new Extensions();

            try
            {
                XmlNode rootNode = responseXML.DocumentElement;

                if (rootNode.HasChildNodes)
                {
                    XmlNodeList childNodes = rootNode.ChildNodes;

                    for (int i = 0; i < childNodes.Count; i++)
                    {
                        // Children without a SipUsername element are skipped rather than failing
                        // the call. Once SipUsername is found, every element read below must also
                        // exist; otherwise InnerText on the null result throws and the whole parse
                        // fails.
                        if (childNodes[i].SelectSingleNode("SipUsername") != null)
                        {
                            Extension tempExt = new Extension();

                            tempExt.SipUsername = childNodes[i].SelectSingleNode("SipUsername").InnerText.Trim();
                            tempExt.SipPassword = childNodes[i].SelectSingleNode("SipPassword").InnerText.Trim();
                            tempExt.CallerID = childNodes[i].SelectSingleNode("CallerID").InnerText.Trim();
                            // This element is looked up as lower-case ipAddress. XPath name
                            // matching is case-sensitive, so an element spelled IpAddress would
                            // not match.
                            tempExt.IpAddress = childNodes[i].SelectSingleNode("ipAddress").InnerText.Trim();
                            tempExt.Port = childNodes[i].SelectSingleNode("Port").InnerText.Trim();
                            tempExt.State = childNodes[i].SelectSingleNode("State").InnerText.Trim();
                            tempExt.PhoneStatus = childNodes[i].SelectSingleNode("PhoneStatus").InnerText.Trim();
                            tempExt.Latency = childNodes[i].SelectSingleNode("Latency").InnerText.Trim();
                            tempExt.LatencyDesc = childNodes[i].SelectSingleNode("LatencyDesc").InnerText.Trim();
                            // The reply's Group element feeds GroupID.
                            tempExt.GroupID = childNodes[i].SelectSingleNode("Group").InnerText.Trim();
                            tempExt.GroupName = childNodes[i].SelectSingleNode("GroupName").InnerText.Trim();
                            tempExt.CallRecording = childNodes[i].SelectSingleNode("CallRecording").InnerText.Trim();
                            // These feature flags are set to "1" for every extension, whatever the
                            // reply contains. No element is read for them.
                            try
                            {
                                tempExt.IsSoftPhone = "1";
                                tempExt.IsQueues = "1";
                                tempExt.IsCallRecordings = "1";
                                tempExt.IsDialer = "1";
                                tempExt.IsContacts = "1";
                                tempExt.IsPushNotifications = "1";
                                tempExt.IsSaleforce = "1";
                                tempExt.IsVideoCodec = "1";
                                tempExt.IsFax = "1";
                                tempExt.IsAPI = "1";
                                tempExt.IsAdditionalReg = "1";
                                
                            }
                            catch { }

                            rtnExtensions.Add(tempExt);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure inside the loop lands here, including a missing element or a null
                // DocumentElement. The original exception and its message are not passed on.
                throw new Exception("The collection failed to populate, are you sure you passed it the correct XML?");
            }

            return rtnExtensions;
        }

        /// <summary>
        /// Parse the XML response of an ExtensionActiveCalls function
        /// </summary>
        /// <param name="responseXML"></param>
        /// <returns></returns>
        public CurrentCallActivities FormatCurrentCallActivitiesFromXML(XmlDocument responseXML)
        {
            // Unlike the extension parser, this one has no name filter. Every child of the root is
            // parsed, so each child must carry the required elements plus the type and bridged
            // attributes.
            CurrentCallActivities rtnCallActivities = new CurrentCallActivities();
            

            try
            {
                XmlNode rootNode = responseXML.DocumentElement;

                if (rootNode.HasChildNodes)
                {
                    XmlNodeList childNodes = rootNode.ChildNodes;

                    for (int i = 0; i < childNodes.Count; i++)
                    {
                        CurrentCallActivity tempCallActivity = new CurrentCallActivity();

                        tempCallActivity.Tenant = childNodes[i].SelectSingleNode("Tenant").InnerText.Trim();
                        // Attributes[...] yields null for a missing attribute, so reading Value
                        // then throws and fails the whole parse. Both attributes are therefore
                        // required.
                        tempCallActivity.Type = childNodes[i].Attributes["type"].Value;
                        tempCallActivity.Bridged = childNodes[i].Attributes["bridged"].Value;
                        
                        // SrcExtension and DialedNumber are optional as a pair. If SrcExtension is
                        // missing, the exception also skips DialedNumber, and neither is set here.
                        try
                        {
                            tempCallActivity.SrcExtension = childNodes[i].SelectSingleNode("SrcExtension").InnerText.Trim();
                            tempCallActivity.DialedNumber = childNodes[i].SelectSingleNode("DialedNumber").InnerText.Trim();
                        }
                        catch { }

                        // The same pattern makes CallFrom and DstExtension optional. A child that
                        // has CallFrom but no DstExtension still gets CallFrom set.
                        try
                        {
                            tempCallActivity.CallFrom = childNodes[i].SelectSingleNode("CallFrom").InnerText.Trim();
                            tempCallActivity.DstExtension = childNodes[i].SelectSingleNode("DstExtension").InnerText.Trim();
                        }
                        catch { }

                        tempCallActivity.CallerID = childNodes[i].SelectSingleNode("CallerID").InnerText.Trim();
                        tempCallActivity.ChannelID = childNodes[i].SelectSingleNode("ChannelID").InnerText.Trim();
                        tempCallActivity.Stats = childNodes[i].SelectSingleNode("Stats").InnerText.Trim();
                        tempCallActivity.Duration = childNodes[i].SelectSingleNode("Duration").InnerText.Trim();
                        tempCallActivity.UniqueID = childNodes[i].SelectSingleNode("UniqueID").InnerText.Trim();
                        
                        
                        // A Bridge object is always created, and its four fields come from the
                        // nested Bridge element. A child with no Bridge element, or with any of
                        // these four missing, fails the parse.
                        tempCallActivity.Bridge = new Bridge();
                        tempCallActivity.Bridge.ChannelID = childNodes[i].SelectSingleNode("Bridge/ChannelID").InnerText.Trim();
                        tempCallActivity.Bridge.Stats = childNodes[i].SelectSingleNode("Bridge/Stats").InnerText.Trim();
                        tempCallActivity.Bridge.Duration = childNodes[i].SelectSingleNode("Bridge/Duration").InnerText.Trim();
                        tempCallActivity.Bridge.UniqueID = childNodes[i].SelectSingleNode("Bridge/UniqueID").InnerText.Trim();

                        

                        rtnCallActivities.Add(tempCallActivity);
                    }
                }
            }
            catch (Exception)
            {
                throw new Exception("The collection failed to populate, are you sure you passed it the correct XML?");
            }

            return rtnCallActivities;
        }

        /// <summary>
        /// Parse the XML response of a GetContact function
        /// </summary>
        /// <param name="responseXML"></param>
        /// <returns></returns>
        public Contacts FormatContactsFromXML(XmlDocument responseXML)
        {
            Contacts rtnContacts = new Contacts();

            try
            {
                XmlNode rootNode = responseXML.DocumentElement;

                if (rootNode.HasChildNodes)
                {
                    XmlNodeList childNodes = rootNode.ChildNodes;

                    for (int i = 0; i < childNodes.Count; i++)
                    {

                        Contact tempContact = new Contact();

                        // The uID element feeds ID, and ContactName feeds DisplayName. All seven
                        // elements read here are required for every child.
                        tempContact.ID = childNodes[i].SelectSingleNode("uID").InnerText.Trim();
                        tempContact.DisplayName = childNodes[i].SelectSingleNode("ContactName").InnerText.Trim();
                        tempContact.CompanyName = childNodes[i].SelectSingleNode("ContactCompany").InnerText.Trim();
                        tempContact.ContactNum1 = childNodes[i].SelectSingleNode("ContactNum1").InnerText.Trim();
                        tempContact.ContactNum2 = childNodes[i].SelectSingleNode("ContactNum2").InnerText.Trim();
                        tempContact.ContactNum3 = childNodes[i].SelectSingleNode("ContactNum3").InnerText.Trim();
                        tempContact.ContactNum4 = childNodes[i].SelectSingleNode("ContactNum4").InnerText.Trim();

                        // dataSource is trimmed, then compared in this order using exact,
                        // case-sensitive equality. "Extension" is capitalised, while the others
                        // are lower-case. For example, "outlook" gives OUTLOOK, but "Outlook" or
                        // an empty value falls through to ELMENIA. A missing dataSource element
                        // throws on this first test.
                        if (childNodes[i].SelectSingleNode("dataSource").InnerText.Trim() == "Extension")
                        {
                            tempContact.DataSource = ContactSouces.EXTENSION;
                        }
                        else if (childNodes[i].SelectSingleNode("dataSource").InnerText.Trim() == "windowsMail")
                        {
                            tempContact.DataSource = ContactSouces.WINDOWS_MAIL;
                        }
                        else if (childNodes[i].SelectSingleNode("dataSource").InnerText.Trim() == "outlook")
                        {
                            tempContact.DataSource = ContactSouces.OUTLOOK;
                        }
                        else if (childNodes[i].SelectSingleNode("dataSource").InnerText.Trim() == "gmail")
                        {
                            tempContact.DataSource = ContactSouces.GMAIL;
                        }
                        else if (childNodes[i].SelectSingleNode("dataSource").InnerText.Trim() == "excel")
                        {
                            tempContact.DataSource = ContactSouces.EXCEL;
                        }
                        else if (childNodes[i].SelectSingleNode("dataSource").InnerText.Trim() == "ldap")
                        {
                            tempContact.DataSource = ContactSouces.LDAP;
                        }
                        else if (childNodes[i].SelectSingleNode("dataSource").InnerText.Trim() == "salesforce")
                        {
                            tempContact.DataSource = ContactSouces.SALESFORCE;
                        }
                        else
                        {
                            tempContact.DataSource = ContactSouces.ELMENIA;
                        }

                        // Shared contacts are those whose isShared text is exactly "1", and only
                        // for them is Tenant read and required. For any other value, neither
                        // IsShared nor Tenant is set here.
                        if (childNodes[i].SelectSingleNode("isShared").InnerText.Trim() == "1")
                        {
                            tempContact.IsShared = true;
                            tempContact.Tenant = childNodes[i].SelectSingleNode("Tenant").InnerText.Trim();
                        }

                        rtnContacts.Add(tempContact);
                    }
                }
            }
            catch 
            {
                throw new Exception("The collection failed to populate, are you sure you passed it the correct XML?");
            }

            return rtnContacts;
        }

        /// <summary>
        /// Parse the response of the AMIAction with the action "COREshowchannels"
        /// </summary>
        /// <param name="responseXML"></param>
        /// <returns></returns>
        public CurrentCalls FormatCurrentCallsFromXML(XmlDocument responseXML)
        {
            // Every child of the root is parsed with no name filter. Each of the fourteen distinct
            // elements read below must exist in every child.
            CurrentCalls rtnCall = new CurrentCalls();

            try
            {
                XmlNode rootNode = responseXML.DocumentElement;

                if (rootNode.HasChildNodes)
                {
                    XmlNodeList childNodes = rootNode.ChildNodes;

                    for (int i = 0; i < childNodes.Count; i++)
                    {
                        CurrentCall tempCall = new CurrentCall();

                        tempCall.Extension = childNodes[i].SelectSingleNode("Extension").InnerText.Trim();
                        tempCall.ChannelID = childNodes[i].SelectSingleNode("ChannelID").InnerText.Trim();
                        tempCall.Context = childNodes[i].SelectSingleNode("Context").InnerText.Trim();
                        tempCall.Exten = childNodes[i].SelectSingleNode("Exten").InnerText.Trim();
                        tempCall.Priority = childNodes[i].SelectSingleNode("Priority").InnerText.Trim();
                        tempCall.Stats = childNodes[i].SelectSingleNode("Stats").InnerText.Trim();
                        tempCall.Application = childNodes[i].SelectSingleNode("Application").InnerText.Trim();
                        tempCall.DialedNumber = childNodes[i].SelectSingleNode("DialedNumber").InnerText.Trim();
                        tempCall.CallerID = childNodes[i].SelectSingleNode("CallerID").InnerText.Trim();
                        tempCall.Accountcode = childNodes[i].SelectSingleNode("Accountcode").InnerText.Trim();
                        tempCall.Amaflags = childNodes[i].SelectSingleNode("Amaflags").InnerText.Trim();
                        // Duration and DurationSeconds both receive the same trimmed Duration
                        // text. This method does no conversion between them.
                        tempCall.Duration = childNodes[i].SelectSingleNode("Duration").InnerText.Trim();
                        tempCall.DurationSeconds = childNodes[i].SelectSingleNode("Duration").InnerText.Trim();
                        tempCall.Bridged = childNodes[i].SelectSingleNode("Bridged").InnerText.Trim();
                        tempCall.UniqueId = childNodes[i].SelectSingleNode("UniqueId").InnerText.Trim();

                        rtnCall.Add(tempCall);
                    }
                }
            }
            catch 
            {
                throw new Exception("The collection failed to populate, are you sure you passed it the correct XML?");
            }

            return rtnCall;
        }

        /// <summary>
        /// Parse the response from a QueueStatus API call and return the result in QueueEntries
        /// </summary>
        /// <param name="responseXML"></param>
        /// <returns></returns>
        public QueuedCalls FormatQueuedCallsFromXML(XmlDocument responseXML)
        {
            // Children with other names are skipped without being checked, so only the QueueEntry
            // children need the elements read below.
            QueuedCalls rtnCalls = new QueuedCalls();

            try
            {
                XmlNode rootNode = responseXML.DocumentElement;

                if (rootNode.HasChildNodes)
                {
                    XmlNodeList childNodes = rootNode.ChildNodes;

                    for (int i = 0; i < childNodes.Count; i++)
                    {
                        // Node names are compared exactly, so the match is case-sensitive.
                        if (childNodes[i].Name == "QueueEntry")
                        {
                            QueuedCall tempCall = new QueuedCall();

                            tempCall.Queue = childNodes[i].SelectSingleNode("Queue").InnerText.Trim();
                            tempCall.Position = childNodes[i].SelectSingleNode("Position").InnerText.Trim();
                            tempCall.Channel = childNodes[i].SelectSingleNode("Channel").InnerText.Trim();
                            // The reply's CallerIDNum element feeds CallerID.
                            tempCall.CallerID = childNodes[i].SelectSingleNode("CallerIDNum").InnerText.Trim();
                            tempCall.CallerIDName = childNodes[i].SelectSingleNode("CallerIDName").InnerText.Trim();
                            tempCall.Wait = childNodes[i].SelectSingleNode("Wait").InnerText.Trim();
                            // Wait and WaitSeconds both receive the same trimmed Wait text.
                            tempCall.WaitSeconds = childNodes[i].SelectSingleNode("Wait").InnerText.Trim();


                            rtnCalls.Add(tempCall);
                        }
                    }
                }
            }
            catch 
            {
                throw new Exception("The collection failed to populate, are you sure you passed it the correct XML?");
            }

            return rtnCalls;
        }

        /// <summary>
        /// Parse the response from a QueueStatus API call and return the result in a QueueMembers collection
        /// </summary>
        /// <param name="responseXML"></param>
        /// <returns></returns>
        public QueueMembers FormatQueueMembersFromXML(XmlDocument responseXML)
        {
            // Only children named QueueMember are parsed; any other child is skipped, and a reply
            // with none gives an empty collection.
            QueueMembers rtnVal = new QueueMembers();

            try
            {
                XmlNode rootNode = responseXML.DocumentElement;

                if (rootNode.HasChildNodes)
                {
                    XmlNodeList childNodes = rootNode.ChildNodes;

                    for (int i = 0; i < childNodes.Count; i++)
                    {
                        if (childNodes[i].Name == "QueueMember")
                        {
                            QueueMember tempQM = new QueueMember();

                            tempQM.Queue = childNodes[i].SelectSingleNode("Queue").InnerText.Trim();
                            tempQM.Location = childNodes[i].SelectSingleNode("Location").InnerText.Trim();
                            tempQM.Membership = childNodes[i].SelectSingleNode("Membership").InnerText.Trim();
                            tempQM.Penalty = childNodes[i].SelectSingleNode("Penalty").InnerText.Trim();
                            tempQM.CallsTaken = childNodes[i].SelectSingleNode("CallsTaken").InnerText.Trim();
                            tempQM.LastCall = childNodes[i].SelectSingleNode("LastCall").InnerText.Trim();
                            // LastCall and LastCallSeconds both receive the same trimmed LastCall
                            // text.
                            tempQM.LastCallSeconds = childNodes[i].SelectSingleNode("LastCall").InnerText.Trim();
                            tempQM.Status = childNodes[i].SelectSingleNode("Status").InnerText.Trim();
                            tempQM.Paused = childNodes[i].SelectSingleNode("Paused").InnerText.Trim();
                            tempQM.CallerID = childNodes[i].SelectSingleNode("CallerID").InnerText.Trim();
                            tempQM.GroupID = childNodes[i].SelectSingleNode("Group").InnerText.Trim();
                            tempQM.GroupName = childNodes[i].SelectSingleNode("GroupName").InnerText.Trim();
                            // Extension is filled from the Location element, so it holds the same
                            // text as Location above.
                            tempQM.Extension = childNodes[i].SelectSingleNode("Location").InnerText.Trim();
                            tempQM.AnsweredCalls = childNodes[i].SelectSingleNode("AnsweredCalls").InnerText.Trim();

                            rtnVal.Add(tempQM);
                        }
                    }
                }
            }
            catch
            {
                throw new Exception("The collection failed to populate, are you sure you passed it the correct XML?");
            }

            return rtnVal;
        }

        /// <summary>
        /// Parse the response from a QueueStatus API call with only a Queue name specified and return the result in the QueuePropertiesCollection
        /// </summary>
        /// <param name="responseXML"></param>
        /// <returns></returns>
        public QueueParameters FormatQueuePropertiesFromXML(XmlDocument responseXML)
        {
            // The result is a single QueueParameters object, never null. If no QueueParams child
            // exists, its fields stay as its constructor leaves them.
            QueueParameters rtnVal = new QueueParameters();
            try
            {
                XmlNode rootNode = responseXML.DocumentElement;

                if (rootNode.HasChildNodes)
                {
                    XmlNodeList childNodes = rootNode.ChildNodes;

                    for (int i = 0; i < childNodes.Count; i++)
                    {
                        // When several QueueParams children exist, each one overwrites the same
                        // fields, so the values of the last one are returned.
                        if (childNodes[i].Name == "QueueParams")
                        {
                            rtnVal.Queue = childNodes[i].SelectSingleNode("Queue").InnerText.Trim();
                            rtnVal.Max = childNodes[i].SelectSingleNode("Max").InnerText.Trim();
                            rtnVal.Calls = childNodes[i].SelectSingleNode("Calls").InnerText.Trim();
                            rtnVal.Holdtime = childNodes[i].SelectSingleNode("Holdtime").InnerText.Trim();
                            // Holdtime and HoldtimeSeconds both receive the same trimmed Holdtime
                            // text.
                            rtnVal.HoldtimeSeconds = childNodes[i].SelectSingleNode("Holdtime").InnerText.Trim();
                            rtnVal.Completed = childNodes[i].SelectSingleNode("Completed").InnerText.Trim();
                            rtnVal.Abandoned = childNodes[i].SelectSingleNode("Abandoned").InnerText.Trim();
                        }
                    }
                }
            }
            catch
            {
                throw new Exception("The collection failed to populate, are you sure you passed it the correct XML?");
            }

            return rtnVal;
        }

        /// <summary>
        /// Parse any response in the form of an XmlDocument from an Api call, to an CallRecordingsCollection
        /// </summary>
        /// <param name="responseXML"></param>
        /// <returns></returns>
        public CallRecordings FormatCallRecordingsFromXML(XmlDocument responseXML)
        {
            CallRecordings rtnVal = new CallRecordings();

            try
            {
                XmlNode rootNode = responseXML.DocumentElement;

                if (rootNode.HasChildNodes)
                {
                    XmlNodeList childNodes = rootNode.ChildNodes;

                    // Every child becomes a recording with no name filter. All twelve distinct
                    // elements read below must exist in each child.
                    for (int i = 0; i < childNodes.Count; i++)
                    {
                        CallRecording tempCallRec = new CallRecording();

                        tempCallRec.uID = childNodes[i].SelectSingleNode("uID").InnerText.Trim();
                        tempCallRec.MD5 = childNodes[i].SelectSingleNode("MD5").InnerText.Trim();
                        tempCallRec.Direction = childNodes[i].SelectSingleNode("Direction").InnerText.Trim();
                        tempCallRec.Source = childNodes[i].SelectSingleNode("Source").InnerText.Trim();
                        tempCallRec.Destination = childNodes[i].SelectSingleNode("Destination").InnerText.Trim();
                        tempCallRec.DateStamp = childNodes[i].SelectSingleNode("DateStamp").InnerText.Trim();
                        tempCallRec.FileName = childNodes[i].SelectSingleNode("FileName").InnerText.Trim();
                        tempCallRec.FileSize = childNodes[i].SelectSingleNode("FileSize").InnerText.Trim();
                        // FileSize and FileSizeInBytes both receive the same trimmed FileSize
                        // text.
                        tempCallRec.FileSizeInBytes = childNodes[i].SelectSingleNode("FileSize").InnerText.Trim();
                        tempCallRec.HasComment = childNodes[i].SelectSingleNode("HasComment").InnerText.Trim();
                        tempCallRec.Flagged = childNodes[i].SelectSingleNode("Flagged").InnerText.Trim();
                        tempCallRec.UniqueID = childNodes[i].SelectSingleNode("UniqueID").InnerText.Trim();
                        tempCallRec.IsDeleted = childNodes[i].SelectSingleNode("IsDeleted").InnerText.Trim();

                        rtnVal.Add(tempCallRec);
                    }
                }
            }
            catch
            {
                throw new Exception("The collection failed to populate, are you sure you passed it the correct XML?");
            }

            return rtnVal;
        }

        /// <summary>
        /// Parse any response in the form of an XmlDocument from an Api call, to an Queues QueueCollecitons
        /// </summary>
        /// <param name="responseXML"></param>
        /// <returns></returns>
        public Queues FormatQueuesFromXML(XmlDocument responseXML)
        {
            Queues rtnQVal = new Queues();
            try
            {
                XmlNode rootNode = responseXML.DocumentElement;

                if (rootNode.HasChildNodes)
                {
                    XmlNodeList childNodes = rootNode.ChildNodes;

                    for (int i = 0; i < childNodes.Count; i++)
                    {
                        // The queue name is the whole trimmed text content of the child. The
                        // description comes from its comment attribute, which must be present, or
                        // the parse fails.
                        Queue tempQ = new Queue();
                        tempQ.QueueName = childNodes[i].InnerText.Trim();
                        tempQ.Description = childNodes[i].Attributes["comment"].InnerText.Trim();
                        rtnQVal.Add(tempQ);
                    }
                }
            }
            catch
            {
                throw new Exception("The collection failed to populate, are you sure you passed it the correct XML?");
            }

            return rtnQVal;
        }

        /// <summary>
        /// Returns true/false if the background worker is busy
        /// </summary>
        /// <returns></returns>
        public bool isBusy()
        {
            // Because of the null check, this can be called before the worker is created, in which
            // case it returns false.
            return (xmlBgWorker != null && xmlBgWorker.IsBusy);
        }

        /// <summary>
        /// Parse the response of any search API call to return the total records in the response
        /// </summary>
        /// <param name="responseXML"></param>
        /// <returns></returns>
        public int GetTotalRecordsFromXML(XmlDocument responseXML)
        {
            int rtnVal = 0;

            try
            {
                XmlNode rootNode = responseXML.DocumentElement;
                // The TotalRows attribute of the root is read with int.Parse. For TotalRows="250"
                // this returns 250. A missing attribute, or a value such as "" or "12.5", throws
                // and is reported with the generic message.
                rtnVal = int.Parse(rootNode.Attributes["TotalRows"].Value);
            }
            catch
            {
                throw new Exception("Failed to populate, are you sure you passed it the correct XML?");
            }

            return rtnVal;
        }

        /// <summary>
        /// Parse a response and save the file to the disk and return the file name of the saved file
        /// </summary>
        /// <param name="responseXML"></param>
        /// <param name="destPath"></param>
        /// <returns></returns>
        public string SaveCallRecordingToDiskFromXML(XmlDocument responseXML, string destPath)
        {
            string rtnVal = "";

            try
            {
                XmlNode rootNode = responseXML.DocumentElement;


                // Only the root's first child is checked for an Error element, and a root with no
                // children throws here. The Error text is thrown, but the outer catch replaces it
                // with the generic message, so callers never see the switch's error text.
                if (rootNode.ChildNodes[0].Name == "Error")
                {
                    throw new Exception(rootNode.ChildNodes[0].InnerText);
                }

                // audioData must be valid base64. A malformed string throws a FormatException,
                // which also ends up as the generic exception.
                byte[] dataOut = System.Convert.FromBase64String(rootNode.SelectSingleNode("CallRecording").SelectSingleNode("audioData").InnerText); // Convert base64encode string to binary.

                // The returned name is the reply's fileName with every colon replaced by a hyphen;
                // for example, "a:b.wav" becomes "a-b.wav". Windows does not allow colons in file
                // names except after a drive letter.
                rtnVal = rootNode.SelectSingleNode("CallRecording").SelectSingleNode("fileName").InnerText;
                rtnVal = rtnVal.Replace(':', '-');

                // A trailing separator is added so that the file lands inside destPath and the
                // prefix test below compares whole directory names. Without it, "C:\rec" plus
                // "x.wav" would give "C:\recx.wav".
                if (!destPath.EndsWith(Path.DirectorySeparatorChar))
                {
                    destPath += Path.DirectorySeparatorChar;
                }

                // Both paths are resolved to absolute form, which collapses any "." or ".."
                // segments, so the comparison sees where the file would really be written.
                string baseFullPath = Path.GetFullPath(destPath);
                string targetFullPath = Path.GetFullPath(destPath + rtnVal);

                // The write is refused if the resolved target lies outside the destination
                // directory, as when a fileName of "..\x.wav" resolves to the parent folder. It is
                // also refused if the target resolves to the directory itself, as with an empty
                // fileName. The prefix test ignores case.
                if (!targetFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase) || targetFullPath.Length == baseFullPath.Length)
                {
                    throw new Exception("Failed to populate, are you sure you passed it the correct XML?");
                }

                try
                {
                    // File.WriteAllBytes creates the file or overwrites an existing one, and it
                    // does not create missing directories. Any IO failure becomes the generic
                    // exception.
                    File.WriteAllBytes(targetFullPath, dataOut);
                }
                catch
                {
                    throw new Exception("Failed to populate, are you sure you passed it the correct XML?");
                }
            }
            catch
            {
                throw new Exception("Failed to populate, are you sure you passed it the correct XML?");
            }

            // The name is returned only after a successful write, so callers get the
            // colon-replaced name actually used on disk.
            return rtnVal;
        }

        /// <summary>
        /// Parse any response in the form of an XmlDocument from an Api call and save it to disk using a custom filename to the specified path
        /// </summary>
        /// <param name="responseXML"></param>
        /// <param name="destPath"></param>
        /// <param name="fileName"></param>
        public void SaveCallRecordingToDiskFromXML(XmlDocument responseXML, string destPath, string fileName)
        {
            
            // This uses the same Error check and base64 decoding as the overload above. Here,
            // though, the caller's fileName is joined to destPath as given, with no colon
            // replacement or resolved-path comparison, and nothing is returned.
            try
            {
                XmlNode rootNode = responseXML.DocumentElement;


                if (rootNode.ChildNodes[0].Name == "Error")
                {
                    throw new Exception(rootNode.ChildNodes[0].InnerText);
                }

                byte[] dataOut = System.Convert.FromBase64String(rootNode.SelectSingleNode("CallRecording").SelectSingleNode("audioData").InnerText); // Convert base64encode string to binary.

                

                if (!destPath.EndsWith(Path.DirectorySeparatorChar))
                {
                    destPath += Path.DirectorySeparatorChar;
                }
                try
                {
                    // Any existing file at this path is overwritten, and write failures are
                    // rethrown as the generic exception.
                    File.WriteAllBytes(destPath + fileName, dataOut);
                }
                catch
                {
                    throw new Exception("Failed to populate, are you sure you passed it the correct XML?");
                }
            }
            catch
            {
                throw new Exception("Failed to populate, are you sure you passed it the correct XML?");
            }

            
        }

        /// <summary>
        /// Parse any response in the form of an XmlDocument from an Api call, and return an array of bytes from the call recording API
        /// </summary>
        /// <param name="responseXML"></param>
        /// <returns></returns>
        public byte[] GetCallRecordingBytesFromXML(XmlDocument responseXML)
        {
            byte[] rtnVal; 

            try
            {
                XmlNode rootNode = responseXML.DocumentElement;


                // This is the same first-child Error check as in the save methods. A reply whose
                // first child is Error, or which has no children, ends in the generic exception
                // rather than the error text.
                if (rootNode.ChildNodes[0].Name == "Error")
                {
                    throw new Exception(rootNode.ChildNodes[0].InnerText);
                }

                // The decoded bytes are returned as they are, and nothing is written to disk.
                rtnVal = System.Convert.FromBase64String(rootNode.SelectSingleNode("CallRecording").SelectSingleNode("audioData").InnerText); // Convert base64encode string to binary.

            }
            catch
            {
                throw new Exception("Failed to populate, are you sure you passed it the correct XML?");
            }

            

            return rtnVal;
        }

        /// <summary>
        /// Returns a database status id as a string (i.e. 0 = "Unknown", "1 = "Not In Use", etc)
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetExtensionStatus(int code)
        {
            string rtnVal = null;
            // Codes 0 to 8 index the table below; for example, 3 gives "Busy" and 8 gives "On
            // Hold". Any other value throws instead of returning, so the result is never null.
            if (code >= 0 && code <= 8)
            {
                // Each text's position in this array is the numeric code it stands for, so
                // reordering the array changes the mapping.
                string[] statusCodes = new string[9] 
                { 
                    "Unknown",
                    "Not in Use",
                    "In Use",
                    "Busy",
                    "Invalid",
                    "Unavailable",
                    "Ringing",
                    "In Use Ringing",
                    "On Hold"
                };

                rtnVal = statusCodes[code];
            }
            else
            {
                throw new Exception("The code must be between 0 and 8");
            }

            return rtnVal;
        }

        /// <summary>
        /// This private text overload returns an empty string for null, empty or unparseable text,
        /// and also for "-1". Any other parsed value goes to the int overload, so "3" gives "Busy"
        /// and "9" throws.
        /// </summary>
        private string GetExtensionStatus(string code)
        {
            string rtnVal = "";
            int statVal = -1;
            if (!string.IsNullOrEmpty(code))
            {
                try
                {
                    // A parse failure is swallowed, which leaves statVal at -1, meaning no code is
                    // available.
                    statVal = int.Parse(code);
                }
                catch { }

            }

            if (statVal != -1)
            {
                rtnVal = GetExtensionStatus(statVal);
            }

            return rtnVal;
        }
    }
}
