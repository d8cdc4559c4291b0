using WelmeTra.Umbra.Common;

namespace WelmeTra.Umbra.Plugins.Default.ProjectView
{
    /// <summary>
    /// Project treeitem status
    /// </summary>
    public enum ProjectTreeItemState
    {
        /// <summary>
        /// Show item
        /// </summary>
        Show,

        /// <summary>
        /// Hide item
        /// </summary>
        Hide,

        /// <summary>
        /// Propage desision to other modifiers
        /// </summary>
        Propagate,
    }

    /// <summary>
    /// Item modifier
    /// </summary>
    public interface IProjectTreeItemModifier
    {
        /// <summary>
        /// Modifies the project tree item
        /// </summary>
        void Modify(ProjectTreeItem item, IEntity entity);
    }
}
