/*
 * Registers the project view factory and two tree item modifiers with the core, and preloads the
 * project and object icons only when a GUI exists.
 */
namespace WelmeTra.Umbra.Plugins.Default.ProjectView
{
    using WelmeTra.Umbra.Gui.UserInterface;
    using WelmeTra.Umbra;
    using WelmeTra.Umbra.Plugin;

    [UmbraPlugin]
    public class Plugin : IUmbraPlugin
    {
        /// <summary>
        /// Starts the plugin
        /// </summary>
        /// <param name="core">The core</param>
        public void Start(UmbraCore core)
        {
            ProjectViewFactory projectFactory = new ProjectViewFactory(core);
            core.AddInstance<ProjectViewFactory>(projectFactory);

            // Preload icons
            if (core.HasGUI)
            {
                // ProjectTreeItem's constructor uses ObjectIcon as each item's default icon, so
                // without this call that default is null.
                ProjectTreeItem.PreloadImages();
            }

            core.AddInstance<ProjectItemModifier>(
				new ProjectItemModifier());

			core.AddInstance<GenericProjectTreeItemModifier>(
				new GenericProjectTreeItemModifier());
        }
    }
}
