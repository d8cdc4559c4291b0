/*
 * Code-behind for the project view; its button adds a new MonteCarloEntity to the children of the
 * project that the view belongs to.
 */
namespace WelmeTra.Bera.Umbra.Views {
    using WelmeTra.Umbra.Common;
    using WelmeTra.Umbra;
    using System.Windows;
    using System.Windows.Controls;
    using WelmeTra.Bera.Umbra.Entities;

    /// <summary>
    /// Interaction logic for ProjectView.xaml
    /// </summary>
    public partial class ProjectView : UserControl, IViewContainer {
        public IView View { get; set; }

        public ProjectView() {
            InitializeComponent();
        }

        private void BtnOneCRC_Click(object sender, RoutedEventArgs e) {
            this.View.Project.Children.Add(new MonteCarloEntity()); 
        }
    }
}
