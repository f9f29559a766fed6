namespace Elmenia.APIDLL
{
    /// <summary>
    /// Queued Call object.
    /// </summary>
    public class QueuedCall
    {
        /// <summary>
        /// Every field starts empty rather than null. Wait relies on this to report 0 for an unset
        /// value.
        /// </summary>
        private string queue = "";
        private string position = "";
        private string channel = "";
        private string callerID = "";
        private string callerIDName = "";
        /// <summary>
        /// Holds raw seconds. Wait formats it through Goodies.SecondsToTime and treats null or
        /// empty as 0, while WaitSeconds returns the stored text unchanged. Non-numeric text throws
        /// from double.Parse only when Wait is read.
        /// </summary>
        private string wait = "";



        /// <summary>
        /// Creates a new queued call instance.
        /// </summary>
        public QueuedCall()
        {
        }
        #region Properties

        /// <summary>
        /// Gets or sets the name of the queue this call is waiting in <see cref="string"/>.
        /// </summary>
        public string Queue { get { return queue; } set { queue = value; } }
        /// <summary>
        /// Gets or sets the position in the queue of this call <see cref="string"/>.
        /// </summary>
        public string Position { get { return position; } set { position = value; } }
        /// <summary>
        /// Gets or sets the channel of this queued call <see cref="string"/>.
        /// </summary>
        public string Channel { get { return channel; } set { channel = value; } }
        /// <summary>
        /// Gets or sets the caller id of this queue call <see cref="string"/>.
        /// </summary>
        public string CallerID { get { return callerID; } set { callerID = value; } }
        /// <summary>
        /// Gets or sets the name of calling number <see cref="string"/>.
        /// </summary>
        public string CallerIDName { get { return callerIDName; } set { callerIDName = value; } }
        /// <summary>
        /// Gets the time this call has been waiting in the queue as formatted time, or sets it in seconds <see cref="string"/>.
        /// </summary>
        public string Wait { get { return Goodies.SecondsToTime(string.IsNullOrEmpty(wait) ? 0 : double.Parse(wait)); } set { wait = value; } }
        /// <summary>
        /// Gets or sets the time in seconds this call has been waiting in the queue <see cref="string"/>.
        /// </summary>
        public string WaitSeconds { get { return wait; } set { wait = value; } }

        #endregion
    }
}
