using System.Windows.Controls;
using WelmeTra.Umbra.Plugins.Default.Common;
using WelmeTra.Umbra.Gui.UserActions;
using WelmeTra.Umbra.Logging;
using WelmeTra.Extensions;
using WelmeTra.Logging;
using WelmeTra.Test;

namespace WelmeTra.Umbra.Plugins.Default.LogView
{
    /// <summary>
    /// View that lists the core's log entries.
    /// </summary>
    public class LogView : CommonView
    {
        LogViewControl logViewControl;

        /// <summary>
        /// Fills a panel
        /// </summary>
        public override void FillPanel()
        {
            this.logViewControl = new LogViewControl();
            // The core must be set before the control loads, because loading reads the log storage
            // from it.
            this.logViewControl.UmbraCore = this.Core;

            this.Panel.Content = this.logViewControl;
        }
    }
}
