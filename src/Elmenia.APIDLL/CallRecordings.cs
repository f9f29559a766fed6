/*
 * Describes stored call recordings as strings. CallRecording keeps the raw values and derives
 * display forms from them, and CallRecordings is a typed CollectionBase list of those objects.
 * FileSize, FileSizeInBytes and Duration all read and write the one fileSize field, and FileName
 * writes filePath, so setting any of them replaces the shared value.
 */
using System;
using System.Collections;


namespace Elmenia.APIDLL
{
	public class CallRecordings : CollectionBase
	{
		public CallRecordings(){}
		public void Add(CallRecording obj) {		   
			this.List.Add(obj);
		}			
		public CallRecording Item(int Index) {		   
			return ((CallRecording)this.List[Index]);
		}
	}

	public class CallRecording
	{
        private string uid = "";
        private string md5 = "";
        private string source = "";
        private string direction = "";
        private string destination = "";
        private string dateStamp = "";
        private string filePath = "";
        private string fileSize = "";
		private string hasComment = "";
        private string flagged = "";
        private string uniqueID = "";
		private string isDeleted = "";


        public CallRecording()
        {

        }

        public string uID
		{
			get { return uid;}
			set { uid = value; }
		}

		public string MD5
		{ 
			// Lowercased on every read, matching the lowercase hex that the Goodies hash helpers
			// produce; a null stored value throws here.
			get { return md5.ToLower(); }
			set { md5 = value; }
		}

        public string Source
		{
			get { return source;}
			set { source = value; }
		}

        public string Destination
		{
			get { return destination;}
			set { destination = value; }
		}

        public string Direction
		{
			get { return direction;}
			set { direction = value; }
		}

        public string DateStamp
		{
			get { return dateStamp;}
			set { dateStamp = value; }
		}


        public string FilePath
		{
			get { return filePath;}
			set { filePath = value; }
		}

		public string FileName
		{
			get 
			{ 
				try
				{
					// With no '/' LastIndexOf gives -1, so the +1 yields 0 and the whole path is
					// returned; "rec/a.gsm" gives "a.gsm". The catch covers a null path.
					return filePath.Substring(filePath.LastIndexOf('/')+1);
				}
				catch
				{
					return "";
				} 
			}
			set { filePath = value; }
		}

        public string FileSize
		{
			get 
			{
				if(string.IsNullOrEmpty(fileSize))
				{
					return Goodies.ShowNiceSize(0,2);
				}
				else
				{
					// A non-numeric value makes double.Parse throw, and nothing catches it; "2048"
					// becomes "2 Kb".
					return Goodies.ShowNiceSize(double.Parse(fileSize),2); 
				}
			}
			set { fileSize = value; }
		}

        public string FileSizeInBytes
        {
            get
            {
                if (string.IsNullOrEmpty(fileSize))
                {
                    return "0";
                }
                else
                {
                    return fileSize;
                }
            }
            set { fileSize = value; }
        }

        public string Duration
        {
            get
            {
                // Estimates length from the byte count: 33000 bytes gives 20 seconds through
                // GSMSizeToSeconds, shown as "20 sec".
                return Goodies.SecondsToTime(Goodies.GSMSizeToSeconds(string.IsNullOrEmpty(fileSize) ? 0 : double.Parse(fileSize)));

            }
            set { fileSize = value; }
        }

		public string HasComment
		{
			get { return hasComment;}
			set { hasComment = value; }
		}

        public string Flagged
		{
			get { return flagged;}
			set { flagged = value; }
		}

        public string UniqueID
		{
			get { return uniqueID;}
			set { uniqueID = value; }
		}

        public string IsDeleted
		{
			get { return isDeleted;}
			set { isDeleted = value; }
		}


	}
}
