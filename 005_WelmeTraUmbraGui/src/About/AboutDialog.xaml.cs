using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WelmeTra.Umbra.Gui.About
{
    /// <summary>
    /// Interaction logic for AboutDialog.xaml
    /// </summary>
    public partial class AboutDialog : Window
    {
        /// <summary>
        /// Core for showing informations
        /// </summary>
        public UmbraCore Core { get; set; }

        /// <summary>
        /// Contructor
        /// </summary>
        public AboutDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called when clicking on close button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Called when clicking at eclipse link.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void Eclipse_Click(object x, System.Windows.Navigation.RequestNavigateEventArgs y)
        {
            // The link target is handed to the shell, which opens it in the default browser;
            // Handled stops the hyperlink from navigating itself.
            Process.Start(new ProcessStartInfo(y.Uri.AbsoluteUri));
            y.Handled = true;
        }

        /// <summary>
        /// Is called when window inits itself.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Plugins are sorted by assembly file name, then by type name, so several plugin types
            // from one assembly appear together.
            this.Plugins.ItemsSource = this.Core.PluginManager.Plugins
            .Select(x => new
            {
                AssemblyName = x.Assembly.GetName().Name + ".dll",
                TypeName = x.Type.FullName,
                Version = x.Assembly.GetName().Version.ToString()
            })
            .OrderBy(x => x.AssemblyName)
            .ThenBy(x => x.TypeName)
            .ToList();
        }
    }
}
