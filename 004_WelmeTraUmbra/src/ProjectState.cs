using System;

namespace WelmeTra.Umbra
{
	/// <summary>
	/// The state of a project
	/// </summary>
	[Flags]
	public enum ProjectState
	{
		/// <summary>
		/// This is a flag enum, so None is the zero value meaning no flags are set.
		/// </summary>
		None = 0,
		Loaded = 1
	}
}
