namespace WelmeTra.Umbra.Gui.UserActions
{
    /// <summary>
    /// Stores some identifiers for menu bindings
    /// </summary>
    public static class MenuBindingIdentifiers
    {
        /// <summary>
        /// Closes the application
        /// </summary>
        public const string ApplicationClose = "Application_Close";

        /// <summary>
        /// Creates a new project
        /// </summary>
        public const string IdentifierNewProject = "Application_NewProject";

        /// <summary>
        /// Opens a folder project
        /// </summary>
        public const string IdentifierOpenFolderProject = "Application_OpenFolderProject";

        /// <summary>
        /// Opens a file as project
        /// </summary>
        public const string IdentifierOpenFileProject = "Application_OpenFileProject";

        /// <summary>
        /// Saves an entity
        /// </summary>
        public const string IdentifierSave = "Entity_Save";

        /// <summary>
        /// Shows information about Umbra
        /// </summary>
        public static string ApplicationInfo = "Application_Info";
    }
}
