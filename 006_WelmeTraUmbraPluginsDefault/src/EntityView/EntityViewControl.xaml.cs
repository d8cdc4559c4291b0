using System.Windows;
using System.Windows.Controls;
using WelmeTra.Extensions;
using WelmeTra.Test;

namespace WelmeTra.Umbra.Plugins.Default.EntityView
{
    /// <summary>
    /// Interaction logic for EntityViewControl.xaml
    /// </summary>
    public partial class EntityViewControl : UserControl
    {
        /// <summary>
        /// Gets the view
        /// </summary>
        public EntityView View { get; set; }

        /// <summary>
        /// Instantiates an EntityViewControl
        /// </summary>
        public EntityViewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called, when user control is loaded
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Each grid is filled only when its source is present; otherwise it stays empty.
            if (View.Entity != null)
            {
                this.EntityData.ItemsSource = View.Entity.GetPropertyValues();
            }

            if (View.Project != null)
            {
                this.ProjectData.ItemsSource = View.Project.GetPropertyValues();
            }

            if (View.Entity != null)
            {
                // Shows the full runtime type name of the entity.
                this.EntityType.Content = View.Entity.GetType().ToString();
            }
        }
    }
}
