/*
 * Runs the dialogs for creating or opening a project and hands the result to the core. Each flow
 * first asks the user, then uses a ProjectSelectionDialog owned by the application window to pick
 * a project factory, and calls Core.CreateProject or Core.OpenProject only when every dialog was
 * confirmed. Opening from a file and opening from a directory differ only in how the path is taken
 * from the file dialog and checked.
 */
using System.IO;
using System.Windows;
using Microsoft.Win32;

namespace WelmeTra.Umbra.Plugins.Default.ProjectDialog
{
    /// <summary>
    /// Lets the user create or open projects
    /// </summary>
    public class ProjectSelection : IProjectSelection
    {
        /// <summary>
        /// Gets or sets the core object
        /// </summary>
        public UmbraCore Core { get; set; }

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="core">Core object</param>
        public ProjectSelection(UmbraCore core)
        {
            this.Core = core;
        }

        /// <summary>
        /// Asks the user for a project type and creates the project
        /// </summary>
        public void CreateProject()
        {
            var dialog = new ProjectSelectionDialog();
            dialog.SelectionMode = ProjectSelectionMode.Create;
            dialog.Core = this.Core;
            dialog.Owner = this.Core.ApplicationWindow;

            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null as cancel.
            if (dialog.ShowDialog() == true)
            {
                if (dialog.SelectedProjectFactory != null)
                {
                    var factory = dialog.SelectedProjectFactory;
                    // Only factories implementing IGraphicalProjectFactory collect extra input;
                    // others get a default ProjectCreationData.
                    var graphicalFactory = factory as IGraphicalProjectFactory;
                    var creationData = new ProjectCreationData();
                    if (graphicalFactory != null)
                    {
                        creationData = graphicalFactory.RequestForCreationData();
                        // A null result is taken as the user cancelling, so no project is created.
                        if (creationData == null)
                        {
                            return;
                        }
                    }

                    // Both the default and the collected creation data reach Core.CreateProject
                    // here.
                    this.Core.CreateProject(dialog.SelectedProjectFactory, creationData);
                }
            }
        }

        /// <summary>
        /// Asks the user for a project file and opens it
        /// </summary>
        public void OpenProjectFromFile()
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.RestoreDirectory = true;
            fileDialog.Title = "Projektdatei auswählen";
            fileDialog.Filter = "Alle Dateien (*.*)|*.*";

            // Passing the application window makes it the owner of the file dialog.
            if (fileDialog.ShowDialog(this.Core.ApplicationWindow) == true)
            {
                var path = fileDialog.FileName;
                // A missing file shows a message and opens nothing.
                if (File.Exists(path))
                {
                    var dialog = new ProjectSelectionDialog();
                    dialog.SelectionMode = ProjectSelectionMode.Open;
                    // The dialog receives the path in Open mode; the factory chosen there is
                    // passed with the same path to Core.OpenProject.
                    dialog.ProjectPath = path;
                    dialog.Owner = this.Core.ApplicationWindow;
                    dialog.Core = this.Core;

                    if (dialog.ShowDialog() == true)
                    {
                        var factory = dialog.SelectedProjectFactory;
                        this.Core.OpenProject(factory, path);
                    }
                }
                else
                {
                    MessageBox.Show("Die angegebene Datei existiert nicht.");
                }
            }
        }

        /// <summary>
        /// Asks the user for a project directory and opens it
        /// </summary>
        public void OpenProjectFromDirectory()
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.RestoreDirectory = true;
            fileDialog.FileName = string.Empty;
            fileDialog.Filter = "Verzeichnis (*.*)|*.*";
            fileDialog.Title = "Projektverzeichnis auswählen";

            if (fileDialog.ShowDialog(this.Core.ApplicationWindow) == true)
            {
                // A file dialog is used to pick a folder: the directory of the chosen file becomes
                // the project path, e.g. selecting proj\notes.txt gives proj.
                var path = Path.GetDirectoryName(fileDialog.FileName);
                if (Directory.Exists(path))
                {
                    var dialog = new ProjectSelectionDialog();
                    dialog.SelectionMode = ProjectSelectionMode.Open;
                    dialog.ProjectPath = path;
                    dialog.Owner = this.Core.ApplicationWindow;
                    dialog.Core = this.Core;

                    if (dialog.ShowDialog() == true)
                    {
                        var factory = dialog.SelectedProjectFactory;
                        this.Core.OpenProject(factory, path);
                    }
                }
                else
                {
                    MessageBox.Show("Das angegebene Verzeichnis existiert nicht.");
                }
            }
        }
    }
}
