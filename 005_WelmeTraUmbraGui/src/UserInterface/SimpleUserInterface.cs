using WelmeTra.Test;
using WelmeTra.Umbra.Events;
using WelmeTra.Umbra.Gui.UserActions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace WelmeTra.Umbra.Gui.UserInterface
{
    /// <summary>
    /// Simple user interface
    /// </summary>
    public class SimpleUserInterface : IUserInterface
    {
        private WorkPlace workPlace;
        private Window applicationWindow;
        private List<UserActionInfo> userActionStorage;

        /// <summary>
        /// Event which is called when project user actions are requested
        /// </summary>
        public event EventHandler<UserActionCollectionEventArgs> RequestProjectUserActions;

        /// <summary>
        /// Event which is called when entity user actions are requested
        /// </summary>
        public event EventHandler<UserActionCollectionEventArgs> RequestEntityUserActions;

        /// <summary>
        /// Umbra core
        /// </summary>
        public UmbraCore Core { get; set; }

        /// <summary>
        /// Erstellt die Benutzeroberfläche
        /// </summary>
        /// <param name="core"></param>
        public SimpleUserInterface(UmbraCore core)
        {
            this.Core = core;
            this.userActionStorage = new List<UserActionInfo>();

            // Event handlers are wired only after all plugins have loaded, so EntityEvents and the
            // work place must exist by then; the focus handler below assumes the work place was set
            // by the window constructor.
            this.Core.PluginLoadFinished += (x, y) =>
            {
                var events = core.GetInstance<EntityEvents>();
                events.EntityDoubleClicked += (a, b) => this.OpenEntity(b.Project, b.Entity);

                events.ProjectSelectionChanged += (a, b) =>
                {
                    // Each selection change first drops the previous project's actions so that
                    // actions of different projects never pile up in the storage.
                    this.RemoveAllUserActions(UserActionLifeTime.ProjectSelection);
                    var collection = this.OnRequestProjectUserActions(UserActionLocation.Application, b.Project);

                    // A null collection from the request adds nothing, because AddUserActions
                    // returns an empty list for null.
                    this.AddUserActions(collection, UserActionLifeTime.ProjectSelection);
                    this.RefreshApplicationMenu();
                };

                events.EntitySelected += (a, b) =>
                {
                    this.RemoveAllUserActions(UserActionLifeTime.EntitySelection);
                    var collection = this.OnRequestEntityUserActions(UserActionLocation.Application, b.Project, b.Entity);

                    this.AddUserActions(collection, UserActionLifeTime.EntitySelection);
                    this.RefreshApplicationMenu();
                };

                if (core.HasGUI)
                {
                    // This handler dereferences workPlace, which only the WorkPlace constructor
                    // assigns; with the core-only constructor and a GUI it would be null here.
                    this.workPlace.ViewContainerFocusChanged += (a, b) =>
                    {
                        this.RemoveAllUserActions(UserActionLifeTime.ViewSelection);
                        UserActionCollection collection = new UserActionCollection();

                        // View actions are collected directly from the focused view rather than
                        // through an event, so only the current view contributes.
                        b.ViewContainer.CurrentView.GetViewUserActions(collection);

                        this.AddUserActions(collection, UserActionLifeTime.ViewSelection);
                        this.RefreshApplicationMenu();
                    };
                }
            };
        }

        /// <summary>
        /// Eclipse User Interface constructor
        /// </summary>
        /// <param name="workPlace"></param>
        public SimpleUserInterface(WorkPlace workPlace, Window window) : this(workPlace.Core)
        {
            this.applicationWindow = window;
            // Both handlers are removed again in OnClosed so the window holds no reference back to
            // this object after closing.
            this.applicationWindow.Closing +=OnClosing;
            this.applicationWindow.Closed += OnClosed;
            this.workPlace = workPlace;
            this.workPlace.KeyDown += (x, y) =>
            {
                var modifier = Keyboard.Modifiers;
                // The key is marked handled only when at least one shortcut matched, so unmatched
                // keys keep routing normally.
                y.Handled = this.CheckForKeyInput(y.Key, modifier);
            };
        }

        /// <summary>
        /// Refreshes the application menu
        /// </summary>
        private void RefreshApplicationMenu()
        {
            // Without a GUI there is no menu to rebuild, and the stored actions are kept anyway.
            if (this.Core.HasGUI)
            {
                MenuHelper.RefreshApplicationMenu(
                    this.workPlace.ApplicationMenu,
                    this.userActionStorage.Select(x => x.Definition));
            }
        }

        /// <summary>
        /// Shows a view in the user interface
        /// </summary>
        /// <param name="position">Dock position of view</param>
        /// <param name="factory">Factory creating the view to show</param>
        /// <param name="project">Project of the entity</param>
        /// <param name="entity">Entity to show</param>
        public IView Show(UIPosition position, IViewFactory factory, IProject project, IEntity entity)
        {
            if (this.Core.HasGUI)
            {
                Ensure.IsNotNull(factory);

                // Bottom and left panels only activate the view; only the main container also
                // takes keyboard focus.
                if (position == UIPosition.BottomPanel)
                {
                    return this.workPlace.BottomContainer.ActivateView(factory, project, entity);
                }

                if (position == UIPosition.LeftPanel)
                {
                    return this.workPlace.LeftContainer.ActivateView(factory, project, entity);
                }

                if (position == UIPosition.Main)
                {
                    IView dockView = this.workPlace.MainContainer.ActivateView(factory, project, entity);
                    this.workPlace.MainContainer.Focus();
                    return dockView;
                }
                else
                {
                    // Any position other than the three panels throws, but only with a GUI;
                    // without one every call returns null.
                    throw new InvalidOperationException(string.Format(
                        Localization_UmbraGui.UserInterface_InvalidPosition,
                        position.ToString()));
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Vorhandene User Action hinzufügen
        /// </summary>
        /// <param name="userActions"></param>
        /// <param name="lifeTime"></param>
        /// <returns></returns>
        public List<UserActionInfo> AddUserActions(UserActionCollection userActions, UserActionLifeTime lifeTime)
        {
            // Null input yields an empty list, never null, so callers can iterate the result
            // directly.
            if (userActions == null)
            {
                return new List<UserActionInfo>();
            }
            else
            {

                var result = new List<UserActionInfo>();
                foreach (var x in userActions)
                {
                    // Unlike AddUserAction this does not refresh the menu; callers adding batches
                    // refresh once afterwards.
                    result.Add(this.InternalAddUserAction(x, lifeTime));
                }

                return result;
            }
        }

        /// <summary>
        /// Adds a user action
        /// </summary>
        /// <param name="userAction"></param>
        /// <param name="lifeTrime"></param>
        /// <returns></returns>
        public UserActionInfo AddUserAction(UserAction userAction, UserActionLifeTime lifeTime)
        {
            var result = this.InternalAddUserAction(userAction, lifeTime);
            this.RefreshApplicationMenu();
            return result;
        }

        /// <summary>
        /// Adds a user action
        /// </summary>
        /// <param name="userAction"></param>
        /// <param name="lifeTrime"></param>
        /// <returns></returns>
        private UserActionInfo InternalAddUserAction(UserAction userAction, UserActionLifeTime lifeTime)
        {
            var result = new UserActionInfo()
            {
                Definition = userAction,
                LifeTime = lifeTime
            };

            this.userActionStorage.Add(result);
            return result;
        }

        /// <summary>
        /// Removes all user actions
        /// </summary>
        /// <param name="lifeTime"></param>
        public void RemoveAllUserActions(UserActionLifeTime lifeTime)
        {
            // ToList takes a snapshot first because removing from the list while enumerating the
            // Where query would throw.
            foreach (var x in this.userActionStorage.Where(x => x.LifeTime == lifeTime).ToList())
            {
                this.userActionStorage.Remove(x);
            }
        }

        /// <summary>
        /// Closes the application
        /// </summary>
        public void CloseApplication()
        {
            if (this.Core.HasGUI)
            {
                this.applicationWindow.Close();
            }
        }

        /// <summary>
        /// Opens entity
        /// </summary>
        /// <param name="entity"></param>
        private void OpenEntity(IProject project, IEntity entity)
        {
            if (project != null && entity != null)
            {
                var factory = project.GetDefaultView(entity);

                if (factory != null)
                {
                    this.Show(UIPosition.Main, factory, project, entity);
                }
            }
        }

        /// <summary>
        /// Requests user action at the ui
        /// </summary>
        /// <returns>Collection of user actions</returns>
        public UserActionCollection OnRequestProjectUserActions(UserActionLocation location, IProject project)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // instance even if a handler unsubscribes in between.
            var eventing = this.RequestProjectUserActions;

            return this.GetUserActionCollection(location, project, null, eventing);
        }

        /// <summary>
        /// Requests user action at the ui
        /// </summary>
        /// <returns>Collection of user actions</returns>
        public UserActionCollection OnRequestEntityUserActions(UserActionLocation location, IProject project, IEntity entity)
        {
            var eventing = this.RequestEntityUserActions;

            return this.GetUserActionCollection(location, project, entity, eventing);
        }

        /// <summary>
        /// Requests user action at the ui
        /// </summary>
        /// <returns>Collection of user actions</returns>
        private UserActionCollection GetUserActionCollection(UserActionLocation location, IProject project, IEntity entity, EventHandler<UserActionCollectionEventArgs> e)
        {
            // When nobody subscribes, the freshly created args are returned untouched, so the
            // result is whatever empty collection the args start with.
            UserActionCollectionEventArgs eventArgs = new UserActionCollectionEventArgs();
            // Check if null
            if (e != null)
            {
                eventArgs.Location = location;
                eventArgs.Project = project;
                eventArgs.Entity = entity;
                e(this, eventArgs);
            }

            return eventArgs.UserActions;
        }

        /// <summary>
        /// Gets context menu for given entity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public UserActions.UserActionCollection GetContextMenu(IProject project, IEntity entity)
        {
            return this.OnRequestEntityUserActions(UserActionLocation.EntityContext, project, entity);
        }

        /// <summary>
        /// Checks if there is key input
        /// </summary>
        /// <param name="key"></param>
        /// <param name="modifier"></param>
        /// <returns></returns>
        private bool CheckForKeyInput(Key key, ModifierKeys modifier)
        {
            bool handled = false;

            foreach (var x in this.userActionStorage)
            {
                // Every action whose shortcut matches runs, not just the first; two actions bound
                // to the same key and modifiers both execute.
                foreach (var shortCut in x.Definition.Bindings.OfType<ShortCutBinding>())
                {
                    // Modifiers are compared for equality, so Ctrl+Shift+S does not trigger a
                    // binding for Ctrl+S.
                    if (shortCut.Key == key && shortCut.Modifier == modifier)
                    {
                        x.Definition.Action();
                        handled = true;
                    }
                }
            }

            return handled;
        }

        /// <summary>
        /// Gets a user action
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private UserActionInfo GetUserAction(UserActionType type)
        {
            // With several actions of the same type the earliest added one wins.
            return this.userActionStorage.Where(x => x.Definition.ActionType == type).FirstOrDefault();
        }

        /// <summary>
        /// Executes user action defined by type
        /// </summary>
        /// <param name="userActionType"></param>
        public void ExecuteUserAction(UserActionType userActionType)
        {
            var userAction = this.GetUserAction(userActionType);
            if (userAction != null)
            {
                userAction.Definition.Action();
            }
        }

        /// <summary>
        /// Called when closing application
        /// </summary>
        /// <param name="src"></param>
        /// <param name="e"></param>
        protected void OnClosing(Object src, System.ComponentModel.CancelEventArgs e)
        {
            // Check for dirty views of main view container
            if (!this.workPlace.CloseAllViews())
            {
                e.Cancel = true;
                return;
            }

            // Check for dirty project...
            if (!this.CloseAllProjects())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Closes all opened projects and asks for saving dirty ones
        /// </summary>
        /// <returns>false, if the user cancelled closing</returns>
        private bool CloseAllProjects()
        {
            var events = this.Core.GetInstance<EntityEvents>();

            // ToList copies the set because UnloadProject changes OpenedProjects during the loop.
            foreach (var openedProject in this.Core.OpenedProjects.OfType<OpenedProject>().ToList())
            {
                // Selecting the project first swaps in its project user actions, so the
                // ProjectSave action executed below belongs to this project.
                events.OnProjectSelectionChanged(openedProject.Project, openedProject.Project);

                if (openedProject.IsDirty)
                {
                    var result = MessageBox.Show(
                        string.Format(
                            "Sollen die Änderungen im Projekt '{0}' gespeichert werden?",
                            openedProject.Project.Title),
                        "Änderungen speichern?",
                        MessageBoxButton.YesNoCancel,
                        MessageBoxImage.Question,
                        MessageBoxResult.Yes);

                    switch (result)
                    {
                        case MessageBoxResult.Yes:
                            this.ExecuteUserAction(UserActionType.ProjectSave);
                            break;
                        case MessageBoxResult.No:
                            break;
                        case MessageBoxResult.Cancel:
                            // Cancel stops at this project; projects already handled earlier in
                            // the loop stay unloaded.
                            return false;
                    }
                }

                // A project answered with No is unloaded without saving.
                this.Core.UnloadProject(openedProject);
            }

            return true;
        }

        /// <summary>
        /// Called when closing application
        /// </summary>
        /// <param name="src"></param>
        /// <param name="e"></param>
        protected void OnClosed(Object src, System.EventArgs e)
        {
            // Stop listening
            this.applicationWindow.Closing -= OnClosing;
            this.applicationWindow.Closed -= OnClosed;
        }

        /// <summary>
        /// Selects the entity
        /// </summary>
        /// <param name="entity"></param>
        public void Select(IEntity entity)
        {
        }
    }
}
