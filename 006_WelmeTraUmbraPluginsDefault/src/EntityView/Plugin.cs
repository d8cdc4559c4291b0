namespace WelmeTra.Umbra.Plugins.Default.EntityView
{
    using WelmeTra.Umbra.Plugin;

    /// <summary>
    /// Registers the entity view factory so others can look it up from the core.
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
            core.AddInstance<EntityViewFactory>(new EntityViewFactory(core));
        }
    }
}
