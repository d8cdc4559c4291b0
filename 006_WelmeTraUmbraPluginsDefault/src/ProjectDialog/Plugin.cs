/*
 * Adds the project commands to the application: Start registers a ProjectSelection with the core
 * and defers building three Datei-menu user actions until the core raises PluginLoadFinished. Each
 * action asks the core for an IProjectSelection when it runs and forwards to CreateProject,
 * OpenProjectFromDirectory or OpenProjectFromFile. Menu binding constraints refer to other actions
 * by identifier, so the identifiers used here must stay in step with one another.
 */
using System;
using WelmeTra.Umbra.Plugin;
using System.Windows;
using WelmeTra.Umbra.Gui.UserInterface;
using WelmeTra.Umbra.Gui.UserActions;

namespace WelmeTra.Umbra.Plugins.Default.ProjectDialog
{
    /// <summary>
    /// Definition of plugin to create project
    /// </summary>
    [UmbraPlugin]
    public class Plugin : IUmbraPlugin
    {
        /// <summary>
        /// Menu titles of the three actions, set as UserAction.Title below.
        /// </summary>
        public const string FileNewProject = "_Neues Projekt...";
        public const string FileFolderProject = "Projekt aus _Verzeichnis...";
        public const string FileFileProject = "Pr_ojekt aus Datei...";

        /// <summary>
        /// Starts the plugin
        /// </summary>
        /// <param name="core">Core object</param>
        public void Start(UmbraCore core)
        {
            // The instance keeps the core, which it later uses for the owner window and for
            // creating and opening projects.
            core.AddInstance<ProjectSelection>(new ProjectSelection(core));
            // Deferred until plugin loading finishes, so the IUserInterface lookup and action
            // registration happen after Start rather than during it.
            core.PluginLoadFinished += (x, y) =>
            {
                // Add usercommands
                var userInterface = core.GetInstance<IUserInterface>();

                // Command to create project
                var createProject = new UserAction("Application_NewProject");
                createProject.Title = FileNewProject;
                createProject.Action =
                    () =>
                    {
                        // Resolved at click time; if no IProjectSelection is registered then,
                        // clicking does nothing.
                        var creator = core.GetInstance<IProjectSelection>();
                        if (creator != null)
                        {
                            creator.CreateProject();
                        }
                    };
                createProject.Bindings.Add(
                    new MenuBinding("_Datei").Add(
                    new MenuBindingConstraint()
                    {
                        Position = MenuBindingConstraintPosition.BeforeReference,
                        ReferenceIdentifier = "Application_Close"
                    }));
                userInterface.AddUserAction(createProject);

                var openFolderProject = new UserAction("Application_OpenFolderProject");
                openFolderProject.Title = FileFolderProject;
                openFolderProject.Action =
                    () =>
                    {
                        var creator = core.GetInstance<IProjectSelection>();
                        if (creator != null)
                        {
                            creator.OpenProjectFromDirectory();
                        }
                    };
                // Refers to Application_NewProject by identifier, so renaming createProject's
                // identifier would also require changing this constraint.
                openFolderProject.Bindings.Add(
                    new MenuBinding("_Datei").Add(
                    new MenuBindingConstraint()
                    {
                        Position = MenuBindingConstraintPosition.AfterReference,
                        ReferenceIdentifier = "Application_NewProject"
                    }).Add(
                    new MenuBindingConstraint()
                    {
                        Position = MenuBindingConstraintPosition.BeforeReference,
                        ReferenceIdentifier = "Application_Close"
                    }));
                userInterface.AddUserAction(openFolderProject);

                var openFileProject = new UserAction("Application_OpenFileProject");
                openFileProject.Title = FileFileProject;
                openFileProject.Action =
                    () =>
                    {
                        var creator = core.GetInstance<IProjectSelection>();
                        if (creator != null)
                        {
                            creator.OpenProjectFromFile();
                        }
                    };
                // Anchored only to the folder action; with the other constraints this asks for the
                // menu order new project, open from file, open from folder, then
                // Application_Close.
                openFileProject.Bindings.Add(
                    new MenuBinding("_Datei").Add(
                    new MenuBindingConstraint()
                    {
                        Position = MenuBindingConstraintPosition.BeforeReference,
                        ReferenceIdentifier = "Application_OpenFolderProject"
                    }));
                userInterface.AddUserAction(openFileProject);
            };
        }
    }
}
