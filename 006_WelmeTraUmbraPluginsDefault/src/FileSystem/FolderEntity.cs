namespace WelmeTra.Umbra.Plugins.Default.FileSystem
{
    using System;
    using System.Windows.Media.Imaging;
    using System.IO;
    using System.Linq;
    using WelmeTra.Umbra.Common;

    /// <summary>
    /// A directory in the tree; its children are read lazily on first access.
    /// </summary>
    public class FolderEntity : CommonEntity
    {
        public bool ShowFileSize
        {
            get;
            set;
        }

        /// <summary>
        /// Shared icon, set only when a GUI exists.
        /// </summary>
        public static BitmapImage FolderIcon
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the FolderEntity type
        /// </summary>
        /// <param name="path">The path</param>
        public FolderEntity(string path)
        {
            this.Path = path;
            this.Title = System.IO.Path.GetFileName(this.Path);

            // Auto titling
            if (string.IsNullOrEmpty(this.Title))
            {
                // Drive roots such as "C:\" have no file name, so the full path becomes the title.
                this.Title = this.Path;
            }
        }

        /// <summary>
        /// Initializes a new instance of the FolderEntity
        /// </summary>
        /// <param name="title">The title</param>
        /// <param name="path">The path</param>
        public FolderEntity(string title, string path)
        {
            this.Title = title;
            this.Path = path;
        }

        /// <summary>
        /// Called when children entity are collected
        /// </summary>
        public override void OnFirstChildrenAccess()
        {
            // The entries are filled in before the base handling runs, so the base sees the loaded
            // entries.
            this.UpdateChildren();
            base.OnFirstChildrenAccess();
        }

        /// <summary>
        /// Updates the children
        /// </summary>
        private void UpdateChildren()
        {
            // Cleared first so a repeated call does not duplicate the entries.
            this.Children.Clear();

            try
            {
                // Search subfolders
                var folders = from x in Directory.GetDirectories(this.Path)
                              select new FolderEntity(x)
                              {
                                  ShowFileSize = this.ShowFileSize
                              } as IEntity;

                // .. and files
                var files = from x in Directory.GetFiles(this.Path)
                            select new FileEntity(x)
                            {
                                ShowFileSize = this.ShowFileSize
                            };

                // Add folders and files
                foreach (var entity in folders.Union(files))
                {
                    this.Children.Add(entity);
                }
            }
            catch (Exception error)
            {
                // Any failure, such as denied access, shows as a single error child instead of
                // throwing into the tree view.
                this.Children.Add(new ErrorEntity() { Title = error.Message.Trim() });
            }
        }

        /// <summary>
        /// Gets the path of the file or folder
        /// </summary>
        public string Path
        {
            get;
            set;
        }

        public override string ToString()
        {
            return this.Path;
        }
    }
}
