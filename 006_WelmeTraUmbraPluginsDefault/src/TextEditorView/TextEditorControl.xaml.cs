using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using WelmeTra.Umbra.Plugins.Default.FileSystem;
using WelmeTra.Umbra.Common;
using System.Threading;
using System.IO;

namespace WelmeTra.Umbra.Plugins.Default.TextEditorView
{
    /// <summary>
    /// Interaction logic for TextEditorControl.xaml
    /// </summary>
    public partial class TextEditorControl : UserControl
    {
        /// <summary>
        /// Gets if file is loaded
        /// </summary>
        public bool IsFileLoaded { get; set; }

        /// <summary>
        /// Gets or sets the view
        /// </summary>
        public TextEditorView View { get; set; }

        /// <summary>
        /// Creates a new file editor control
        /// </summary>
        public TextEditorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Control - Loaded
        /// </summary>
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            TextContentEntity textContentEntity = this.View.Entity as TextContentEntity;
            GenericFileEntity genericFileEntity = this.View.Entity as GenericFileEntity;

            // Only text-content entities can be shown. A generic file entity gets the extra
            // existence and size checks below before it is read.
            if (textContentEntity == null)
            {
                this.ShowFileInfo();
                this.FileSizeInfoText.Text = "Nichtunterstützter Entitätstype";
                return;
            }

            if (genericFileEntity != null)
            {
                string path = genericFileEntity.Path;
                // Ensure file info
                FileInfo fileInfo = new FileInfo(path);
                if (!fileInfo.Exists)
                {
                    this.ShowFileInfo();
                    this.FileSizeInfoText.Text = "Datei nicht gefunden.";
                    return;
                }

                // The limit is 1048576 bytes, which is 1 MB. For a larger file the size panel is
                // shown and FileSizeInfoText keeps whatever text it already had.
                if (fileInfo.Length > TextEditorView.MaximumFileSize)
                {
                    this.ShowFileInfo();
                    return;
                }
            }

            // The content is read on a pool thread so the UI stays responsive. The text box is
            // filled back on the dispatcher; a file that can't be read shows its error instead.
            ThreadPool.QueueUserWorkItem((x) =>
                {
                    string content;
                    try
                    {
                        content = textContentEntity.GetContent();
                    }
                    catch (Exception error)
                    {
                        this.Dispatcher.Invoke(new ThreadStart(() =>
                            {
                                this.ShowFileInfo();
                                this.FileSizeInfoText.Text = error.Message;
                            }));
                        return;
                    }

                    this.Dispatcher.Invoke(new ThreadStart(() =>
                        {
                            ShowFileContent();
                            this.FileContent.Text = content;
                            // IsFileLoaded is set only after Text has been assigned. The
                            // assignment raises TextChanged, and if the flag were already true the
                            // freshly loaded content would mark the view dirty.
                            this.IsFileLoaded = true;
                        }));
                });
        }

        /// <summary>
        /// Opens file info
        /// </summary>
        private void ShowFileInfo()
        {
            FileContent.Visibility = System.Windows.Visibility.Hidden;
            LoadingInfo.Visibility = System.Windows.Visibility.Hidden;
            FileSizeInfo.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Shows file content
        /// </summary>
        private void ShowFileContent()
        {
            FileContent.Visibility = System.Windows.Visibility.Visible;
            LoadingInfo.Visibility = System.Windows.Visibility.Hidden;
            FileSizeInfo.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// File content - changed
        /// </summary>
        private void FileContent_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This ignores TextChanged events that come from loading the file, so only edits made
            // by the user set IsDirty.
            if (this.IsFileLoaded)
            {
                this.View.IsDirty = true;
            }
        }
    }
}
