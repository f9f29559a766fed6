/*
 * Holds the state of a set of BLF buttons. BLF carries one button's SIP credentials, labels, dial
 * target, group and three status values, and BLFS is a typed list of BLF objects built on
 * CollectionBase. Callers fill a BLF through its setters and add it to a BLFS; nothing here talks
 * to a server or changes state by itself.
 */
using System;
using System.Collections;
namespace Elmenia.APIDLL
{
	public class BLFS : CollectionBase
	{
		public BLFS()
		{
		}

		/// <summary>
		/// CollectionBase rejects a null item with ArgumentNullException, so every stored entry is
		/// non-null.
		/// </summary>
		public void Add(BLF obj) {		   
			this.List.Add(obj);
		}
			
		public BLF Item(int Index) {		   
			// Throws ArgumentOutOfRangeException for an index outside 0..Count-1.
			return ((BLF)this.List[Index]);
		}

		/// <summary>
		/// Matches by Equals, which BLF leaves as reference equality, so only the same instance is
		/// removed; CollectionBase throws ArgumentException when it is absent.
		/// </summary>
		public void Remove(BLF Item) {		   
			this.List.Remove(Item);
		}
	}

	public class BLF
	{
		private int subscribId = 0;
		private string sipUsername = "";
		private string sipPassword = "";
		private string displayName = "";
		private string buttonType = "";
		private string buttonid = "";
		private string number = "";
		private string dialNumber = "";
		private string groupID = "";
		private string groupName = "" ;

		private BLFLineStatus status;
		private BLFLineStatus phoneStatus;
		private BLFLParkingStatus parkingStatus;
		/// <summary>
		/// Starts at -1 rather than 0, so an object whose version was never assigned can be told
		/// apart from one set to version 0.
		/// </summary>
		private int version = -1;


		
		public BLF()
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

		public string ButtonId
		{
		  get { return buttonid;}
		  set { buttonid = value; }
		}

		public string DisplayName
		{
		  get { return displayName;}
		  set { displayName = value; }
		}

		public string ButtonType
		{
		  get { return buttonType;}
		  set { buttonType = value; }
		}

		public string Number
		{
		  get { return number;}
		  set { number = value; }
		}

		public string DialNumber
		{
		  get { return dialNumber;}
		  set { dialNumber = value; }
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


		public BLFLineStatus Status
		{
		  get {return status; }
		  set { status = value; }
		}

		public BLFLineStatus PhoneStatus
		{
		  get {return phoneStatus; }
		  set { phoneStatus = value; }
		}

		public BLFLParkingStatus ParkingStatus
		{
			get {return parkingStatus; }
			set { parkingStatus = value; }
		}



		public int SubscribId
		{
		  get { return subscribId; }
		  set { subscribId = value; }
		}

		public int Version
		{
		  get { return version; }
		  set { version = value; }
		}


	}




}
