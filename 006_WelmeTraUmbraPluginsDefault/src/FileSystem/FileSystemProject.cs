namespace WelmeTra.Umbra.Plugins.Default.FileSystem
{
    using System;
    using System.Linq;
    using System.IO;
    using WelmeTra.Umbra.Plugins.Default.Common;
    using WelmeTra.Umbra.Plugins.Default.TextEditorView;

    /// <summary>
    /// Project for file systems
    /// </summary>
    public class FileSystemProject : CommonProject
    {
        /// <summary>
        /// Passed to the top-level folders and files only when they are created, so changing it
        /// later does not affect existing children.
        /// </summary>
        public bool ShowFileSize
        {
            get;
            set;
        }

        public UmbraCore Core
        {
            get;
            set;
        }

        public string RootPath
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the FileSystemProject
        /// </summary>
        /// <param name="core">The core</param>
        public FileSystemProject(UmbraCore core)
            : this(core, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FileSystemProject
        /// </summary>
        /// <param name="core">The core</param>
        /// <param name="rootPath">The root path</param>
        public FileSystemProject(UmbraCore core, string rootPath)
        {
            // Root path
            this.Core = core;
            this.RootPath = rootPath;
            // With no root path the project lists the machine's logical drives instead of a
            // folder.
            if (string.IsNullOrEmpty(this.RootPath))
            {
                this.Title = "FileSystem";
            }
            else
            {
                // A drive root such as "C:\" has no file name, so the full path becomes the title.
                this.Title = Path.GetFileName(this.RootPath);
                if (string.IsNullOrEmpty(this.Title))
                {
                    this.Title = this.RootPath;
                }
            }

            // Filling logical drives or the content of the root path
            if (string.IsNullOrEmpty(this.RootPath))
            {
                foreach (var drive in from x in Environment.GetLogicalDrives()
                                      select new FolderEntity(x))
                {
                    this.Children.Add(drive);
                }
            }
            else
            {
                // Reads the directory at once; a missing or unreadable path throws out of the
                // constructor.
                foreach (var folder in from x in Directory.GetDirectories(this.RootPath)
                                       select new FolderEntity(x)
                                       {
                                           // Still false at this point, since nothing has set it
                                           // yet during construction.
                                           ShowFileSize = this.ShowFileSize
                                       })
                {
                    this.Children.Add(folder);
                }

                // .. and the files of the root path
                foreach (var file in from x in Directory.GetFiles(this.RootPath)
                                     select new FileEntity(x)
                                     {
                                         ShowFileSize = this.ShowFileSize
                                     })
                {
                    this.Children.Add(file);
                }
            }
        }

        /// <summary>
        /// Gets the default view for an entity
        /// </summary>
        /// <param name="entity">The entity</param>
        /// <returns>The factory or null, if none is not used</returns>
        public override IViewFactory GetDefaultView(IEntity entity)
        {
            // Only files get a default view, the text editor; folders and other entities open
            // without one.
            if (entity is FileEntity)
            {
                return this.Core.GetInstance<TextEditorViewFactory>();
            }

            return null;
        }
    }
}
