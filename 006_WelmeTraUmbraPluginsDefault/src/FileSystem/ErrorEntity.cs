using WelmeTra.Umbra.Common;
using System.Windows.Media.Imaging;

namespace WelmeTra.Umbra.Plugins.Default.FileSystem
{
    /// <summary>
    /// File entity, which indicates that an error has occured
    /// </summary>
    public class ErrorEntity : CommonEntity
    {
        /// <summary>
        /// Gets the icon of the error entitiy
        /// </summary>
        public static BitmapImage ErrorIcon { get; set; }

        /// <summary>
        /// Generates string representation
        /// </summary>
        public override string ToString()
        {
            // The entity is shown by its title, for instance in a tree that renders ToString.
            return Title;
        }
    }
}
