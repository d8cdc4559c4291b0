using System;
namespace WelmeTra.Umbra.Events
{
    /// <summary>
    /// AddChild and DeleteChild describe a change to the children of Entity, while Modify describes
    /// a change to Entity itself.
    /// </summary>
    public enum ChangeType
    {
        /// <summary>
        /// An element has been added
        /// </summary>
        AddChild,

        /// <summary>
        /// The entity has been modified
        /// </summary>
        Modify,

        /// <summary>
        /// A child entity has been removed
        /// </summary>
        DeleteChild
    }

    /// <summary>
    /// Both properties are settable, so a handler sees whatever the raiser last assigned.
    /// </summary>
    public class EntityTreeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The entity whose tree has changed
        /// </summary>
        public IEntity Entity
        {
            get;
            set;
        }
        
        /// <summary>
        /// The type of the change
        /// </summary>
        public ChangeType Change
        {
            get;
            set;
        }
    }
}
