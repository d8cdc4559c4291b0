using System;
using System.Collections.Generic;
using WelmeTra.Logging;

namespace WelmeTra.Umbra.Logging
{
	/// <summary>
	/// This is a log use to specify the log information
	/// </summary>
	public interface ILogStorage
	{
		/// <summary>
		/// The entries found in the log
		/// </summary>
		List<LogEntry> Entries
		{
			// Entries grows as EntryAdded is raised, and callers receive the mutable list itself.
			get;
		}

		/// <summary>
		/// The change event is sent when a new log entry is added
		/// </summary>
		event EventHandler EntryAdded;
	}
}
