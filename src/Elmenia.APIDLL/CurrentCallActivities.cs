/*
 * Models live calls as auto-properties: CurrentCallActivity holds one call's parties, channel and
 * timing as strings and may point to a Bridge object, and CurrentCallActivities is a typed
 * CollectionBase list of them.
 */
using System;
using System.Collections;

namespace Elmenia.APIDLL
{
	public class CurrentCallActivities : CollectionBase
	{
			
		public CurrentCallActivities(){}
		public void Add(CurrentCallActivity obj) {		   
			this.List.Add(obj);
		}			
		public CurrentCallActivity Item(int Index) {		   
			return ((CurrentCallActivity)this.List[Index]);
		}

		
	}

	public class CurrentCallActivity
	{
		// Properties
				
		public string Tenant { get; set; }
		public string Type { get; set; }
		public string SrcExtension { get; set; }
		public string DstExtension { get; set; }
		public string CallFrom { get; set; }
		public string CallerID { get; set; }
		public string DialedNumber { get; set; }
		public string ChannelID { get; set; }
		public string Stats { get; set; }
		public string Duration { get; set; }
		public string UniqueID { get; set; }
		public string Bridged { get; set; }
		/// <summary>
		/// Null until assigned; nothing here fills it from Bridged.
		/// </summary>
		public Bridge Bridge { get; set; }



	
		// Constructors
		public CurrentCallActivity(){ }



	


	}



}
