/*
 * Gives tree items the project icon when their entity is an opened project or the root list of
 * opened projects; every other item is left untouched.
 */
using WelmeTra.Umbra.Common;

namespace WelmeTra.Umbra.Plugins.Default.ProjectView
{
    /// <summary>
    /// Item modifier
    /// </summary>
    public class ProjectItemModifier : IProjectTreeItemModifier
    {
        /// <summary>
        /// Modifies an item
        /// </summary>
        public void Modify(ProjectTreeItem item, IEntity entity)
        {
            if (entity is OpenedProject ||
                entity is ProjectViewControl.OpenedProjectsList)
            {
                item.Icon = ProjectTreeItem.ProjectIcon;
            }
        }
    }
}
