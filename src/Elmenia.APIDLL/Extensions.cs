/*
 * Carries per-extension settings and live registration details as strings. Extension holds SIP
 * credentials, caller ID, network address, state, latency, group and a set of feature flags, and
 * Extensions is a typed CollectionBase list supporting add, indexed read and removal. No field is
 * parsed or checked, so each getter returns exactly the text last stored.
 */
using System;
using System.Collections;


namespace Elmenia.APIDLL
{
	 public class Extensions : CollectionBase
	{	 
		public Extensions(){}
		/// <summary>
		/// CollectionBase refuses null with ArgumentNullException, so the list holds only non-null
		/// entries.
		/// </summary>
		public void Add(Extension obj) {		   
			this.List.Add(obj);
		}			
		public Extension Item(int Index) {		   
			return ((Extension)this.List[Index]);
		}
		/// <summary>
		/// Removes the first entry equal to Item; Extension has no Equals override, so this needs
		/// the same instance, and CollectionBase throws ArgumentException if none is found.
		/// </summary>
		public void Remove(Extension Item) {		   
			this.List.Remove(Item);
		}
	}

	public class Extension
	{
		private string sipUsername = "";
		private string sipPassword = "";
		private string callerID = "";
		private string ipAddress = "";
		/// <summary>
		/// Port is kept as text, so no range check applies and non-numeric values are stored as
		/// given.
		/// </summary>
		private string port = "";
		private string state = "";
		private string phoneStatus = "";
		private string latency = "";
		private string latencyDesc = "";
		private string groupID = "";
		private string groupName = "";

		private string callRecording = "";

		/// <summary>
		/// Feature flags are strings, not booleans; the class never interprets them, so callers
		/// must agree on the text that means on or off.
		/// </summary>
		private string isSoftPhone = "";
		private string isQueues = "";
		private string isCallRecordings = "";
		private string isDialer = "";
		private string isContacts = "";
		private string isPushNotifications = "";
		private string isSaleforce = "";
		private string isVideoCodec = "";
		private string isFax = "";
		private string isAPI = "";
		private string isAdditionalReg = "";


		public Extension()
		{

		}


		public string SipUsername
		{
			get { return sipUsername;}
			set { sipUsername = value; }
		}

		public string SipPassword
		{
			get { return sipPassword;}
			set { sipPassword = value; }
		}

		public string CallerID
		{
			get { return callerID;}
			set { callerID = value; }
		}

		public string IpAddress
		{
			get { return ipAddress;}
			set { ipAddress = value; }
		}

		public string Port
		{
			get { return port;}
			set { port = value; }
		}

		public string State
		{
			get { return state;}
			set { state = value; }
		}
	
		public string PhoneStatus
		{
			get { return phoneStatus;}
			set { phoneStatus = value; }
		}

		/// <summary>
		/// Latency and LatencyDesc are independent: setting one does not update the other.
		/// </summary>
		public string Latency
		{
			get { return latency;}
			set { latency = value; }
		}

		public string LatencyDesc
		{
			get { return latencyDesc;}
			set { latencyDesc = value; }
		}

		public string GroupID
		{
		  get { return groupID; }
		  set { groupID = value; }
		}

		public string GroupName
		{
		  get { return groupName;}
		  set { groupName = value; }
		}

		/// <summary>
		/// Separate from the IsCallRecordings flag; each keeps its own value.
		/// </summary>
		public string CallRecording
		{
		  get { return callRecording;}
		  set { callRecording = value; }
		}
						
		public string IsSoftPhone
		{
		  get { return isSoftPhone;}
		  set { isSoftPhone = value; }
		}
		public string IsQueues
		{
		  get { return isQueues;}
		  set { isQueues = value; }
		}
		public string IsCallRecordings
		{
		  get { return isCallRecordings;}
		  set { isCallRecordings = value; }
		}
		public string IsDialer
		{
		  get { return isDialer;}
		  set { isDialer = value; }
		}
		public string IsContacts
		{
		  get { return isContacts;}
		  set { isContacts = value; }
		}

		public string IsPushNotifications
		{
		  get { return isPushNotifications;}
		  set { isPushNotifications = value; }
		} 


		public string IsSaleforce
		{
		  get { return isSaleforce;}
		  set { isSaleforce = value; }
		}

		public string IsVideoCodec
		{
		  get { return isVideoCodec;}
		  set { isVideoCodec = value; }
		}

		public string IsFax
		{
		  get { return isFax;}
		  set { isFax = value; }
		}

		public string IsAPI
		{
		  get { return isAPI;}
		  set { isAPI = value; }
		}

		public string IsAdditionalReg
		{
		  get { return isAdditionalReg;}
		  set { isAdditionalReg = value; }
		}
	}
}
