/*
 * Offers the text editor for any entity deriving from TextContentEntity, whatever the project;
 * CommonViewFactory creates and fills the TextEditorView.
 */
using System.Windows.Controls;
using WelmeTra.Umbra.Common;
using WelmeTra.Umbra.Plugins.Default.Common;

namespace WelmeTra.Umbra.Plugins.Default.TextEditorView
{
    public class TextEditorViewFactory : CommonViewFactory<TextEditorView>
    {
        public override string Title
        {
            get
            {
                return "Text-Editor";
            }
        }

        public TextEditorViewFactory(UmbraCore core)
            : base(core)
        {
        }

        public override bool CanCreate(IProject project, IEntity entity)
        {
            // FileEntity qualifies through GenericFileEntity, which derives from
            // TextContentEntity.
            return entity is TextContentEntity;
        }
    }
}
