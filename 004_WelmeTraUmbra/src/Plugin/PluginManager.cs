/*
 * Finds classes marked with UmbraPluginAttribute through the inherited loader and starts each one
 * with the core, logging every start.
 */
using WelmeTra.Logging;
using WelmeTra.Plugins;
using System;

namespace WelmeTra.Umbra.Plugin
{
    public class PluginManager : PluginLoader<IUmbraPlugin>
    {
        public void FindAndLoadPlugins(UmbraCore core)
        {
            this.AddLocalPluginsWithAttribute(typeof(UmbraPluginAttribute));

            // Plugins start in the loader's order; one that needs an instance registered by
            // another must come later.
            foreach(var pluginInfo in this.Plugins)
            {
                try
                {
                    pluginInfo.Instance.Start(core);
                    Log.TheLog.LogEntry(LogEntry.Format(
                        LogLevel.Info,
                        Localization_Umbra.Plugins_PluginStarted,
                        pluginInfo.Type.FullName));
                }
                catch (Exception e)
                {
                    Log.TheLog.LogEntry(LogEntry.Format(
                        LogLevel.Error,
                        Localization_Umbra.Plugins_AssemblyLoadingFailed,
                        new string[] {
                            pluginInfo.Assembly.FullName,
                            e.Message}));

                    // After logging the assembly name and message the exception is rethrown, so
                    // remaining plugins are not started and Initialize fails.
                    throw;
                }
            }
        }
    }
}
