/*
 * Loads every plugin type marked with UmbraPluginAttribute from the local folder, and checks that
 * localized string resources are embedded in three assemblies.
 */
using System.Linq;
using System.Resources;
using WelmeTra.Plugins;
using WelmeTra.Umbra;
using WelmeTra.Umbra.Plugin;
using Xunit;

namespace WelmeTra.Tests.Umbra
{
    public class PluginTests
    {
        [Fact]
        public void LoaderCreatesEveryUmbraPluginOfTheFolder()
        {
            var loader = new PluginLoader<IUmbraPlugin>();

            loader.AddLocalPluginsWithAttribute(typeof(UmbraPluginAttribute));

            var names = loader.Plugins.Select(x => x.Type.FullName).ToList();
            // Twelve attributed plugin types are expected across the assemblies in the folder.
            Assert.Equal(12, names.Count);
            Assert.Contains("WelmeTra.Bera.Umbra.Plugin", names);
            Assert.Contains("WelmeTra.Umbra.Events.EntityEvents", names);
            Assert.Contains("WelmeTra.Umbra.Gui.UserInterface.Plugin", names);
            Assert.Contains("WelmeTra.Umbra.Plugins.Default.Startup.Plugin", names);
            // Each loaded instance must be of exactly its recorded type, and the recorded assembly
            // must be the one that defines that type.
            Assert.All(loader.Plugins, x => Assert.Same(x.Type, x.Instance.GetType()));
            Assert.All(loader.Plugins, x => Assert.Same(x.Type.Assembly, x.Assembly));
        }

        [Theory]
        [InlineData("WelmeTra.Umbra", "WelmeTra.Umbra.Localization_Umbra", "Plugins_PluginStarted")]
        [InlineData("WelmeTra.Umbra.Gui", "WelmeTra.Umbra.Gui.Localization_UmbraGui", "UserInterface_InvalidPosition")]
        [InlineData("WelmeTra.Umbra.Plugins.Default", "WelmeTra.Umbra.Plugins.Default.Localization_UmbraPluginDefault", "NewProject")]
        public void LocalizedStringsAreEmbedded(string assembly, string baseName, string name)
        {
            // The resource base name must match the embedded resource in the named assembly,
            // otherwise the lookup does not return the string.
            var manager = new ResourceManager(baseName, System.Reflection.Assembly.Load(assembly));

            Assert.False(string.IsNullOrEmpty(manager.GetString(name)));
        }
    }
}
