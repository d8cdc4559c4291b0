using WelmeTra.Umbra.Common;
using System;

namespace WelmeTra.Umbra
{
    /// <summary>
    /// Opened project
    /// </summary>
    public class OpenedProject : CommonEntity
    {
        /// <summary>
        /// Underlying project
        /// </summary>
        private IProject project;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="project"></param>
        public OpenedProject(IProject project)
            : base(project.Children)
        {
            // Project.Children is shared as this entity's children, and the title is copied once,
            // so later renames of the project do not appear here.
            this.project = project;
            this.Project = project;
            this.Title = this.Project.Title;
        }

        /// <summary>
        /// The project
        /// </summary>
        public IProject Project { get; set; }

        /// <summary>
        /// Gets or sets the project factory
        /// </summary>
        public IProjectFactory ProjectFactory { get; set; }

        /// <summary>
        /// State of the project
        /// </summary>
        public ProjectState State { get; set; }

        /// <summary>
        /// Gets or sets the path
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// The event is raised only when the value actually changes, so setting the same value
        /// twice notifies only once.
        /// </summary>
        private bool isDirty = false;
        public bool IsDirty
        {
            get
            {
                return this.isDirty;
            }
            set
            {
                var oldValue = this.isDirty;
                this.isDirty = value;
                if(oldValue != value)
                {
                    this.OnIsDirtyChanged();
                }
            }
        }

        public event EventHandler IsDirtyChanged;
        private void OnIsDirtyChanged()
        {
            var handler = this.IsDirtyChanged;
            if(handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
