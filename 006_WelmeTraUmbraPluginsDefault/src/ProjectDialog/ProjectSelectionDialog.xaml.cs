/*
 * Lets the user pick one project factory, either to create a new project or to open the one at
 * ProjectPath. The caller sets Core, ProjectPath and SelectionMode before the window loads;
 * Window_Loaded then lists the matching factories sorted by title. Accepting by button or by left
 * double-click stores the chosen factory in SelectedProjectFactory and closes with DialogResult
 * true. Cancel closes with false.
 */
using WelmeTra.Umbra.Common;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

namespace WelmeTra.Umbra.Plugins.Default.ProjectDialog
{
    /// <summary>
    /// Interaction logic for ProjectSelectionDialog.xaml
    /// </summary>
    public partial class ProjectSelectionDialog : Window
    {
        /// <summary>
        /// Gets the umbra core
        /// </summary>
        public UmbraCore Core { get; set; }

        /// <summary>
        /// Path of the project
        /// </summary>
        public string ProjectPath { get; set; }

        /// <summary>
        /// Selection mode
        /// </summary>
        private ProjectSelectionMode selectionMode;

        /// <summary>
        /// Gets or sets the selection mode
        /// </summary>
        public ProjectSelectionMode SelectionMode
        {
            get
            {
                return this.selectionMode;
            }
            set
            {
                // The setter also retitles the window and the accept button, so it needs the
                // controls created by InitializeComponent; a mode outside the two cases leaves
                // both captions unchanged.
                this.selectionMode = value;

                switch (this.selectionMode)
                {
                    case ProjectSelectionMode.Create:
                        this.Title = "Neues Projekt anlegen";
                        CloseButton.Content = "Projekt erstellen";
                        break;
                    case ProjectSelectionMode.Open:
                        this.Title = "Projekt öffnen";
                        CloseButton.Content = "Projekt öffnen";
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the project factory
        /// </summary>
        public IProjectFactory SelectedProjectFactory { get; private set; }

        /// <summary>
        /// Creates a new project selection dialog
        /// </summary>
        public ProjectSelectionDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Loaded
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            switch (this.SelectionMode)
            {
                case ProjectSelectionMode.Create:
                    // Create mode lists only factories that report CanCreateNew, wraps each in a
                    // CreateProjectItem and orders them by the factory's title before
                    // materialising the list.
                    ProjectTypes.ItemsSource = this.Core.GetInstances<IProjectFactory>().Where(x => x.CanCreateNew)
                        .Select(x => new CreateProjectItem(x)).OrderBy(x => x.ProjectFactory.Properties.Title).ToList();
                    break;
                case ProjectSelectionMode.Open:
                    // Open mode filters with CanOpen on the current ProjectPath, so the path must
                    // be set before the window loads.
                    ProjectTypes.ItemsSource = this.Core.GetInstances<IProjectFactory>().Where(x => x.CanOpen(this.ProjectPath))
                        .Select(x => new CreateProjectItem(x)).OrderBy(x => x.ProjectFactory.Properties.Title).ToList();

                    break;
            }
        }

        /// <summary>
        /// Accepts the selection
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.AcceptSelection();
        }

        /// <summary>
        /// Takes the selected project type and closes the dialog
        /// </summary>
        private void AcceptSelection()
        {
            CreateProjectItem createProject = ProjectTypes.SelectedItem as CreateProjectItem;
            // With nothing selected, the dialog shows a message and stays open, leaving
            // SelectedProjectFactory unchanged.
            if (createProject == null)
            {
                MessageBox.Show("Kein Projekttyp ausgewählt");
                return;
            }
            this.SelectedProjectFactory = createProject.ProjectFactory;
            // The factory is stored before DialogResult is set, so whoever showed the dialog can
            // read it once the dialog reports true.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Button Clicked
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Double click on project type
        /// </summary>
        private void ProjectTypes_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Only left double-clicks accept the selection; other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                this.AcceptSelection();
            }
        }
    }
}
