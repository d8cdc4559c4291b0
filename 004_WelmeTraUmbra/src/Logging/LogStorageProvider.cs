using WelmeTra.Logging;

namespace WelmeTra.Umbra.Logging
{
    /// <summary>
    /// A class for filling the log console
    /// </summary>
    public class LogStorageProvider : ILogger
    {
        /// <summary>
        /// Underlying store
        /// </summary>
        LogStorage storage;

        /// <summary>
        /// Creates the log observer
        /// </summary>
        /// <param name="storage">The underlying store</param>
        public LogStorageProvider(LogStorage storage)
        {
            // Registering before the storage field is assigned means an entry logged at that
            // moment would find no storage yet.
            Log.TheLog.Add(this);
            this.storage = storage;
        }

        /// <summary>
        /// Logs an entry
        /// </summary>
        /// <param name="entry"></param>
        public void LogEntry(WelmeTra.Logging.LogEntry entry)
        {
            this.storage.Add(entry);
        }
    }
}
