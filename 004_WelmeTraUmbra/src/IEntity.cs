using System.Collections.Generic;

namespace WelmeTra.Umbra
{
    /// <summary>
    /// Entities form a tree through Children; a project is itself the root entity.
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// The title of the entity
        /// </summary>
        string Title { get; }

        /// <summary>
        /// The children of the entity
        /// </summary>
        IList<IEntity> Children { get; }
    }
}
