using System.Windows;
using System.Windows.Media;

namespace WelmeTra.Umbra
{
    /// <summary>
    /// Class with Extensions
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Searches upwards
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T VisualUpwardSearch<T>(this DependencyObject source)
            where T : DependencyObject
        {
            // Requires an exact type match, so a subclass of T is never matched. Returns null once
            // the root is passed.
            while (source != null && source.GetType() != typeof(T))
            {
                source = VisualTreeHelper.GetParent(source);
            }

            return source as T;
        }
    }
}
