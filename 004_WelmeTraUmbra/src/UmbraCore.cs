/*
 * Central object of the program: a typed instance container that plugins fill, the list of opened
 * projects, and optional GUI hooks. Initialize must run first: it starts the log storage, loads
 * and starts plugins, then raises PluginLoadFinished. The project methods wrap an IProject in an
 * OpenedProject, add it to OpenedProjects, forward its dirty changes, and report tree changes
 * through the EntityEvents instance taken from the container, so they depend on that plugin having
 * registered itself.
 */
using WelmeTra.Collections;
using WelmeTra.Logging;
using WelmeTra.Umbra.Events;
using WelmeTra.Umbra.Logging;
using WelmeTra.Umbra.Plugin;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Markup;

namespace WelmeTra.Umbra
{
    /// <summary>
    /// Base class for umbra's core
    /// </summary>
    public class UmbraCore
    {
        #region Eventsp

        public event EventHandler PluginLoadFinished;

        #endregion

        #region Propeties

        /// <summary>
        /// Gets or sets the Plugin manager
        /// </summary>
        public PluginManager PluginManager { get; private set; }

        /// <summary>
        /// Gets the list with the open projects
        /// </summary>
        public ObservableCollection<IEntity> OpenedProjects { get { return this.openedProjects; } }

        #endregion

        #region Core interfaces

        /// <summary>
        /// Gets or sets the window
        /// </summary>
        public Window ApplicationWindow { get; set; }

        /// <summary>
        /// The place for work areas (like tabs)
        /// </summary>
        public IAddChild WorkPlaceContainer { get; set; }

        /// <summary>
        /// Are we driven by a gui?
        /// </summary>
        public bool HasGUI
        {
            get
            {
                // True only when both are set; a window without a work place container counts as
                // no GUI.
                return this.WorkPlaceContainer != null && this.ApplicationWindow != null;
            }
        }

        #endregion

        /// <summary>
        /// Gets an instance for a certain type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetInstance<T>()
        {
            return this.InstanceContainer.Get<T>();
        }

        /// <summary>
        /// Gets all instances of a certain type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public IEnumerable<T> GetInstances<T>()
        {
            return this.InstanceContainer.GetAll<T>();
        }

        /// <summary>
        /// Adds an instance
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item"></param>
        public void AddInstance<T>(T item)
        {
            this.InstanceContainer.Add(item);
        }

        /// <summary>
        /// The instance container
        /// </summary>
        private TypedContainer InstanceContainer = new TypedContainer();

        /// <summary>
        /// Opened projects
        /// </summary>
        private ObservableCollection<IEntity> openedProjects = new ObservableCollection<IEntity>();

        /// <summary>
        /// Initialize the gui
        /// </summary>
        public void Initialize()
        {
            // Started before the plugins, so its provider is already registered with Log.TheLog
            // when plugins log their start messages.
            LogStorage.Start(this);

            this.PluginManager = new PluginManager();
            this.PluginManager.FindAndLoadPlugins(this);

            Log.TheLog.LogEntry(new LogEntry(Localization_Umbra.Umbra_Initialized, LogLevel.Info));

            // Raised last, after every plugin's Start has returned without throwing.
            this.OnPluginLoadFinished();
        }

        private void OnPluginLoadFinished()
        {
            var handler = this.PluginLoadFinished;
            if(handler != null)
            {
                try
                {
                    handler(this, EventArgs.Empty);
                }
                catch(Exception x)
                {
                    // A failing handler is shown to the user and then rethrown, so Initialize
                    // fails as well.
                    MessageBox.Show(x.ToString());
                    throw;
                }
            }
        }

        public OpenedProject CreateProject(IProjectFactory projectFactory, ProjectCreationData data)
        {
            var project = projectFactory.Create(data);
            var openedProject = new OpenedProject(project);

            openedProject.ProjectFactory = projectFactory;
            openedProject.Project = project;
            openedProject.State = ProjectState.Loaded;
            // Dirty changes on the wrapper are forwarded to EntityEvents with the underlying
            // IProject.
            openedProject.IsDirtyChanged += this.OnOpenedProjectIsDirtyChanged;

            this.OpenedProjects.Add(openedProject);
            var entityEvents = this.GetInstance<EntityEvents>();
            // A null entity with AddChild tells listeners that the top level list of projects
            // changed.
            entityEvents.OnEntityTreeHasChanged(null, ChangeType.AddChild);
            // ProjectCreated is raised before the project's own OnProjectCreated hook; OpenProject
            // raises neither.
            entityEvents.OnAfterProjectCreated(project);

            project.OnProjectCreated(this);

            return openedProject;
        }

        public OpenedProject OpenProject(IProjectFactory projectFactory, string path)
        {
            var project = projectFactory.Open(path);
            var openedProject = new OpenedProject(project);

            openedProject.ProjectFactory = projectFactory;
            openedProject.Project = project;
            openedProject.State = ProjectState.Loaded;
            openedProject.IsDirtyChanged += this.OnOpenedProjectIsDirtyChanged;

            this.OpenedProjects.Add(openedProject);
            this.GetInstance<EntityEvents>().OnEntityTreeHasChanged(null, ChangeType.AddChild);

            return openedProject;
        }

        public void UnloadProject(OpenedProject project)
        {
            // Unsubscribing first means later IsDirty changes on the removed wrapper no longer
            // raise ProjectIsDirtyChanged.
            project.IsDirtyChanged -= this.OnOpenedProjectIsDirtyChanged;
            this.OpenedProjects.Remove(project);
            // Raised even when the project was not in the list and Remove changed nothing.
            this.GetInstance<EntityEvents>().OnEntityTreeHasChanged(null, ChangeType.DeleteChild);
        }

        private void OnOpenedProjectIsDirtyChanged(object sender, EventArgs e)
        {
            var openedProject = sender as OpenedProject;
            // A sender that is not an OpenedProject still raises the event, with a null project.
            var project = openedProject == null ? null : openedProject.Project;
            this.GetInstance<EntityEvents>().OnProjectIsDirtyChanged(project);
        }

        public OpenedProject GetOpenedProject(IProject project)
        {
            // Skips entries that are not OpenedProject, matches the IProject by reference, and
            // returns the first match or null when none.
            return this.OpenedProjects.OfType<OpenedProject>().Where((x) => x.Project == project).FirstOrDefault();
        }
    }
}
