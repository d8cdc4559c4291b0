using System;
using System.Windows;
using WelmeTra.Umbra.Gui.UserActions;
using WelmeTra.Umbra.Plugin;
using System.Linq;
using WelmeTra.Umbra.Gui.UserInterface;

namespace WelmeTra.Umbra.Gui.ViewsForContext
{
    /// <summary>
    /// Symbols of the view
    /// </summary>
    [UmbraPluginAttribute]
    public class Plugin : IUmbraPlugin
    {
        /// <summary>
        /// The default view item
        /// </summary>
        public const string ViewText = "_Ansichten";

        /// <summary>
        /// Starts the plugin
        /// </summary>
        /// <param name="core">The core to be started</param>
        public void Start(UmbraCore core)
        {
            // Runs after all plugins have loaded, so the user interface instance and every view
            // factory are registered before they are queried.
            core.PluginLoadFinished += (x, y) =>
            {
                // Get userinterface
                var userInterface = core.GetInstance<IUserInterface>();

                userInterface.RequestEntityUserActions += (a, b) =>
                {
                    // Only the entity context gets view actions; other locations get none from this
                    // plugin.
                    if (b.Location == UserActionLocation.EntityContext)
                    {
                        // Add view actions
                        var views = core.GetInstances<IViewFactory>();

                        // One action per factory that can create a view for this project and
                        // entity, so an entity no factory supports gets no view entries.
                        foreach (var viewFactory in
                            views.Where(c => c.CanCreate(b.Project, b.Entity)))
                        {
                            // Create title
                            var action = new UserAction("View_" + viewFactory.GetType().ToString())
                            {
                                Title = viewFactory.Title,
                                Action = () =>
                                {
                                    userInterface.Show(UIPosition.Main, viewFactory,
                                        b.Project,
                                        b.Entity);
                                }
                            }.Add(new MenuBinding(ViewText));

                            b.UserActions.Add(action);
                        }
                    }
                };
            };
        }
    }
}
