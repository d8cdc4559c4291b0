using System.Windows.Controls;
using WelmeTra.Umbra.Common;

namespace WelmeTra.Umbra.Plugins.Default.Common
{
    /// <summary>
    /// A ready-made factory that pairs a container type T with an entity type Q, with the title
    /// given at construction.
    /// </summary>
    public class CommonViewFactory<T, Q> : CommonViewFactory<CommonView<T>>
        where T : IViewContainer, new()
        where Q : IEntity
    {
        string title;

        /// <summary>
        /// Gets the title
        /// </summary>
        public override string Title { get { return this.title; } }

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="core">The core object</param>
        /// <param name="title">The tab title</param>
        public CommonViewFactory(UmbraCore core, string title)
            : base(core)
        {
            this.title = title;
        }

        /// <summary>
        /// Determines, if viewer can create an entity
        /// </summary>
        /// <param name="project">Owning project</param>
        /// <param name="entity">The entity</param>
        /// <returns>true, if required type</returns>
        public override bool CanCreate(IProject project, IEntity entity)
        {
            // A match is decided by the entity's runtime type alone; the project is ignored, and a
            // null entity never matches.
            return entity is Q;
        }
    }
}
