namespace WelmeTra.Logging
{
    /// <summary>
    /// Receives the entries of the log
    /// </summary>
    public interface ILogProvider
    {
        /// <summary>
        /// Starts the log provider
        /// </summary>
        void Start();

        /// <summary>
        /// Shuts the log provider down
        /// </summary>
        void Shutdown();

        /// <summary>
        /// Stores or shows a log entry
        /// </summary>
        /// <param name="entry">The entry</param>
        void DoLog(LogEntry entry);
    }
}
