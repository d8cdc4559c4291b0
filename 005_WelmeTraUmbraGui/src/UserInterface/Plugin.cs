using System;
using System.Windows;
using WelmeTra.Umbra.Gui.UserActions;
using WelmeTra.Umbra.Plugin;

namespace WelmeTra.Umbra.Gui.UserInterface
{
    /// <summary>
    /// The plugin for the User Interface
    /// </summary>
    [UmbraPluginAttribute]
    public class Plugin : IUmbraPlugin
    {
        /// <summary>
        /// Starts the plugin
        /// </summary>
        /// <param name="core">The core that is starting this plugin</param>
        public void Start(UmbraCore core)
        {
            WorkPlace workPlace = null;

            // Without a GUI there is no workplace or window, so the user interface is built from
            // the core alone.
            if (core.HasGUI)
            {
                // Add workplace
                workPlace = new WorkPlace();
                workPlace.Core = core;

                core.AddInstance<SimpleUserInterface>(new SimpleUserInterface(
                    workPlace,
                    core.ApplicationWindow));
            }
            else
            {
                core.AddInstance<SimpleUserInterface>(new SimpleUserInterface(core));
            }

            // Register exit
            core.PluginLoadFinished += (x, y) =>
            {
                // Add the workplace to its container
                if (core.HasGUI)
                {
                    // The workplace is added to its container only after all plugins have loaded,
                    // while the instance was registered during Start so other plugins could
                    // resolve it earlier.
                    core.WorkPlaceContainer.AddChild(workPlace);
                }

                // Get user interface
                var userInterface = core.GetInstance<IUserInterface>();

                // Register a useraction for closing
                var closeAction = new UserAction("Application_Close");
                closeAction.Title = "Umbra _Schließen";
                closeAction.Action = () => userInterface.CloseApplication();
                closeAction.Bindings.Add(new MenuBinding("_Datei"));

                // The close action is registered as permanent under the file menu group.
                userInterface.AddUserAction(closeAction, UserActionLifeTime.Ever);
            };
        }
    }
}
