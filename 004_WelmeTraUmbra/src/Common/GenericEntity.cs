using System.Windows.Media.Imaging;

namespace WelmeTra.Umbra.Common
{
    /// <summary>
    /// Common entity
    /// </summary>
    public class GenericEntity<T> : CommonEntity
    {
        /// <summary>
        /// Gets or sets the item object
        /// </summary>
        public T Item { get; set; }

        /// <summary>
        /// Creates an entity
        /// </summary>
        public GenericEntity()
        {
        }

        /// <summary>
        /// Creates the entity
        /// </summary>
        /// <param name="title"></param>
        public GenericEntity(string title)
        {
            // These constructors chain to the base parameterless constructor, so the children list
            // is always a new empty collection.
            this.Title = title;
        }

        /// <summary>
        /// Creates the entity
        /// </summary>
        /// <param name="title"></param>
        /// <param name="item"></param>
        public GenericEntity(string title, T item)
        {
            this.Title = title;
            this.Item = item;
        }

        /// <summary>
        /// Resort children
        /// </summary>
        public void SortChildren()
        {

        }

        public BitmapImage IconImage { get; set; }
    }

    /// <summary>
    /// Common entity
    /// </summary>
    public class GenericEntity : GenericEntity<object>
    {
        /// <summary>
        /// Creates an entity
        /// </summary>
        public GenericEntity()
            : base()
        {
        }

        /// <summary>
        /// Creates the entity
        /// </summary>
        /// <param name="title"></param>
        public GenericEntity(string title)
            : base(title)
        {
        }
    }

    /// <summary>
    /// Common entity
    /// </summary>
    public abstract class TextContentEntity : CommonEntity
    {
        /// <summary>
        /// Gets the content
        /// </summary>
        /// <returns></returns>
        public abstract string GetContent();

        /// <summary>
        /// Saves the content
        /// </summary>
        public abstract void StoreContent(string content);
    }
}
