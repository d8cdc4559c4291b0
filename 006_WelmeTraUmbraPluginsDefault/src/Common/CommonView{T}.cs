/*
 * Builds a new T, gives it a back-reference to this view, and sets it as the panel's content each
 * time the panel is filled.
 */
using WelmeTra.Umbra.Common;

namespace WelmeTra.Umbra.Plugins.Default.Common
{
    /// <summary>
    /// Common view
    /// </summary>
    public class CommonView<T> : CommonView where T: IViewContainer, new()
    {
        /// <summary>
        /// Fills panel
        /// </summary>
        public override void FillPanel()
        {
            T control = new T()
            {
                View = this,
            };

            this.Panel.Content = control;
        }
    }
}
