using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace WelmeTra.Umbra.Common
{
    /// <summary>
    /// Common entity with title and children
    /// </summary>
    public class CommonEntity : IEntity
    {
        /// <summary>
        /// Title of the entity
        /// </summary>
        private string title;

        /// <summary>
        /// Children of the entity
        /// </summary>
        private ObservableCollection<IEntity> children;

        /// <summary>
        /// Stores whether the children have already been accessed
        /// </summary>
        private bool hasChildrenAccessOccured;

        /// <summary>
        /// Creates an entity
        /// </summary>
        public CommonEntity()
        {
            // Only this constructor and the title constructor create their own list; the other
            // constructors take the caller's collection.
            this.children = new ObservableCollection<IEntity>();
        }

        /// <summary>
        /// Creates an entity
        /// </summary>
        /// <param name="title"></param>
        public CommonEntity(string title)
            : this()
        {
            this.title = title;
        }

        /// <summary>
        /// Creates an entity with the given children
        /// </summary>
        /// <param name="children"></param>
        public CommonEntity(IList<IEntity> children)
        {
            // An ObservableCollection passed in is shared rather than copied, so changes the
            // caller makes stay visible here. Any other list is copied.
            var observableChildren = children as ObservableCollection<IEntity>;
            if (observableChildren != null)
            {
                this.children = observableChildren;
            }
            else
            {
                this.children = new ObservableCollection<IEntity>(children);
            }
        }

        /// <summary>
        /// Creates an entity with the given children
        /// </summary>
        /// <param name="children"></param>
        public CommonEntity(ObservableCollection<IEntity> children)
        {
            // The collection is used as given, so passing null leaves the entity with no children
            // list.
            this.children = children;
        }

        /// <summary>
        /// Creates an entity with title and children
        /// </summary>
        /// <param name="title"></param>
        /// <param name="children"></param>
        public CommonEntity(string title, ObservableCollection<IEntity> children)
            : this(children)
        {
            this.Title = title;
        }

        /// <summary>
        /// Gets or sets the title
        /// </summary>
        public virtual string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        /// <summary>
        /// Gets the children
        /// </summary>
        public IList<IEntity> Children
        {
            get
            {
                // The hook runs once, on the first read, which lets subclasses fill their children
                // lazily. Direct use of the field does not trigger it.
                if (!this.hasChildrenAccessOccured)
                {
                    this.hasChildrenAccessOccured = true;
                    this.OnFirstChildrenAccess();
                }

                return this.children;
            }
        }

        /// <summary>
        /// Called when the children are accessed the first time
        /// </summary>
        public virtual void OnFirstChildrenAccess()
        {
        }
    }
}
