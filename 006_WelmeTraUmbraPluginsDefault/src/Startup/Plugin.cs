/*
 * Once plugin loading finishes, fetches the log and project view factories registered by other
 * plugins and shows them in the bottom and left panels of the user interface.
 */
using System;
using WelmeTra.Umbra.Plugin;
using WelmeTra.Umbra.Plugins.Default.LogView;
using WelmeTra.Umbra.Plugins.Default.ProjectView;
using WelmeTra.Umbra.Gui.UserInterface;
using WelmeTra.Logging;

namespace WelmeTra.Umbra.Plugins.Default.Startup
{
	/// <summary>
	/// Startup plugin of default plugin collection
	/// </summary>
    [UmbraPlugin]
	public class Plugin : IUmbraPlugin
	{
		/// <summary>
		/// Starts the plugin
		/// </summary>
		/// <param name="core">The core</param>
		public void Start(UmbraCore core)
		{
            core.PluginLoadFinished += delegate(object x, EventArgs y)
            {
                try
                {
                    LogViewFactory logFactory = core.GetInstance<LogViewFactory>();
                    ProjectViewFactory projectFactory = core.GetInstance<ProjectViewFactory>();

                    IUserInterface ui = core.GetInstance<IUserInterface>();
                    ui.Show(UIPosition.BottomPanel, logFactory, null, null);
                    ui.Show(UIPosition.LeftPanel, projectFactory, null, null);
                }
                catch (Exception error)
                {
                    // A failure in any step is logged as an error with its message only, and the
                    // Show calls after that step are skipped.
                    Log.TheLog.LogEntry(new LogEntry(error.Message, LogLevel.Error));
                }
            };
		}
	}
}
