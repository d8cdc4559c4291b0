using System;
using System.Windows.Controls;
using WelmeTra.Umbra.Gui.UserActions;
using WelmeTra.Umbra.Gui.ViewsForContext;
using WelmeTra.Umbra.Gui.UserInterface;
using System.Windows.Threading;

namespace WelmeTra.Umbra.Gui
{
    /// <summary>
    /// Interaction logic for WorkPlace.xaml
    /// </summary>
    public partial class WorkPlace : UserControl
    {
        /// <summary>
        /// The event is called, when a viewfactory was changed
        /// </summary>
        public event EventHandler<ViewContainerEventArgs> ViewContainerFocusChanged;

        private UmbraCore core;

        /// <summary>
        /// Gets or sets the core
        /// </summary>
        public UmbraCore Core
        {
            get
            {
                return this.core;
            }
            set
            {
                // Every container needs the core so that a save requested from its close prompt
                // can reach the user interface.
                this.core = value;
                this.BottomContainer.Core = value;
                this.MainContainer.Core = value;
                this.LeftContainer.Core = value;
            }
        }

        /// <summary>
        /// Creates a new instance of the workplace
        /// </summary>
        public WorkPlace()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes all views
        /// </summary>
        public bool CloseAllViews()
        {
            // Only the main container is asked to close; views shown in the left and bottom
            // containers stay open. Returns false when the user cancels the save prompt.
            return this.MainContainer.CloseView();
        }

        /// <summary>
        /// Called, when a viewcontainer got focus
        /// </summary>
        /// <param name="container">The container that got focus</param>
        private void OnViewContainerFocusChanged(ViewContainer container)
        {
            if (ViewContainerFocusChanged != null)
            {
                ViewContainerFocusChanged(this, new ViewContainerEventArgs()
                    {
                        ViewContainer = container
                    });
            }
        }

        /// <summary>
        /// Is called, when the view is loaded
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The event data</param>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Handlers are attached on Loaded, after InitializeComponent has created the
            // containers. Each lambda passes its own container, so subscribers learn which of the
            // three panels took focus.
            this.BottomContainer.GotFocus += (x, y) => { this.OnViewContainerFocusChanged(BottomContainer); };
            this.LeftContainer.GotFocus += (x, y) => { this.OnViewContainerFocusChanged(LeftContainer); };
            this.MainContainer.GotFocus += (x, y) => { this.OnViewContainerFocusChanged(MainContainer); };
        }
    }
}
