using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WelmeTra.Umbra.Gui
{
    /// <summary>
    /// Interaction logic for ViewContainer.xaml
    /// </summary>
    public partial class ViewContainer : UserControl
    {
        private IView currentView = null;

        public IView CurrentView
        {
            get
            {
                return this.currentView;
            }
        }

        public UmbraCore Core
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewContainer"/> class.
        /// </summary>
        public ViewContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Activates the view
        /// </summary>
        public IView ActivateView(IViewFactory viewFactory, IProject project, IEntity entity)
        {
            // The old view is closed first; if the user cancels the save prompt, the existing view
            // stays and null is returned instead of a new view.
            var canClose = this.CloseView();

            if (!canClose)
            {
                return null;
            }

            this.currentView = viewFactory.CreateView(this.ContentArea, project, entity);
            // This subscription lets the background track the dirty state; CloseView removes it
            // again before the view is dropped.
            this.currentView.IsDirtyChanged += new EventHandler(currentView_IsDirtyChanged);

            // A new view starts out as clean, so the dirty highlight is reset.
            this.Background = System.Windows.Media.Brushes.White;

            return this.currentView;
        }

        /// <summary>
        /// Closes the view
        /// </summary>
        public bool CloseView()
        {
            var successfullyClosed = true;

            // Dispose any existing view
            if (this.currentView != null)
            {
                // Check if we still have unsaved changes
                if (currentView.IsDirty)
                {
                    // Yes saves and then closes, No discards the changes and closes, and Cancel
                    // keeps the view open. Closing the dialog without a choice returns Cancel for
                    // a YesNoCancel box.
                    switch (System.Windows.MessageBox.Show("Sollen die Änderungen gespeichert werden?", "Änderungen speichern?", System.Windows.MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes))
                    {
                        case MessageBoxResult.Yes:
                            // The save runs through the closing view's own Save action, and the
                            // view is disposed right after it.
                            this.ExecuteUserAction(UserActions.UserActionType.ViewSave);
                            break;
                        case MessageBoxResult.No:
                            break;
                        case MessageBoxResult.Cancel:
                            successfullyClosed = false;
                            break;
                    }
                }
                
                if (successfullyClosed)
                {
                    // After this the container holds no view, so a second call returns true
                    // without asking again.
                    this.currentView.Dispose();
                    this.currentView.IsDirtyChanged -= new EventHandler(currentView_IsDirtyChanged);

                    this.ContentArea.Content = null;
                    this.currentView = null;
                }
            }

            return successfullyClosed;
        }

        /// <summary>
        /// Executes a useraction
        /// </summary>
        /// <param name="userActionType">The type of the useraction</param>
        private void ExecuteUserAction(UserActions.UserActionType userActionType)
        {
            var collection = new UserActions.UserActionCollection();
            this.currentView.GetViewUserActions(collection);

            var userAction = collection.FirstOrDefault(x => x.ActionType == userActionType);
            if (userAction != null)
            {
                userAction.Action();
            }
        }

        /// <summary>
        /// Is called, when the view is modified
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The event data</param>
        private void currentView_IsDirtyChanged(object sender, EventArgs e)
        {
            // The null check covers an event that arrives after the view has been cleared.
            if (this.currentView != null && this.currentView.IsDirty)
            {
                this.Background = System.Windows.Media.Brushes.Yellow;
            }
            else
            {
                this.Background = System.Windows.Media.Brushes.White;
            }
        }

        /// <summary>
        /// Is called, when the user control got focus
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The event data</param>
        private void UserControl_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            this.BorderBrush = System.Windows.Media.Brushes.Black;
        }

        /// <summary>
        /// Is called, when the control lost focus
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The event data</param>
        private void UserControl_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            this.BorderBrush = System.Windows.Media.Brushes.White;
        }
    }
}
