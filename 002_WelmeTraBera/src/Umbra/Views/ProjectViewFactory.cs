using WelmeTra.Umbra;
using WelmeTra.Umbra.Gui;
using WelmeTra.Umbra.Plugins.Default;
using WelmeTra.Umbra.Plugins.Default.Common;

namespace WelmeTra.Bera.Umbra.Views
{
    /// <summary>
    /// A factory for the project view
    /// </summary>
    public class ProjectViewFactory : CommonViewFactory<ProjectView, OpenedProject>
    {
        /// <summary>
        /// Initializes a new instance of the ProjectViewFactory class.
        /// </summary>
        /// <param name="core">The core</param>
        public ProjectViewFactory(UmbraCore core)
            : base(core, "Bera-Project")
        {
        }

        /// <summary>
        /// Returns, if factory can create a view
        /// </summary>
        /// <param name="project">Project used</param>
        /// <param name="entity">Entity to be viewed</param>
        /// <returns>True, if can create</returns>
        public override bool CanCreate(IProject project, IEntity entity)
        {
            OpenedProject projectEntity = entity as OpenedProject;

            if (projectEntity != null)
            {
                // Only projects of the Bera type get this view, so other plugins can supply views
                // for their own project entities.
                return projectEntity.Project is BeraProject;
            }

            // Entities that are not opened projects are left to other factories.
            return false;
        }
    }
}
