using System;

namespace WelmeTra.Plugins
{
    /// <summary>
    /// Names a type that the marked plugin needs
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class PluginDependencyAttribute : Attribute
    {
        /// <summary>
        /// Creates the attribute
        /// </summary>
        /// <param name="dependency">The type that is needed</param>
        public PluginDependencyAttribute(Type dependency)
        {
            this.Dependency = dependency;
        }

        /// <summary>
        /// Gets the type that is needed
        /// </summary>
        public Type Dependency { get; private set; }
    }
}
