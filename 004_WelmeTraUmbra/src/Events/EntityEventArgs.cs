using System;

namespace WelmeTra.Umbra.Events
{
    /// <summary>
    /// Stores information about an event related to an
    /// entity.
    /// </summary>
    public class EntityEventArgs : EventArgs
    {
        /// <summary>
        /// The data the node refers to
        /// </summary>
        public IEntity Entity
        {
            get;
            private set;
        }

        /// <summary>
        /// The project the entity belongs to
        /// </summary>
        public IProject Project
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes the entity event args
        /// </summary>
        /// <param name="data"></param>
        public EntityEventArgs(IEntity entity)
        {
            // With this constructor Project stays null, so handlers must allow for a missing
            // project.
            this.Entity = entity;
        }

        /// <summary>
        /// Initialzes the entity event arguments
        /// </summary>
        /// <param name="project"></param>
        /// <param name="node"></param>
        public EntityEventArgs(IProject project, IEntity entity)
        {
            // Both values are set once here and cannot be changed afterwards because the setters
            // are private.
            this.Entity = entity;
            this.Project = project;
        }
    }
}
