using System.Collections.Generic;

namespace WelmeTra.Logging
{
    /// <summary>
    /// The log, which hands every entry to its providers
    /// </summary>
    public class Log
    {
        /// <summary>
        /// The providers; entries come from several threads, so access is locked
        /// </summary>
        private List<ILogProvider> providers = new List<ILogProvider>();

        /// <summary>
        /// Gets the one shared log
        /// </summary>
        public static Log TheLog { get; } = new Log();

        /// <summary>
        /// Starts a provider and adds it to the log
        /// </summary>
        /// <param name="provider">The provider</param>
        public void AddLogProvider(ILogProvider provider)
        {
            provider.Start();
            lock (this.providers)
            {
                this.providers.Add(provider);
            }
        }

        /// <summary>
        /// Hands the entry to every provider
        /// </summary>
        /// <param name="entry">The entry</param>
        public void LogEntry(LogEntry entry)
        {
            // The providers are called outside the lock, so a provider that waits for another
            // thread cannot block that thread's own log calls.
            ILogProvider[] current;
            lock (this.providers)
            {
                current = this.providers.ToArray();
            }

            foreach (var provider in current)
            {
                provider.DoLog(entry);
            }
        }
    }
}
