using WelmeTra.Umbra.Common;
namespace WelmeTra.Umbra.Plugins.Default.ProjectView
{
	/// <summary>
	/// Generic entity
	/// </summary>
	public class GenericProjectTreeItemModifier : IProjectTreeItemModifier
	{
		/// <summary>
		/// Modifies the item
		/// </summary>
		public void Modify(ProjectTreeItem item, IEntity entity)
		{
            var generic = entity as GenericEntity;
			// Only sets an icon when the entity supplies one, so the default icon stays otherwise.
			if(generic != null && generic.IconImage != null)
			{
                item.Icon = generic.IconImage;
			}
		}
	}
}
