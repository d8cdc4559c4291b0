namespace WelmeTra.Umbra.Plugins.Default.FileSystem
{
    using System.Linq;
    using System.IO;

    /// <summary>
    /// Factory for FileSystemProjects
    /// </summary>
    public class FileSystemProjectFactory : IProjectFactory
    {
        /// <summary>
        /// Handed to every project this factory creates.
        /// </summary>
        public UmbraCore Core { get; set; }

        /// <summary>
        /// Gets if an instance can created from scratch
        /// </summary>
        public bool CanCreateNew
        {
            get
            {
                // A new project needs no input; it starts at the list of drives.
                return true;
            }
        }

        /// <summary>
        /// Gets the project factory properties
        /// </summary>
        public ProjectFactoryProperties Properties
        {
            get
            {
                return new ProjectFactoryProperties()
                {
                    Title = "Dateisystem",
                    Description = "Listet Dateien und Verzeichnisse des Computers als Entitäten auf."
                };
            }
        }

        /// <summary>
        /// Initializes a new instance of the FileSystemProjectFactory
        /// </summary>
        /// <param name="core">The core where to register</param>
        public FileSystemProjectFactory(UmbraCore core)
        {
            this.Core = core;
        }

        /// <summary>
        /// Creates a new instance of FileSystemProject
        /// </summary>
        /// <param name="data">Create data to be used</param>
        /// <returns>The new project</returns>
        public IProject Create(ProjectCreationData data)
        {
            // The creation data is not used; every new project starts at the drive list.
            return new FileSystemProject(this.Core);
        }

        /// <summary>
        /// Opens a file system project
        /// </summary>
        /// <param name="path">The path</param>
        /// <returns>The opened project</returns>
        public IProject Open(string path)
        {
            return new FileSystemProject(this.Core, path);
        }

        /// <summary>
        /// Gets a flag if FileSystemProject can open the path
        /// </summary>
        /// <param name="path">The path</param>
        /// <returns>True, if it can open</returns>
        public bool CanOpen(string path)
        {
            // Only existing directories can be opened, never single files.
            if (Directory.Exists(path))
            {
                return true;
            }

            return false;
        }
    }
}
