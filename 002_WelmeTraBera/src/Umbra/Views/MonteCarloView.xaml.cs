using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WelmeTra.Bera.Umbra.Entities;
using WelmeTra.Umbra;
using WelmeTra.Umbra.Common;
using WelmeTra.Umbra.Gui;
using WelmeTra.Bera.Corruption;

namespace WelmeTra.Bera.Umbra.Views
{
    /// <summary>
    /// Interactionlogic for MonteCarloView
    /// </summary>
    public partial class MonteCarloView : UserControl, IViewContainer
    {
        /// <summary>
        /// Stores the view
        /// </summary>
        private IView view;

        /// <summary>
        /// Initializes a new instance of the MonteCarloView class.
        /// </summary>
        public MonteCarloView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the entity as me entity
        /// </summary>
        public MonteCarloEntity Entity
        {
            get
            {
                return this.View.Entity as MonteCarloEntity;
            }
        }

        /// <summary>
        /// Gets or sets the view
        /// </summary>
        public IView View
        {
            get
            {
                return this.view;
            }

            set
            {
                this.view = value;
            }
        }

        /// <summary>
        /// Called when loaded
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Binding happens on load rather than in the constructor because Entity reads through
            // View, which is assigned after construction.
            this.DataContext = this.Entity;

            // The combo box shows names only; the converter of its binding turns the selected name
            // back into the BurstCorruptionType of the entity's configuration.
            this.txtBurstType.ItemsSource = BurstCorruptionType.Types.Select(x => x.Name);
        }

        /// <summary>
        /// Called when clicked for execution
        /// </summary>
        private void BtnExecute_Click(object sender, RoutedEventArgs e)
        {
            // Execute returns at once with a pending result while the calculation runs in the
            // background; the result is added to the tree before it has finished.
            var result = this.Entity.Execute();
            this.Entity.Children.Add(result);
        }
    }
}
