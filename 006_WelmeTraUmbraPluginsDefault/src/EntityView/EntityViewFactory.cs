/*
 * Offers the generic entity view for every selection; CommonViewFactory builds and fills an
 * EntityView when the host asks for it.
 */
using WelmeTra.Umbra.Plugins.Default.Common;

namespace WelmeTra.Umbra.Plugins.Default.EntityView
{
    public class EntityViewFactory : CommonViewFactory<EntityView>
    {
        /// <summary>
        /// Gets the Title
        /// </summary>
        public override string Title
        {
            get
            {
                return "Entität";
            }
        }

        public EntityViewFactory(UmbraCore core)
            : base(core)
        {
        }

        public override bool CanCreate(IProject project, IEntity entity)
        {
            // Accepts any combination, including a null project or entity, so this view is always
            // available.
            return true;
        }
    }
}
