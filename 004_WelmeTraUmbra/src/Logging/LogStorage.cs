using WelmeTra.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelmeTra.Umbra.Logging
{
    /// <summary>
    /// Umbra implementation of a log storage
    /// </summary>
    public class LogStorage : ILogStorage
    {
        /// <summary>
        /// The maximum entries
        /// </summary>
        public const int MaximumEntries = 100;

        /// <summary>
        /// How many to trim off
        /// </summary>
        public const int TrimEntries = 10;

        /// <summary>
        /// Events
        /// </summary>
        public event EventHandler EntryAdded;

        /// <summary>
        /// The entries
        /// </summary>
        List<LogEntry> entries = new List<LogEntry>();
        public List<LogEntry> Entries
        {
            get
            {
                // Returns a copy taken under the lock, so callers can enumerate it while other
                // threads keep adding entries.
                lock(entries)
                {
                    return this.entries.ToList();
                }
            }
        }

        /// <summary>
        /// Adds an entry
        /// </summary>
        /// <param name="entry"></param>
        public void Add(LogEntry entry)
        {
            lock (this.entries)
            {
                this.entries.Add(entry);
                if (this.entries.Count > MaximumEntries)
                {
                    // Once the list passes 100 entries, the oldest 10 are dropped. For example,
                    // adding the 101st entry leaves 91. They are dropped in place, so every
                    // thread locks the same list.
                    this.entries.RemoveRange(0, TrimEntries);
                }

                // EntryAdded is raised while the lock is held, so handlers run under it and delay
                // other writers until they return.
                this.OnEntryAdded();
            }
        }

        /// <summary>
        /// Called on event added.
        /// </summary>
        private void OnEntryAdded()
        {
            var handler = this.EntryAdded;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Starts the log manager
        /// </summary>
        /// <param name="core"></param>
        public static void Start(UmbraCore core)
        {
            // The provider subscribes itself to the global log in its constructor, so no reference
            // to it needs to be kept.
            var storage = new LogStorage();
            new LogStorageProvider(storage);
            core.AddInstance<LogStorage>(storage);
        }
    }
}
