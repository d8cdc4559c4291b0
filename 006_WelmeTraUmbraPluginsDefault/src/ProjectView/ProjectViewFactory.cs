using System.Windows.Controls;

namespace WelmeTra.Umbra.Plugins.Default.ProjectView
{
    /// <summary>
    /// Factory for the project view, titled "Projektansicht".
    /// </summary>
    public class ProjectViewFactory : WelmeTra.Umbra.Plugins.Default.Common.CommonViewFactory<ProjectView>
    {
        public override string Title
        {
            get
            {
                return "Projektansicht";
            }
        }

        public ProjectViewFactory(UmbraCore core)
            : base(core)
        {
        }

        /// <summary>
        /// Offered only when neither a project nor an entity is selected.
        /// </summary>
        public override bool CanCreate(IProject project, IEntity entity)
        {
            return project == null && entity == null;
        }
    }
}
