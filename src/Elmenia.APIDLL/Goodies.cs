/*
 * Static helpers that turn raw numbers into display text and compute MD5 hex digests. ShowNiceSize
 * and SecondsToTime format sizes and durations, GSMSizeToSeconds converts a byte count to seconds
 * for SecondsToTime, and the hash helpers return lowercase hex.
 */
using System;
using System.IO;

using System.Security.Cryptography;
using Microsoft.Win32;
using System.Text;



namespace Elmenia.APIDLL
{
    public static class Goodies
    {
		public static string ShowNiceSize(double bites, double rounding)
        {
			string niceBites = bites+" Bytes";

			// Thresholds are checked in rising order and each later match overwrites the text, so
			// the largest unit wins; 1536 with rounding 2 gives "1.5 Kb", and anything under 1024
			// stays in Bytes.
			if(bites >= 1024)
			{

				if(rounding>0)
				{
					double val1 =  bites / 1024 * 10 / 10;
					double val2 = Math.Round(val1 * Math.Pow(10, rounding)) / Math.Pow(10, rounding);
					niceBites = val2+" Kb";
				}
				else
				{
					double val1 =  Math.Round(bites / 1024 * 10) / 10;
					niceBites = val1+" Kb";
				}

			}
			if(bites >= 1048576)
			{
				
				if(rounding>0)
				{
					double val1 =  bites / 1024 / 1024 * 10 / 10;
					double val2 = Math.Round(val1 * Math.Pow(10, rounding)) / Math.Pow(10, rounding);
					niceBites = val2+" Mb";
				}
				else
				{
					double val1 =  Math.Round(bites / 1024 / 1024 * 10 ) / 10;
					niceBites = val1+" Mb";
				}
					
			}				
			if(bites >= 1073741824)
			{
				if(rounding>0)
				{
					double val1 =  bites / 1024 / 1024 / 1024 * 10 / 10;
					double val2 = Math.Round(val1 * Math.Pow(10, rounding)) / Math.Pow(10, rounding);
					niceBites = val2+" Gb";
				}
				else
				{
					niceBites = Math.Round(bites / 1024 / 1024 / 1024 * 10 )/10+" Gb";
				}


			}
			return niceBites;

		}

        public static double GSMSizeToSeconds(double bites)
        {
            // Counts 20 ms per 33 bytes and rounds to whole milliseconds before dividing by 1000:
            // 33000 bytes gives 20.
            return Math.Round(bites / 33* 20 )/1000;
        }

        public static string SecondsToTime(double secs)
        {
            string time = Math.Floor(secs)+" sec";

            // Minutes are not capped at an hour: 3725 gives "62 min 5 sec". Seconds round up, so
            // 119.5 gives "2 min 0 sec".
            if (secs>= 60 )
            {

                double remainder = secs % 3600;
                double minutes = Math.Floor(Math.Ceiling(secs) / 60);
                double extraSeconds = remainder % 60;
                double seconds = Math.Ceiling(extraSeconds) % 60;
				time = minutes+" min "+ seconds +" sec";
            }  

            return time;
            
        }



        public static string GetMD5HashFromFile(string filename)
        {
			// Reads the whole file into memory; a missing file gives "" instead of an exception.
			if(File.Exists(filename))
			{
				using (var md5 = new MD5CryptoServiceProvider())
				{
					var hash = md5.ComputeHash(File.ReadAllBytes(filename));

					var builder = new StringBuilder();
					for (int i = 0; i < hash.Length; i++)
					{
						builder.Append(hash[i].ToString("x2"));
					}

					return builder.ToString();
				}
            }
			else
			{
				return "";
			}

        }


		public static string SecondsToDate(double seconds)
		{

			// The base is the Unix epoch plus two hours, so an input of 0 formats as that base
			// time.
			return new DateTime(1970, 1, 1, 2, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToString("yyyy-MM-dd HH:mm:ss"); 
		}


		public static string getMd5Hash(string input)
		{
			MD5 md5Hash = MD5.Create();
			// Encoding.Default varies by platform, so non-ASCII input can hash differently across
			// runtimes; null input throws.
			byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));
			StringBuilder sBuilder = new StringBuilder();

			for (int i = 0; i < data.Length; i++)
			{
				sBuilder.Append(data[i].ToString("x2"));
			}

			return sBuilder.ToString();

		}


	}
}
