using System;

namespace WelmeTra.Umbra.Events
{
	/// <summary>
	/// This class stores the event arguments for a project event
	/// </summary>
	public class ProjectEventArgs : EventArgs
	{
		/// <summary>
		/// Stores the project related to the event
		/// </summary>
		public IProject Project
		{
			get;
			private set;
		}

        /// <summary>
        /// Stores the projct event arguments
        /// </summary>
        /// <param name="project"></param>
        public ProjectEventArgs(IProject project)
		{
			// The project is fixed at construction; handlers cannot replace it because the setter
			// is private.
			this.Project = project;
		}
	}
}
