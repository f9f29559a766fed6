using System.ComponentModel;

namespace Elmenia.APIDLL
{
    /// <summary>
    /// Web phone settings of the current user.
    /// </summary>
    public static class PhoneSetting
    {
        /// <summary>
        /// Defaults to false, so ApplyPhoneSetting sends unless a caller sets ReadonlySettings.
        /// </summary>
        private static bool readonlySettings = false;
        /// <summary>
        /// Static fields hold one process-wide set of values shared by every caller and thread,
        /// with no per-user instance and no locking. Flags use the text "On"/"Off". PhoneStatus and
        /// BLFButtonIcontatus are the only flags that default to "On".
        /// </summary>
        private static string phoneStatus = "On";
        private static string phoneContactsStatus = "Off";
        private static string phoneHistoryStatus = "Off";
        private static string queuesStatus = "Off";
        private static string dialCampaigns = "Off";
        private static string callHistoryStatus = "Off";
        private static string contactsStatus = "Off";
        private static string extensionsStatus = "Off";
        private static string apiAdapterStatus = "Off";
        private static string pushNoticeStatus = "Off";
        private static string salersforceStatus = "Off";
        /// <summary>
        /// A null default means there is no built-in value. Readers must handle null as well as
        /// text.
        /// </summary>
        private static string phoneRecordingsFolder = null;
        /// <summary>
        /// These two flags use "true"/"false" text, unlike the "On"/"Off" flags around them.
        /// Comparisons must match each field's own convention.
        /// </summary>
        private static string tmsLogOffClose = "false";
        private static string tmsLogOff = "false";
        private static string blfStatus = "Off";
        private static string syncOnStart = "Off";
        private static string resyncEnabled = "Off";
        /// <summary>
        /// Numeric-looking settings such as this interval, the listen port and the QoS values are
        /// held as text. This class neither parses nor validates them.
        /// </summary>
        private static string resyncInterval = null;
        private static string tabPageBLF = "Off";
        private static string selectedRemoteDialerExtension = null;
        /// <summary>
        /// Also "true"/"false" text, not "On"/"Off".
        /// </summary>
        private static string rememberRemoteDialerExtension = "false";
        private static string callDetailRecordsCrmFilter = null;
        /// <summary>
        /// View and grouping defaults are exact text such as "presentation", "ButtonType" and
        /// "manual". String equality in C# is case-sensitive, so comparisons must use the same
        /// spelling.
        /// </summary>
        private static string blfView = "presentation";
        private static string blfGrouping = "ButtonType";
        private static string blfButtonIcontatus = "On";
        private static string extensionsGrouping = "manual";
        /// <summary>
        /// "(Default)" is a literal stored value, not null or empty. Code checking whether a
        /// ringtone was chosen sees this text.
        /// </summary>
        private static string phoneRingtone = "(Default)";
        private static string phoneListenPort = null;
        private static string phoneStunServer = null;
        private static string phoneAutoAnswer = "Off";
        private static string phoneDND = "Off";
        private static string phoneRecordAllCalls = "Off";
        private static string phoneAGC = "Off";
        private static string phoneAEC = "Off";
        private static string phoneVAD = "Off";
        private static string phoneCNG = "Off";
        private static string phoneDisableCallWaiting = "Off";
        private static string phoneAlwaysRemoteDial = "Off";
        /// <summary>
        /// Ring, answer, dial and hangup each have a URL, a request type and a behaviour value. All
        /// of them are null until set.
        /// </summary>
        private static string phoneBrowserUrl = null;
        private static string phoneBrowserRequestType = null;
        private static string phoneRingEventBehaviour = null;
        private static string phoneBrowserAnswerUrl = null;
        private static string phoneBrowserRequestAnswerType = null;
        private static string phoneAnswerEventBehaviour = null;
        private static string phoneBrowserDialUrl = null;
        private static string phoneBrowserDialRequestType = null;
        private static string phoneDialEventBehaviour = null;
        private static string phoneBrowserHangupUrl = null;
        private static string phoneBrowserRequestHangupType = null;
        private static string phoneHangupEventBehaviour = null;
        private static string extensionsView = "presentation";
        private static string queuesGrouping = null;
        private static string queuesList = null;
        /// <summary>
        /// Transport and QoS defaults are stored as text: "UDP", "17" and "3".
        /// </summary>
        private static string transportType = "UDP";
        private static string qosDSCP = "17";
        private static string qosPriority = "3";
        private static string ans = "NS_NONE";
        private static string callNotes = "Off";
        private static string crmTag = "Off";
        private static string addressbookView = "presentation";
        private static string queuesOrientation = null;
        /// <summary>
        /// Unlike the On/Off flags, this defaults to "Optional".
        /// </summary>
        private static string crmTagSetting = "Optional";
        private static string queuesInterval = null;
        private static string queuesView = null;
        /// <summary>
        /// The call detail record range is stored as text, with no format enforced here.
        /// </summary>
        private static string callDetailRecordsFrom = null;
        private static string callDetailRecordsTo = null;
        private static string callDetailRecordsOnlyAnsweredCalls = null;
        private static string extensionsUpdateInterval = null;
        #region Settings

        /// <summary>
        /// Only ApplyPhoneSetting checks this flag. The setters below accept writes whatever its
        /// value.
        /// </summary>
        public static bool ReadonlySettings { get { return readonlySettings; } set { readonlySettings = value; } }

        /// <summary>
        /// The web phone login status <see cref="string"/>.
        /// </summary>
        public static string PhoneStatus { get { return phoneStatus; } set { phoneStatus = value; } }
        /// <summary>
        /// The Phone contacts status <see cref="string"/>.
        /// </summary>
        public static string PhoneContactsStatus { get { return phoneContactsStatus; } set { phoneContactsStatus = value; } }
        /// <summary>
        /// The phone History status <see cref="string"/>
        /// </summary>
        public static string PhoneHistoryStatus { get { return phoneHistoryStatus; } set { phoneHistoryStatus = value; } }
        /// <summary>
        /// The selected Queue status <see cref="string"/>
        /// </summary>
        public static string QueuesStatus { get { return queuesStatus; } set { queuesStatus = value; } }
        /// <summary>
        /// The selected dialer campaign status <see cref="string"/>
        /// </summary>
        public static string DialCampaigns { get { return dialCampaigns; } set { dialCampaigns = value; } }
        /// <summary>
        /// The selected Call history status <see cref="string"/>
        /// </summary>
        public static string CallHistoryStatus { get { return callHistoryStatus; } set { callHistoryStatus = value; } }
        /// <summary>
        /// The selected Contacts status <see cref="string"/>
        /// </summary>
        public static string ContactsStatus { get { return contactsStatus; } set { contactsStatus = value; } }
        /// <summary>
        /// The Extensions Status <see cref="string"/>
        /// </summary>
        public static string ExtensionsStatus { get { return extensionsStatus; } set { extensionsStatus = value; } }
        /// <summary>
        /// The External Phone API Adapter status <see cref="string"/>
        /// </summary>
        public static string ApiAdapterStatus { get { return apiAdapterStatus; } set { apiAdapterStatus = value; } }
        /// <summary>
        /// The Push Notice status <see cref="string"/>
        /// </summary>
        public static string PushNoticeStatus { get { return pushNoticeStatus; } set { pushNoticeStatus = value; } }
        /// <summary>
        /// The Browser Phone Salesforce Integration <see cref="string"/>
        /// </summary>
        public static string SalersforceStatus { get { return salersforceStatus; } set { salersforceStatus = value; } }
        /// <summary>
        /// The current phone RecordingsFolder setting <see cref="string"/>
        /// </summary>
        public static string PhoneRecordingsFolder { get { return phoneRecordingsFolder; } set { phoneRecordingsFolder = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string TmsLogOffClose { get { return tmsLogOffClose; } set { tmsLogOffClose = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string TmsLogOff { get { return tmsLogOff; } set { tmsLogOff = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string BLFStatus { get { return blfStatus; } set { blfStatus = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string SyncOnStart { get { return syncOnStart; } set { syncOnStart = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string ResyncEnabled { get { return resyncEnabled; } set { resyncEnabled = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string ResyncInterval { get { return resyncInterval; } set { resyncInterval = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string TabPageBLF { get { return tabPageBLF; } set { tabPageBLF = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string SelectedRemoteDialerExtension { get { return selectedRemoteDialerExtension; } set { selectedRemoteDialerExtension = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string RememberRemoteDialerExtension { get { return rememberRemoteDialerExtension; } set { rememberRemoteDialerExtension = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string CallDetailRecordsCrmFilter { get { return callDetailRecordsCrmFilter; } set { callDetailRecordsCrmFilter = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string BLFView { get { return blfView; } set { blfView = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string BLFGrouping { get { return blfGrouping; } set { blfGrouping = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string BLFButtonIcontatus { get { return blfButtonIcontatus; } set { blfButtonIcontatus = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string ExtensionsGrouping { get { return extensionsGrouping; } set { extensionsGrouping = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneRingtone { get { return phoneRingtone; } set { phoneRingtone = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneListenPort { get { return phoneListenPort; } set { phoneListenPort = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneStunServer { get { return phoneStunServer; } set { phoneStunServer = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneAutoAnswer { get { return phoneAutoAnswer; } set { phoneAutoAnswer = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneDND { get { return phoneDND; } set { phoneDND = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneRecordAllCalls { get { return phoneRecordAllCalls; } set { phoneRecordAllCalls = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneAGC { get { return phoneAGC; } set { phoneAGC = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneAEC { get { return phoneAEC; } set { phoneAEC = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneVAD { get { return phoneVAD; } set { phoneVAD = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneCNG { get { return phoneCNG; } set { phoneCNG = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneDisableCallWaiting { get { return phoneDisableCallWaiting; } set { phoneDisableCallWaiting = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneAlwaysRemoteDial { get { return phoneAlwaysRemoteDial; } set { phoneAlwaysRemoteDial = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneBrowserUrl { get { return phoneBrowserUrl; } set { phoneBrowserUrl = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneBrowserRequestType { get { return phoneBrowserRequestType; } set { phoneBrowserRequestType = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneRingEventBehaviour { get { return phoneRingEventBehaviour; } set { phoneRingEventBehaviour = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneBrowserAnswerUrl { get { return phoneBrowserAnswerUrl; } set { phoneBrowserAnswerUrl = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneBrowserRequestAnswerType { get { return phoneBrowserRequestAnswerType; } set { phoneBrowserRequestAnswerType = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneAnswerEventBehaviour { get { return phoneAnswerEventBehaviour; } set { phoneAnswerEventBehaviour = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneBrowserDialUrl { get { return phoneBrowserDialUrl; } set { phoneBrowserDialUrl = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneBrowserDialRequestType { get { return phoneBrowserDialRequestType; } set { phoneBrowserDialRequestType = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneDialEventBehaviour { get { return phoneDialEventBehaviour; } set { phoneDialEventBehaviour = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneBrowserHangupUrl { get { return phoneBrowserHangupUrl; } set { phoneBrowserHangupUrl = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneBrowserRequestHangupType { get { return phoneBrowserRequestHangupType; } set { phoneBrowserRequestHangupType = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string PhoneHangupEventBehaviour { get { return phoneHangupEventBehaviour; } set { phoneHangupEventBehaviour = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string ExtensionsView { get { return extensionsView; } set { extensionsView = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string QueuesGrouping { get { return queuesGrouping; } set { queuesGrouping = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string QueuesList { get { return queuesList; } set { queuesList = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string TransportType { get { return transportType; } set { transportType = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string QOS_DSCP { get { return qosDSCP; } set { qosDSCP = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string QOSPriority { get { return qosPriority; } set { qosPriority = value; } }
        /// <summary>
        /// The current phone value setting <see cref="string"/>
        /// </summary>
        public static string ANS { get { return ans; } set { ans = value; } }
        /// <summary>
        /// The Call Notes <see cref="string"/>
        /// </summary>
        public static string CallNotes { get { return callNotes; } set { callNotes = value; } }
        /// <summary>
        /// The CRM Tags <see cref="string"/>
        /// </summary>
        public static string CRMTag { get { return crmTag; } set { crmTag = value; } }
        /// <summary>
        /// The Address Book <see cref="string"/>
        /// </summary>
        public static string AddressbookView { get { return addressbookView; } set { addressbookView = value; } }
        /// <summary>
        /// The Queues Orientation <see cref="string"/>
        /// </summary>
        public static string QueuesOrientation { get { return queuesOrientation; } set { queuesOrientation = value; } }
        /// <summary>
        /// The CRMTag Setting <see cref="string"/>
        /// </summary>
        public static string CRMTagSetting { get { return crmTagSetting; } set { crmTagSetting = value; } }
        /// <summary>
        /// The Queues Interval <see cref="string"/>
        /// </summary>
        public static string QueuesInterval { get { return queuesInterval; } set { queuesInterval = value; } }
        /// <summary>
        /// The Queues View <see cref="string"/>
        /// </summary>
        public static string QueuesView { get { return queuesView; } set { queuesView = value; } }
        /// <summary>
        /// The CallDetails Records From Date <see cref="string"/>
        /// </summary>
        public static string CallDetailRecordsFrom { get { return callDetailRecordsFrom; } set { callDetailRecordsFrom = value; } }
        /// <summary>
        /// The CallDetails Records To Date <see cref="string"/>
        /// </summary>
        public static string CallDetailRecordsTo { get { return callDetailRecordsTo; } set { callDetailRecordsTo = value; } }
        /// <summary>
        /// The CallDetails Records Only Answered Setting <see cref="string"/>
        /// </summary>
        public static string CallDetailRecordsOnlyAnsweredCalls { get { return callDetailRecordsOnlyAnsweredCalls; } set { callDetailRecordsOnlyAnsweredCalls = value; } }
        /// <summary>
        /// The Extensions Update Interval <see cref="string"/>
        /// </summary>
        public static string ExtensionsUpdateInterval { get { return extensionsUpdateInterval; } set { extensionsUpdateInterval = value; } }

        #endregion

        #region WebConfigFunction
        /// <summary>
        /// Allows the User Selected Phone setting to be sent to the Web Config
        /// </summary>
        /// <param name="TenantName">The TenantName <see cref="string"/></param>
        /// <param name="TenantAuth">The TenantAuth <see cref="string"/></param>
        /// <param name="extension">The Extension <see cref="string"/></param>
        public static void ApplyPhoneSetting(string TenantName, string TenantAuth, string extension)
        {
            // When ReadonlySettings is true the call returns without starting any work.
            if (ReadonlySettings == true) return;            

            // The worker reads these back by position (0 tenant name, 1 tenant auth, 2 extension),
            // so the order here must match.
            string[] args = new string[] { TenantName, TenantAuth,extension };

            // A new worker is created per call, so repeated calls can run at the same time and
            // nothing orders them.
            System.ComponentModel.BackgroundWorker phoneSettingBgWorker = new BackgroundWorker();
            phoneSettingBgWorker.DoWork += new DoWorkEventHandler(phoneSettingBgWorker_DoWork);
            // Returns as soon as the work is queued. The caller receives no result or error from
            // this method.
            phoneSettingBgWorker.RunWorkerAsync(args);
        }
        private static void phoneSettingBgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Expects exactly the three-element array built by ApplyPhoneSetting. Any other shape
            // throws here.
            string[] args = (string[])e.Argument;//0-TenantName,1-TenantAuth,2-extension

            // Tenant name and auth are passed both to the constructor and to SetPhonSettingsAsync.
            ElmeniaAPIDLL ApiDll = new ElmeniaAPIDLL(args[0], args[1]);
            // The handler is attached before the call starts, so it is in place before any result
            // can arrive.
            ApiDll.Complete += new Elmenia.APIDLL.ElmeniaApiDllCompleteEventHandler(ApiDll_Complete);

            // The worker's DoWork finishes when this call returns.
            ApiDll.SetPhonSettingsAsync(args[0], args[1], args[2]);
        }
        private static void ApiDll_Complete(object sender, System.EventArgs e, System.Xml.XmlDocument rtnXML, object rtnObj, ApiError errorStatus, string errorStr) { }
        #endregion
    }
}
