namespace WelmeTra.Umbra
{
    /// <summary>
    /// This class specifies what can be communicated to the
    /// user about the project factory
    /// </summary>
    public class ProjectFactoryProperties
    {
        /// <summary>
        /// Title of the project factory
        /// </summary>
        public string Title
        {
            get;
            // Nothing checks this value; a factory may leave the title null or empty.
            set;
        }

        /// <summary>
        /// Description of the project factory
        /// </summary>
        public string Description
        {
            get;
            set;
        }
    }
}
