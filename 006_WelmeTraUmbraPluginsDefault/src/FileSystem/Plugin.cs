/*
 * Registers the file system project factory and the tree item modifier, and, once plugin loading
 * finishes, adds an open-folder user action to folder and file entities in the user interface. The
 * action is built anew on each request and captures the path computed for that entity. Icons are
 * preloaded only when the core has a GUI.
 */
namespace WelmeTra.Umbra.Plugins.Default.FileSystem
{
    using System;
    using WelmeTra.Umbra.Gui.UserActions;
    using System.Windows;
    using System.Windows.Input;
    using System.IO;
    using System.Diagnostics;
    using WelmeTra.Umbra.Plugin;
    using WelmeTra.Umbra.Gui.UserInterface;
    using WelmeTra.Umbra;

    /// <summary>
    /// FileSystem plugin
    /// </summary>
    [UmbraPlugin]
    public class Plugin : IUmbraPlugin
	{
        /// <summary>
        /// ID of file open system
        /// </summary>
        public const string FolderOpenUserAction = "FileSystem_Folder_Open";

		/// <summary>
		/// Starts the plugin
		/// </summary>
		/// <param name="core">The core</param>
		public void Start(UmbraCore core)
		{
            core.AddInstance<FileSystemProjectFactory>(new FileSystemProjectFactory(core));

            // Register full loading finished, because UI must be loaded
            core.PluginLoadFinished += delegate(object x, EventArgs y)
            {
                IUserInterface ui = core.GetInstance<IUserInterface>();
                ui.RequestEntityUserActions += delegate(object a, UserActionCollectionEventArgs b)
                {
                    // Only for entities
                    var fileEntity = b.Entity as FileEntity;
                    var folderEntity = b.Entity as FolderEntity;
                    var text = "_Öffnen";
                    string path = null;
                    if (folderEntity != null)
                    {
                        path = folderEntity.Path;
                    }

                    // For a file, the folder that holds it is opened, so C:\data\notes.txt gives
                    // C:\data; a path with no parent directory gives null, and then no action is
                    // added.
                    if (fileEntity != null)
                    {
                        // Will be opened with current folder
                        path = Path.GetDirectoryName(fileEntity.Path);
                        text = "_Ordner der Datei öffnen";
                    }

                    // Will be opened
                    if (!string.IsNullOrEmpty(path))
                    {
                        b.UserActions.Add(new UserAction(FolderOpenUserAction)
                        {
                            Title = text,
                            Action = delegate
                            {
                                // Runs when the action is invoked, not now, with the path captured
                                // for this request.
                                Process.Start(path);
                            }
                        }.Add(new MenuBinding("_Ordner"))
                            .Add(new ShortCutBinding()
                            {
                                Key = Key.O,
                                Modifier = ModifierKeys.Control
                            })
                        );
                    }
                };
            };

            // Without a GUI the static icons stay null.
            if (core.HasGUI)
            {
                FileSystemEntityModifier.PreloadImages();
            }

            // ProjectTreeItem's constructor runs each IProjectTreeItemModifier the core returns;
            // this instance supplies file, folder and error icons and file sizes.
            FileSystemEntityModifier modifier = new FileSystemEntityModifier();
            core.AddInstance<FileSystemEntityModifier>(modifier);
        }
	}
}
