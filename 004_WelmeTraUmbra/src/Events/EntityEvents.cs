/*
 * Central hub for entity and project events, run as a plugin. On Start it registers itself in the
 * core's instance container, and other code then fetches it with GetInstance<EntityEvents>() and
 * calls its On... methods to raise the matching events. Each raiser copies the event delegate to a
 * local before the null check, so a handler that unsubscribes between the check and the call
 * cannot cause a null reference. The only state kept is the project of the latest selection, which
 * turns entity selections into project selection changes.
 */
using WelmeTra.Umbra.Plugin;
using System;

namespace WelmeTra.Umbra.Events
{
    /// <summary>
    /// Events concerning entities
    /// </summary>
    [UmbraPlugin]
    public class EntityEvents : IUmbraPlugin
    {
        /// <summary>
        /// UmbraCore raises this with a null entity when a project is added or unloaded, so
        /// handlers must accept a null Entity.
        /// </summary>
        public event EventHandler<EntityTreeChangedEventArgs> EntityTreeHasChanged;
        public event EventHandler<EntityEventArgs> EntitySelected;
        public event EventHandler<EntityEventArgs> EntityDoubleClicked;
        public event EventHandler<EntityEventArgs> ProjectSelectionChanged;
        public event EventHandler<EntityEventArgs> ProjectIsDirtyChanged;
        public event EventHandler<ProjectEventArgs> ProjectCreated;

        /// <summary>
        /// Starts null, so the first selection with a non-null project also raises
        /// ProjectSelectionChanged; compared by reference.
        /// </summary>
        private IProject selectedProject;

        #region IUmbraPlugin Members

        public void Start(UmbraCore core)
        {
            // UmbraCore's project methods look this instance up by type, so they work only after
            // this plugin has been started.
            core.AddInstance<EntityEvents>(this);
        }
        #endregion

        public void OnEntityTreeHasChanged(IEntity entity, ChangeType type)
        {
            var handler = this.EntityTreeHasChanged;
            if (handler != null)
            {
                handler(this, new EntityTreeChangedEventArgs() { Entity = entity, Change = type });
            }
        }

        public void OnEntitySelected(IProject project, IEntity entity)
        {
            // Fire event
            var handler = this.EntitySelected;
            if (handler != null)
            {
                // EntitySelected always fires first; selecting two entities of the same project
                // raises EntitySelected twice and ProjectSelectionChanged at most once.
                handler(this, new EntityEventArgs(project, entity));
            }

            // Trigger selection changed behavior
            if (project != this.selectedProject)
            {
                this.OnProjectSelectionChanged(project, entity);
                // Updated only after the change event, e.g. selecting in A, B, then A raises three
                // selection changes.
                this.selectedProject = project;
            }
        }

        public void OnEntityDoubleClicked(IProject project, IEntity entity)
        {
            var handler = this.EntityDoubleClicked;
            if (handler != null)
            {
                handler(this, new EntityEventArgs(project, entity));
            }
        }

        /// <summary>
        /// Called on project selection changed
        /// </summary>
        /// <param name="project"></param>
        /// <param name="entity"></param>
        public void OnProjectSelectionChanged(IProject project, IEntity entity)
        {
            EventHandler<EntityEventArgs> handler = this.ProjectSelectionChanged;
            if (handler != null)
            {
                handler(this, new EntityEventArgs(project, entity));
            }
        }

        /// <summary>
        /// Called when the dirty state of a project has changed
        /// </summary>
        /// <param name="project"></param>
        public void OnProjectIsDirtyChanged(IProject project)
        {
            EventHandler<EntityEventArgs> handler = this.ProjectIsDirtyChanged;
            if (handler != null)
            {
                // The entity is null because the dirty flag belongs to the project as a whole.
                handler(this, new EntityEventArgs(project, null));
            }
        }

        /// <summary>
        /// Called on after project creation - now our editors and
        /// plugins related to project may search the entity graph
        /// for new project nodes
        /// </summary>
        /// <param name="project"></param>
        public void OnAfterProjectCreated(IProject project)
        {
            EventHandler<ProjectEventArgs> handler = this.ProjectCreated;
            if (handler != null)
            {
                handler(this, new ProjectEventArgs(project));
            }
        }
    }
}
