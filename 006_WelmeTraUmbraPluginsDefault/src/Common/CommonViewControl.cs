/*
 * WPF user control base that holds a settable reference to the view it displays.
 */
using System.Windows.Controls;

namespace WelmeTra.Umbra.Plugins.Default.Common
{
    /// <summary>
    /// Common view control
    /// </summary>
    public class CommonViewControl : UserControl 
    {
        public IView View
        {
            get;
            set;
        }
    }
}
