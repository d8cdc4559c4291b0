/*
 * Adds an about entry to the application menu once every plugin has loaded, but only when the core
 * has a GUI. It builds a user action bound to a menu item and registers it with the Ever lifetime,
 * so the selection-driven removals in SimpleUserInterface, which target other lifetimes, leave it
 * in place. Running the action opens a modal about dialog owned by the application window.
 */
using WelmeTra.Plugins;
using WelmeTra.Umbra.Gui.About;
using WelmeTra.Umbra.Gui.UserActions;
using WelmeTra.Umbra.Gui.UserInterface;
using WelmeTra.Umbra.Plugin;
using System;

namespace WelmeTra.Umbra.Gui.About
{
    /// <summary>
    /// Definition of the about plugin.
    /// </summary>
    [UmbraPlugin]
    [PluginDependency(typeof(IUserInterface))]
    public class Plugin : IUmbraPlugin
    {
        public void Start(UmbraCore core)
        {
            core.PluginLoadFinished += (x, y) =>
            {
                if (core.HasGUI)
                {
                    var ui = core.GetInstance<IUserInterface>();

                    var action = new UserAction(MenuBindingIdentifiers.ApplicationInfo)
                    {
                        Title = "_Über Umbra...",
                        Action = () =>
                        {
                            new AboutDialog()
                            {
                                // Core must be set before ShowDialog because the dialog's Loaded
                                // handler reads Core.PluginManager to list the loaded plugins.
                                Owner = core.ApplicationWindow,
                                Core = core
                            }.ShowDialog();
                        }
                    };

                    action.Bindings.Add(new MenuBinding("_Info"));

                    ui.AddUserAction(action, UserActionLifeTime.Ever);
                }
            };
        }
    }
}
