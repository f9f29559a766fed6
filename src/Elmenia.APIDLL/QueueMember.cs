using System;

namespace Elmenia.APIDLL
{
    /// <summary>
    /// Queue Member object.
    /// </summary>
    public class QueueMember
    {
        /// <summary>
        /// Every field starts as an empty string, so a getter gives null only when a caller has set
        /// null.
        /// </summary>
        private string queue = "";
        private string location = "";
        private string membership = "";
        private string penalty = "";
        private string callsTaken = "";
        private string lastCall = "";
        private string status = "";
        private string paused = "";
        private string callerID = "";
        private string groupId = "";
        private string groupName = "";
        private string extension = "";
        private string answeredcalls = "";



        public QueueMember()
        {
        }
        #region Properties

        /// <summary>
        /// Gets or sets the queue name <see cref="string"/>.
        /// </summary>
        public string Queue { get { return queue; } set { queue = value; } }
        /// <summary>
        /// Gets or sets the queue member location <see cref="string"/>.
        /// </summary>
        public string Location { get { return location; } set { location = value; } }
        /// <summary>
        /// Gets or sets the queue member membership <see cref="string"/>.
        /// </summary>
        public string Membership { get { return membership; } set { membership = value; } }
        /// <summary>
        /// Gets or sets the queue member penalty <see cref="string"/>.
        /// </summary>
        public string Penalty { get { return penalty; } set { penalty = value; } }
        /// <summary>
        /// Gets or sets the queue number of calls taken <see cref="string"/>.
        /// </summary>
        public string CallsTaken { get { return callsTaken; } set { callsTaken = value; } }
        /// <summary>
        /// Gets or sets the queue last call time <see cref="string"/>.
        /// </summary>
        public string LastCall
        { 
            get
            {
                // Both "0" and the empty default give the literal "0" without conversion, so an
                // unset member never reaches double.Parse.
                if (lastCall != "0" && lastCall != "")
                {
                    // The field holds raw seconds. Any other non-numeric text makes double.Parse
                    // throw when this property is read, not when it is set.
                    return Goodies.SecondsToDate(double.Parse(lastCall));
                }
                else
                {
                    return "0";
                }
            }
            set
            {
                // Stores the raw text unchanged. LastCallSeconds reads the same field back without
                // conversion.
                lastCall = value;
            }
        }
        /// <summary>
        /// Gets or sets the queue last call time in seconds <see cref="string"/>.
        /// </summary>
        public string LastCallSeconds { get { return lastCall; } set { lastCall = value; } }
        /// <summary>
        /// Gets or sets the queue member status <see cref="string"/>.
        /// </summary>
        public string Status { get { return status; } set { status = value; } }
        /// <summary>
        /// Gets or sets the queue member paused <see cref="string"/>.
        /// </summary>
        public string Paused { get { return paused; } set { paused = value; } }
        /// <summary>
        /// Gets or sets the queue member caller id <see cref="string"/>.
        /// </summary>
        public string CallerID { get { return callerID; } set { callerID = value; } }
        /// <summary>
        /// Gets or sets the queue member group id <see cref="string"/>.
        /// </summary>
        public string GroupID { get { return groupId; } set { groupId = value; } }
        /// <summary>
        /// Gets or sets the queue member group name <see cref="string"/>.
        /// </summary>
        public string GroupName { get { return groupName; } set { groupName = value; } }
        /// <summary>
        /// Gets or sets the queue member answeredcalls <see cref="string"/>.
        /// </summary>
        public string AnsweredCalls { get { return answeredcalls; } set { answeredcalls = value; } }
        /// <summary>
        /// Gets or sets the queue member extension <see cref="string"/>.
        /// </summary>
        public string Extension
        {
            get { return extension; }
            set
            {
                // Normalises a channel to its bare extension, e.g. "SIP/1001@from-queue " becomes
                // "1001". A null value throws here.
                string strExtension = value;
                // Removes every "SIP/", not only a leading one. The match is case-sensitive, so
                // "sip/" is kept.
                strExtension = strExtension.Replace("SIP/", string.Empty);

                // Keeps the text before the first '@'. A value without '@' is kept whole.
                strExtension = strExtension.Split('@')[0];
                // Trimming comes after the split, so spaces on either side of the number are
                // removed.
                strExtension = strExtension.Trim();
                
                extension = strExtension;
            }
        }

        #endregion
    }
}
