using WelmeTra.Logging;

namespace WelmeTra.Umbra.Logging
{
    /// <summary>
    /// This log uses a in-memory storage to store the log entries, 
    /// so the user can watch the log of the program
    /// </summary>
    internal class LogStorageProvider : ILogProvider
    {
        /// <summary>
        /// The storage to store the log entries in
        /// </summary>
        LogStorage storage;

        /// <summary>
        /// Initializes the log provider
        /// </summary>
        /// <param name="storage"></param>
        public LogStorageProvider(LogStorage storage)
        {
            // The storage is assigned before registering, because once added to the log this
            // provider may receive DoLog calls that write into it.
            this.storage = storage;

            // Constructing the provider registers it with the global log as a side effect, so
            // callers need not add it themselves.
            Log.TheLog.AddLogProvider(this);
        }
        #region ILogProvider Members

        /// <summary>
        /// Starts the log provider
        /// </summary>
        public void Start()
        {
            // Do nothing
        }

        /// <summary>
        /// Shutsdown the log provider
        /// </summary>
        public void Shutdown()
        {
            // Do nothing
        }

        /// <summary>
        /// Adds a log entry to the log provider
        /// </summary>
        /// <param name="entry"></param>
        public void DoLog(LogEntry entry)
        {
            // Every entry goes straight into the in-memory storage; nothing is filtered or dropped
            // here.
            this.storage.Add(entry);
        }
        #endregion
    }
}
