/*
 * Shows the opened projects as a tree and turns mouse and selection activity in it into core
 * events and context menus. Loading builds one root ProjectTreeItem over an OpenedProjectsList
 * that wraps the core's opened projects, and unloading unregisters it, so UmbraCore must be set
 * before the control loads. A selection change raises EntitySelected and a left double-click
 * raises EntityDoubleClicked. A right-click first selects the item under the pointer, so the
 * context menu, rebuilt each time it opens, acts on that item.
 */
using WelmeTra.Umbra.Events;
using WelmeTra.Umbra.Gui.UserActions;
using WelmeTra.Umbra.Gui.UserInterface;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WelmeTra.Umbra.Common;

namespace WelmeTra.Umbra.Plugins.Default.ProjectView
{
    /// <summary>
    /// Interaction logic for ProjectViewControl.xaml
    /// </summary>
    public partial class ProjectViewControl : UserControl
    {
        /// <summary>
        /// Gets or sets the umbra core
        /// </summary>
        public UmbraCore UmbraCore { get; set; }

        /// <summary>
        /// Root item
        /// </summary>
        private ProjectTreeItem rootItem;

        /// <summary>
        /// Last time stamp
        /// </summary>
        private long lastTimeStamp;

        /// <summary>
        /// Creates a project view control
        /// </summary>
        public ProjectViewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads user control
        /// </summary>
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Test.Ensure.IsNotNull(this.UmbraCore);
            // The tree's only top-level item wraps an OpenedProjectsList built on the core's
            // opened projects.
            this.rootItem = new ProjectTreeItem(this.UmbraCore, null, new OpenedProjectsList(UmbraCore));
            this.ProjectTree.ItemsSource = new ProjectTreeItem[] { this.rootItem };
        }

        /// <summary>
        /// Unloads user control
        /// </summary>
        void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unregister is called on the root built at load, so Loaded must have run before
            // Unloaded.
            this.rootItem.Unregister();
        }

        /// <summary>
        /// Refreshes content
        /// </summary>
        public void RefreshContent()
        {
            this.ProjectTree.Items.Refresh();
        }

        /// <summary>
        /// Projecttree - preview mouse right button
        /// </summary>
        private void ProjectTree_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Finds the TreeViewItem that contains the clicked element and selects it, so the
            // context menu opens for the item under the pointer rather than the previous
            // selection; clicks outside any item fall through unhandled.
            TreeViewItem treeViewItem = Extensions.VisualUpwardSearch<TreeViewItem>(e.OriginalSource as DependencyObject);
            if (treeViewItem != null)
            {
                treeViewItem.IsSelected = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Content menu opened
        /// </summary>
        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            // The menu is rebuilt from the current selection on every opening, so entries from an
            // earlier item never linger.
            this.EntityContextMenu.Items.Clear();

            bool hasEntries = false;
            ProjectTreeItem item = this.ProjectTree.SelectedValue as ProjectTreeItem;
            IUserInterface gui = this.UmbraCore.GetInstance<IUserInterface>();
            if (item != null)
            {
                UserActionCollection userActions = gui.GetContextMenu(item.Project, item.Entity);
                MenuHelper.RefreshApplicationMenu(this.EntityContextMenu, userActions);
                if (userActions.Count > 0)
                {
                    hasEntries = true;
                }
            }

            // With no selection, or with no actions for the selected entity, the menu is closed
            // again at once instead of showing empty.
            if (!hasEntries)
            {
                this.EntityContextMenu.IsOpen = false;
            }
        }

        /// <summary>
        /// Double click
        /// </summary>
        private void ProjectTree_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement fe = e.OriginalSource as FrameworkElement;
            if (fe == null)
            {
                return;
            }

            // Get the corresponding entity
            ProjectTreeItem item = fe.DataContext as ProjectTreeItem;
            if (item == null)
            {
                return;
            }

            // A call that carries the same event timestamp as the last one handled is ignored, so
            // one double-click raises the entity event only once.
            if (this.lastTimeStamp == e.Timestamp)
            {
                return;
            }
            this.lastTimeStamp = e.Timestamp;

            if (e.ChangedButton == MouseButton.Left)
            {
                // Only left double-clicks raise the event, yet a right double-click still records
                // its timestamp above.
                this.UmbraCore.GetInstance<EntityEvents>().OnEntityDoubleClicked(item.Project, item.Entity);
            }
        }

        /// <summary>
        /// Entity selection
        /// </summary>
        private void ProjectTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ProjectTreeItem item = e.NewValue as ProjectTreeItem;
            if (item == null)
            {
                // Nothing to process
                return;
            }

            // Marking the event handled keeps the selection change from bubbling further to
            // enclosing controls.
            this.UmbraCore.GetInstance<EntityEvents>().OnEntitySelected(item.Project, item.Entity);
            e.Handled = true;
        }

        /// <summary>
        /// Internal item for viewing opened projects
        /// </summary>
        internal class OpenedProjectsList : CommonEntity
        {
            /// <summary>
            /// Gets or sets the core
            /// </summary>
            public UmbraCore Core { get; set; }

            /// <summary>
            /// Constructor
            /// </summary>
            public OpenedProjectsList(UmbraCore core)
                : base("Projekte", core.OpenedProjects)
            {
                // The base entity gets a fixed caption and the core's opened-projects collection,
                // and the core itself is also kept on Core.
                this.Core = core;
            }
        }
    }
}
