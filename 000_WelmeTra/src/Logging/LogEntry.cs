using System;

namespace WelmeTra.Logging
{
    /// <summary>
    /// One entry of the log
    /// </summary>
    public class LogEntry
    {
        /// <summary>
        /// Creates a log entry, stamped with the current time
        /// </summary>
        /// <param name="message">The message</param>
        /// <param name="level">The level</param>
        public LogEntry(string message, LogLevel level)
        {
            this.Message = message;
            this.Level = level;
            this.Created = DateTime.Now;
        }

        /// <summary>
        /// Gets the message
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the level
        /// </summary>
        public LogLevel Level { get; private set; }

        /// <summary>
        /// Gets the point in time when the entry was created
        /// </summary>
        public DateTime Created { get; private set; }

        /// <summary>
        /// Creates a log entry with a formatted message
        /// </summary>
        /// <param name="level">The level</param>
        /// <param name="format">The format of the message</param>
        /// <param name="args">The values for the format</param>
        /// <returns>The log entry</returns>
        public static LogEntry Format(LogLevel level, string format, params object[] args)
        {
            return new LogEntry(string.Format(format, args), level);
        }
    }
}
