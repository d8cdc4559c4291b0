using System;
using System.Reflection;

namespace WelmeTra.Plugins
{
    /// <summary>
    /// A plugin found by the plugin loader
    /// </summary>
    /// <typeparam name="T">The type the plugin implements</typeparam>
    public class PluginInfo<T>
    {
        /// <summary>
        /// Gets the created instance
        /// </summary>
        public T Instance { get; internal set; }

        /// <summary>
        /// Gets the type of the plugin
        /// </summary>
        public Type Type { get; internal set; }

        /// <summary>
        /// Gets the assembly holding the plugin
        /// </summary>
        public Assembly Assembly { get; internal set; }
    }
}
