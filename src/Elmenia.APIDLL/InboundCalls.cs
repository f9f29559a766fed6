/*
 * Represents one inbound call as string fields, with InboundCalls as a typed CollectionBase list
 * of them. Duration and DurationSeconds read and write the same duration field, the first
 * formatted through Goodies.SecondsToTime and the second returned unchanged.
 */
using System;
using System.Collections;

namespace Elmenia.APIDLL
{
	public class InboundCalls : CollectionBase
	{
		public InboundCalls(){}
		public void Add(InboundCall obj) {		   
			this.List.Add(obj);
		}			
		/// <summary>
		/// Casts the stored item; an out-of-range Index throws ArgumentOutOfRangeException.
		/// </summary>
		public InboundCall Item(int Index) {		   
			return ((InboundCall)this.List[Index]);
		}
	}




	public class InboundCall
	{
		/// <summary>
		/// Fields start as "" rather than null, so an unset duration formats as "0 sec".
		/// </summary>
		private string extension = "";
		private string channelID = "";
		private string context = "";
		private string exten = "";
		private string priority = "";
		private string stats = "";
		private string application = "";
		private string dialedNumber = "";
		private string callerID = "";
		private string accountcode = "";
		private string amaflags = "";
		private string duration = "";
		private string bridged = "";
		private string uniqueId= "";


		public InboundCall()
		{

		}

		public string Extension
		{
			get { return extension;}
			set { extension = value; }
		}

		public string ChannelID
		{
			get { return channelID;}
			set { channelID = value; }
		}

		public string Context
		{
			get { return context;}
			set { context = value; }
		}

		public string Exten
		{
			get { return exten;}
			set { exten = value; }
		}

		public string Priority
		{
			get { return priority;}
			set { priority = value; }
		}

		public string Stats
		{
			get { return stats;}
			set { stats = value; }
		}


		public string Application
		{
			get { return application;}
			set { application = value; }
		}

		public string DialedNumber
		{
			get { return dialedNumber;}
			set { dialedNumber = value; }
		}

		public string CallerID 
		{
			get { return callerID;}
			set { callerID = value; }
		}

		public string Accountcode 
		{
			get { return accountcode;}
			set { accountcode = value; }
		}

		public string Amaflags 
		{
			get { return amaflags;}
			set { amaflags = value; }
		}

		public string Duration 
		{
			get 
			{
				// "45" stays under a minute and gives "45 sec"; "90" gives "1 min 30 sec";
				// non-numeric text makes double.Parse throw, and nothing catches it.
				return Goodies.SecondsToTime(string.IsNullOrEmpty(duration) ? 0 : double.Parse(duration)); 
			}
			set { duration = value; }
		}

		public string DurationSeconds
		{
			get 
			{
				return duration; 
			}
			// Either setter replaces the one stored value, so setting Duration to seconds text is
			// equivalent to setting DurationSeconds.
			set { duration = value; }
		}


		public string Bridged 
		{
			get { return bridged;}
			set { bridged = value; }
		}



		public string UniqueId 
		{
			get { return uniqueId;}
			set { uniqueId = value; }
		}

	









	}
}
