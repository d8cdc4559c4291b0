using System;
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
        /// <summary>
        /// Fills panel and refreshes it whenever a log entry is added
        /// </summary>
        public override void FillPanel()
        {
            // A new control is created on every call, and each call adds another EntryAdded
            // handler that is never removed.
            LogViewControl control = new LogViewControl();
            control.UmbraCore = this.Core;
            this.Panel.Content = control;

            ILogStorage logStorage = this.Core.GetInstance<ILogStorage>();
            logStorage.EntryAdded += (x, y) =>
                {
                    // EntryAdded may be raised on a thread other than the UI thread. Invoke moves
                    // the refresh onto the control's dispatcher and blocks the logging thread
                    // until the refresh is done.
                    control.Dispatcher.Invoke(new Action(() =>
                        {
                            control.RefreshContent();
                        }));
                };
        }
    }
}
