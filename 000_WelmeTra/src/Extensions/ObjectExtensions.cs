using System.Collections.Generic;
using System.Linq;

namespace WelmeTra.Extensions
{
    /// <summary>
    /// Extensions for every object
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Gets the name and value of each public readable property of the object
        /// </summary>
        /// <param name="value">The object</param>
        /// <returns>One row per property</returns>
        public static List<KeyValuePair<string, object>> GetPropertyValues(this object value)
        {
            return value.GetType().GetProperties()
                .Where(x => x.CanRead && x.GetIndexParameters().Length == 0)
                .Select(x => new KeyValuePair<string, object>(x.Name, x.GetValue(value, null)))
                .ToList();
        }
    }
}
