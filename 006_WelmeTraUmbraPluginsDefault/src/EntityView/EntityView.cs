/*
 * Displays the property values of the current entity and project by placing a linked
 * EntityViewControl in the view's panel.
 */
using System.Windows.Controls;
using System.Windows;
using WelmeTra.Extensions;
using WelmeTra.Umbra.Plugins.Default.Common;
using WelmeTra.Umbra.Gui.UserActions;

namespace WelmeTra.Umbra.Plugins.Default.EntityView
{
    public class EntityView : CommonView
    {
        EntityViewControl entityViewControl;

        /// <summary>
        /// Fills the panel
        /// </summary>
        public override void FillPanel()
        {
            this.entityViewControl = new EntityViewControl();
            // Set before the control enters the panel, since its Loaded handler reads View.Entity
            // and View.Project.
            this.entityViewControl.View = this;
            this.Panel.Content = this.entityViewControl;
        }
   }
}
