using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace WelmeTra.Plugins
{
    /// <summary>
    /// Finds and creates the plugins in the program's own folder
    /// </summary>
    /// <typeparam name="T">The type every plugin implements</typeparam>
    public class PluginLoader<T>
    {
        /// <summary>
        /// The plugins found
        /// </summary>
        private List<PluginInfo<T>> plugins = new List<PluginInfo<T>>();

        /// <summary>
        /// Gets the plugins in the order they were found
        /// </summary>
        public List<PluginInfo<T>> Plugins
        {
            get
            {
                return this.plugins;
            }
        }

        /// <summary>
        /// Creates every concrete class implementing T and carrying the attribute, found in the
        /// assemblies of the program's folder, and adds it to Plugins
        /// </summary>
        /// <param name="attribute">The attribute type that marks a plugin</param>
        public void AddLocalPluginsWithAttribute(Type attribute)
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            var files = Directory.GetFiles(folder, "*.dll").Concat(Directory.GetFiles(folder, "*.exe"));

            foreach (var file in files.OrderBy(x => x, StringComparer.OrdinalIgnoreCase))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
                }
                catch (BadImageFormatException)
                {
                    // Not a .NET assembly
                    continue;
                }

                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    // Types whose dependencies are missing are left out
                    types = e.Types.Where(x => x != null).ToArray();
                }

                foreach (var type in types.Where(x => x.IsClass && !x.IsAbstract
                    && typeof(T).IsAssignableFrom(x) && x.IsDefined(attribute, false)))
                {
                    this.plugins.Add(new PluginInfo<T>()
                    {
                        Instance = (T)Activator.CreateInstance(type),
                        Type = type,
                        Assembly = assembly
                    });
                }
            }
        }
    }
}
