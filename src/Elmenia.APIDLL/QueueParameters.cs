namespace Elmenia.APIDLL
{
    /// <summary>
    /// Queue Parameters object.
    /// </summary>
    public class QueueParameters
    {
        /// <summary>
        /// Every field starts empty rather than null. Holdtime relies on this to report 0 for an
        /// unset value.
        /// </summary>
        private string queue = "";
        private string max = "";
        private string calls = "";
        /// <summary>
        /// Holds raw seconds. Holdtime formats it through Goodies.SecondsToTime and treats null or
        /// empty as 0, while HoldtimeSeconds returns it unchanged. Non-numeric text makes
        /// double.Parse throw when Holdtime is read, not when it is set.
        /// </summary>
        private string holdtime = "";
        private string completed = "";
        private string abandoned = "";

        /// <summary>
        /// Creates a new queue parameters instance.
        /// </summary>
        public QueueParameters()
        {
        }
        #region Properties

        /// <summary>
        /// Gets or sets the name of the queue <see cref="string"/>.
        /// </summary>
        public string Queue { get { return queue; } set { queue = value; } }
        /// <summary>
        /// Gets or sets the maxium number of calls allowed in the queue <see cref="string"/>.
        /// </summary>
        public string Max { get { return max; } set { max = value; } }
        /// <summary>
        /// Gets or sets the number of queued calls <see cref="string"/>.
        /// </summary>
        public string Calls { get { return calls; } set { calls = value; } }
        /// <summary>
        /// Gets or sets the average time calls have spent in this Queue <see cref="string"/>.
        /// </summary>
        public string Holdtime { get { return Goodies.SecondsToTime(string.IsNullOrEmpty(holdtime) ? 0 : double.Parse(holdtime)); } set { holdtime = value; } }
        /// <summary>
        /// Gets or sets the average time calls have spent in this Queue <see cref="string"/>.
        /// </summary>
        public string HoldtimeSeconds { get { return holdtime; } set { holdtime = value; } }
        /// <summary>
        /// Gets or sets the number of completed calls <see cref="string"/>.
        /// </summary>
        public string Completed { get { return completed; } set { completed = value; } }
        /// <summary>
        /// Gets or sets the number of calls abandoned <see cref="string"/>.
        /// </summary>
        public string Abandoned { get { return abandoned; } set { abandoned = value; } }

        #endregion
    }
}
