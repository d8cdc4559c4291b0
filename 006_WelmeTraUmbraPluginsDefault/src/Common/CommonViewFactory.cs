using System.Windows.Controls;

namespace WelmeTra.Umbra.Plugins.Default.Common
{
    /// <summary>
    /// Base for view factories whose view type has a parameterless constructor; the core handed in
    /// here is passed to every view it creates.
    /// </summary>
    public abstract class CommonViewFactory<T> : IViewFactory
        where T : CommonView, new()
    {
        UmbraCore core;

        /// <summary>
        /// Gets the Title
        /// </summary>
        public abstract string Title { get; }

        /// <summary>
        /// Creates an instance of common view factory
        /// </summary>
        /// <param name="core">Core object</param>
        public CommonViewFactory(UmbraCore core)
        {
            this.core = core;
        }

        /// <summary>
        /// Determines, if factory can create a view
        /// </summary>
        /// <param name="project">Project</param>
        /// <param name="entity">Entity</param>
        /// <returns>true, if view can be created</returns>
        public abstract bool CanCreate(IProject project, IEntity entity);

        /// <summary>
        /// Creates the view
        /// </summary>
        /// <param name="panel">Panel</param>
        /// <param name="project">Project</param>
        /// <param name="entity">Entity</param>
        /// <returns>The view</returns>
        public IView CreateView(ContentControl panel, IProject project, IEntity entity)
        {
            // Core, Panel, Project and Entity must all be set before FillPanel runs, because views
            // read them while building their content.
            T retView = new T()
            {
                Core = core,
                Panel = panel,
                Project = project,
                Entity = entity
            };
            // FillPanel puts the view's control into the panel, so the returned view is already
            // shown.
            retView.FillPanel();

            return retView;
        }
    }
}
