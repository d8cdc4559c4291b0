using System.Windows;
using System.Windows.Controls;


namespace WelmeTra.Umbra
{
	/// <summary>
	/// This is a project factory which needs
    /// a graphical user interface to specifiy
    /// information for the project.
    /// 
    /// This kind of project factory sends a request
    /// for a panel to the Umbra interface
    /// and handles the data to create a new project.
	/// </summary>
	public interface IGraphicalProjectFactory : IProjectFactory
	{
        /// <summary>
        /// Requests the factory for a panel which can be used to
        /// specify data for the project
        /// </summary>
        ProjectCreationData RequestForCreationData();
	}
}
