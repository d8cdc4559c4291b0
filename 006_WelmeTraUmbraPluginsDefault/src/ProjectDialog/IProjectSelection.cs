using WelmeTra.Umbra.Common;

namespace WelmeTra.Umbra.Plugins.Default.ProjectDialog
{
    /// <summary>
    /// Selection mode
    /// </summary>
    public enum ProjectSelectionMode
    {
        /// <summary>
        /// Create lists factories that can create new projects. Open lists factories that can open
        /// the given path.
        /// </summary>
        Create,
        Open
    }

    /// <summary>
    /// Project selection
    /// </summary>
    public interface IProjectSelection
    {
        /// <summary>
        /// Creates a new project by selection.
        /// </summary>
        void CreateProject();

        /// <summary>
        /// Opens a project.
        /// </summary>
        void OpenProjectFromFile();

        /// <summary>
        /// Opens a project.
        /// </summary>
        void OpenProjectFromDirectory();
    }
}
