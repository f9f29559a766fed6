namespace Elmenia.APIDLL
{
    /// <summary>
    /// An object represending an Asterisk Queue.
    /// </summary>
    public class Queue
    {
        /// <summary>
        /// Every field starts as an empty string, so a new Queue returns "" rather than null from
        /// each property until a setter stores null.
        /// </summary>
        public Queue()
        {}

        #region Properties

        /// <summary>
        /// Queue Name.
        /// </summary>
        private string queueName = "";

        /// <summary>
        /// Queue Description.
        /// </summary>
        private string description = "";

        /// <summary>
        /// Id.
        /// </summary>
        private string queueId = "";

        #endregion

        #region Publicly exposed variables

        /// <summary>
        /// Gets/sets the Id for this Queue.
        /// </summary>
        public string QueueId
        {
            get
            {
                return queueId;
            }
            set
            {
                // The value is stored exactly as given, with no trimming or validation. Assigning
                // null makes the getter return null.
                queueId = value;
            }
        }
        /// <summary>
        /// Gets/sets the Name for this queue.
        /// </summary>
        public string QueueName
        {
            get
            {
                return queueName;
            }
            set
            {
                // Stored unchecked like QueueId, so names are not required to be unique or
                // non-empty.
                queueName = value;
            }
        }
        /// <summary>
        /// Gets/sets the Description of this queue.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
        #endregion
    }
}
