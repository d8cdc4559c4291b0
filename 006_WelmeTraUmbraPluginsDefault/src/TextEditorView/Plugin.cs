using WelmeTra.Umbra.Plugin;
using WelmeTra.Umbra.Common;
using WelmeTra.Umbra.Plugins.Default.Common;
using WelmeTra.Umbra.Gui.UserInterface;
using WelmeTra.Umbra.Gui.UserActions;
using System.Windows;

namespace WelmeTra.Umbra.Plugins.Default.TextEditorView
{
    /// <summary>
    /// The plugin to view files
    /// </summary>
    [UmbraPlugin]
    public class Plugin : IUmbraPlugin
    {
        /// <summary>
        /// Starts the plugin
        /// </summary>
        /// <param name="core"></param>
        public void Start(UmbraCore core)
        {
            // Registers the factory with the core under its own type.
            core.AddInstance<TextEditorViewFactory>(new TextEditorViewFactory(core));
        }
    }
}
