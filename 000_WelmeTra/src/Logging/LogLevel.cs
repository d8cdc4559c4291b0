namespace WelmeTra.Logging
{
    /// <summary>
    /// The level of a log entry
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Information about the normal run
        /// </summary>
        Info,

        /// <summary>
        /// An error has occured
        /// </summary>
        Error
    }
}
