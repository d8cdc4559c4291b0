using System.Windows;
using System.Windows.Controls;

namespace WelmeTra.Umbra
{
    /// <summary>
    /// This is a factory for projects
    /// 
    /// This is the basic level for getting project informations
    /// from the user.
    /// Through this, widgets could be created for input.
    /// </summary>
    public interface IProjectFactory
    {
        /// <summary>
        /// The project factory properties
        /// </summary>
        ProjectFactoryProperties Properties
        {
            // Properties gives the title and description shown to the user for this factory.
            get;
        }

        /// <summary>
        /// States if the project factory can create new projects
        /// </summary>
        bool CanCreateNew
        {
            // When false, the factory can only open existing projects through Open, not create new
            // ones through Create.
            get;
        }

        /// <summary>
        /// Creates a new project with the data
        /// </summary>
        IProject Create(ProjectCreationData data);

        /// <summary>
        /// Opens a project from file
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        IProject Open(string path);

        /// <summary>
        /// States if the project is able to open a file
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        bool CanOpen(string file);
    }
}
