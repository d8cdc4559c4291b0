/*
 * Edits an entity's text in a TextEditorControl and writes it back through
 * TextContentEntity.StoreContent. Turning on AddEntitySaving makes the base class offer a Save
 * action bound to Ctrl+S that calls SaveChanges, which clears IsDirty after a successful write.
 */
using System;
using System.Windows.Controls;
using WelmeTra.Extensions;
using WelmeTra.Test;
using WelmeTra.Umbra.Common;
using WelmeTra.Umbra.Gui.UserActions;
using WelmeTra.Umbra.Plugins.Default.Common;

namespace WelmeTra.Umbra.Plugins.Default.TextEditorView
{
    public class TextEditorView : CommonView
    {
        public const string SaveUserAction = "FileEditorView_Save";
        public const int MaximumFileSize = 1024 * 1024;
        TextEditorControl textEditorControl;

        /// <summary>
        /// Creates an instance of TextEditor view
        /// </summary>
        public TextEditorView()
        {
            // Set in the constructor, before any caller can read it, so base.GetViewUserActions
            // adds the save action.
            this.AddEntitySaving = true;
        }

        /// <summary>
        /// Fills the panel
        /// </summary>
        public override void FillPanel()
        {
            this.textEditorControl = new TextEditorControl();
            this.textEditorControl.View = this;

            this.Panel.Content = this.textEditorControl;
        }

        public override void GetViewUserActions(UserActionCollection collection)
        {
            base.GetViewUserActions(collection);
        }

        public override void SaveChanges()
        {
            // Saves nothing unless IsDirty is set and the control reports a loaded file.
            if (this.IsDirty && this.textEditorControl.IsFileLoaded)
            {
                try
                {
                    var textEntity = this.Entity as TextContentEntity;
                    var content = this.textEditorControl.FileContent.Text;

                    textEntity.StoreContent(content);

                    // Cleared only after StoreContent succeeds; on an exception IsDirty stays set
                    // and the error is shown over the application window.
                    this.IsDirty = false;
                }
                catch (Exception exc)
                {
                    System.Windows.MessageBox.Show(this.Core.ApplicationWindow, exc.Message, "Fehler beim Speichern");
                }
            }
        }
    }
}
