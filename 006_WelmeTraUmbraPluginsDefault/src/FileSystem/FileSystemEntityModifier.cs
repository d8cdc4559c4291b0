/*
 * Sets the tree icon and size text of project tree items for file, folder and error entities,
 * using three static bitmaps that PreloadImages has to load first; until then the icons are null
 * and Modify assigns null.
 */
namespace WelmeTra.Umbra.Plugins.Default.FileSystem
{
    using System;
    using WelmeTra.Umbra.Plugins.Default.ProjectView;
    using WelmeTra.Umbra.Common;
    using System.IO;
    using System.Windows.Media.Imaging;

    internal class FileSystemEntityModifier : IProjectTreeItemModifier
    {
        public static void PreloadImages()
        {
            FolderEntity.FolderIcon = new BitmapImage(new Uri("pack://application:,,,/WelmeTra.Umbra.Plugins.Default;component/filesystem/resources/folder.png"));
            FileEntity.FileIcon = new BitmapImage(new Uri("pack://application:,,,/WelmeTra.Umbra.Plugins.Default;component/filesystem/resources/file.png"));
            ErrorEntity.ErrorIcon = new BitmapImage(new Uri("pack://application:,,,/WelmeTra.Umbra.Plugins.Default;component/filesystem/resources/error.png"));
        }

		public void Modify(ProjectTreeItem item, IEntity entity)
		{
            FileEntity fileEntity = entity as FileEntity;
            FolderEntity folderEntity = entity as FolderEntity;
            ErrorEntity errorEntity = entity as ErrorEntity;

            // A file that no longer exists, or whose check or size read throws, keeps the item's
            // prior icon and text, since the icon is set only after the size step.
            if (fileEntity != null)
            {
                try
                {
                    if (File.Exists(fileEntity.Path))
                    {
                        if (fileEntity.ShowFileSize)
                        {
                            FileInfo info = new FileInfo(fileEntity.Path);
                            item.AdditionalText = WelmeTra.StringManipulation.GetFileLengthInfo(info.Length, 2);
                        }
                        item.Icon = FileEntity.FileIcon;
                    }
                }
                catch (Exception)
                {
                }
            }

            // The three checks are independent; an entity that matches none leaves the item
            // untouched.
            if (folderEntity != null)
            {
                item.Icon = FolderEntity.FolderIcon;
            }

            if (errorEntity != null)
            {
                item.Icon = ErrorEntity.ErrorIcon;
            }
		}
	}
}
