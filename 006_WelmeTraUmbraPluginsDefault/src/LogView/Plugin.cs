/*
 * Creates the log view factory and registers it with the core, where the startup plugin later
 * fetches it to show it in the bottom panel.
 */
using WelmeTra.Umbra.Gui.UserInterface;
using WelmeTra.Umbra;
using WelmeTra.Umbra.Plugin;

namespace WelmeTra.Umbra.Plugins.Default.LogView
{
	[UmbraPlugin]
	public class Plugin : IUmbraPlugin
	{
		/// <summary>
		/// Starts the plugin
		/// </summary>
		/// <param name="core">The core</param>
		public void Start(UmbraCore core)
		{
			LogViewFactory logFactory = new LogViewFactory(core);
			core.AddInstance<LogViewFactory>(logFactory);
		}
	}
}
