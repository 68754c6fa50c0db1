namespace ZallaTec
{
    /// <summary>
    /// Counts start at zero and are public fields with no bounds checks, so callers may set them to
    /// any value, including negatives; TotalChecks is derived rather than stored.
    /// </summary>
    internal class GroupItem
    {
        /// <summary>
        /// Gets the total checks.
        /// </summary>
        /// <value>
        /// The total checks.
        /// </value>
        public int TotalChecks { get => AccessGranted + AccessDenied; }
        /// <summary>
        /// The access denied
        /// </summary>
        public int AccessDenied;
        /// <summary>
        /// The access granted
        /// </summary>
        public int AccessGranted;
        /// <summary>
        /// The description
        /// </summary>
        public string Description;
        /// <summary>
        /// The identifier
        /// </summary>
        public string Id;

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupItem"></see> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="description">The description.</param>
        public GroupItem(string id, string description)
        {
            Id = id;
            Description = description;
            // Explicit zeroing here keeps TotalChecks at 0 for a fresh group; int fields already
            // default to 0.
            AccessGranted = 0;
            AccessDenied = 0;
        }
    }
}
