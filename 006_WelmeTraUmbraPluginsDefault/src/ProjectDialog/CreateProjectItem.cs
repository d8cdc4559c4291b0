namespace WelmeTra.Umbra.Plugins.Default.ProjectDialog
{
    /// <summary>
    /// Possible project
    /// </summary>
    public class CreateProjectItem
    {
        /// <summary>
        /// Gets or sets the project factory create this project
        /// </summary>
        public IProjectFactory ProjectFactory
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes an instance of the type CreateProjectItem
        /// </summary>
        public CreateProjectItem(IProjectFactory factory)
        {
            this.ProjectFactory = factory;
        }

        /// <summary>
        /// Gets the string representation
        /// </summary>
        /// <returns>The string</returns>
        public override string ToString()
        {
            // The list shows each factory's title.
            return this.ProjectFactory.Properties.Title;
        }
    }
}
