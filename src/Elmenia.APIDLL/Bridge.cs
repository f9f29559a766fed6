/*
 * Plain holder for one bridged channel's identifiers, state and duration text; every property
 * stays null until assigned.
 */
namespace Elmenia.APIDLL
{
	public class Bridge
	{
		// Properties
		public string ChannelID { get; set; }
		public string Stats { get; set; }
		public string Duration { get; set; }
		public string UniqueID { get; set; }

		// Constructors
		public Bridge()
		{

		}



	}


}
