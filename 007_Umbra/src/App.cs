using System;
using System.Windows;
using WelmeTra.Umbra;

namespace Umbra
{
    /// <summary>
    /// Starts Umbra: the window, the core and, through the core, the plugins
    /// </summary>
    public class App : Application
    {
        /// <summary>
        /// Entry point
        /// </summary>
        [STAThread]
        public static void Main()
        {
            new App().Run();
        }

        /// <summary>
        /// Creates the window and the core, loads the plugins and shows the window
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var window = new Window() { Title = "Umbra" };
            var core = new UmbraCore()
            {
                ApplicationWindow = window,
                WorkPlaceContainer = window
            };
            core.Initialize();

            window.Show();
        }
    }
}
