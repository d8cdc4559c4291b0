using System.Collections.Generic;
using System.Linq;

namespace WelmeTra.Collections
{
    /// <summary>
    /// Holds instances and finds them by any type they are of
    /// </summary>
    public class TypedContainer
    {
        /// <summary>
        /// The items in the order they were added
        /// </summary>
        private List<object> items = new List<object>();

        /// <summary>
        /// Adds an item
        /// </summary>
        /// <param name="item">The item</param>
        public void Add(object item)
        {
            this.items.Add(item);
        }

        /// <summary>
        /// Gets the first added item that is a T
        /// </summary>
        /// <typeparam name="T">The type looked for, e.g. an interface</typeparam>
        /// <returns>The item or default, if there is none</returns>
        public T Get<T>()
        {
            return this.items.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Gets all items that are a T, in the order they were added
        /// </summary>
        /// <typeparam name="T">The type looked for, e.g. an interface</typeparam>
        /// <returns>The items</returns>
        public IEnumerable<T> GetAll<T>()
        {
            return this.items.OfType<T>().ToList();
        }
    }
}
