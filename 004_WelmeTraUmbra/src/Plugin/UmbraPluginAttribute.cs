using System;

namespace WelmeTra.Umbra.Plugin
{
    /// <summary>
    /// This attribute defines a umbra plugin
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class UmbraPluginAttribute : Attribute
    {
    }
}
