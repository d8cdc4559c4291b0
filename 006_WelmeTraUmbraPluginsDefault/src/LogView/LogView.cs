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
        /// The handler that refreshes the control, removed again in Dispose
        /// </summary>
        private EventHandler entryAdded;

        /// <summary>
        /// Fills panel and refreshes it whenever a log entry is added
        /// </summary>
        public override void FillPanel()
        {
            // A new control is created on every call; its EntryAdded handler replaces the one of
            // an earlier call and is removed in Dispose.
            LogViewControl control = new LogViewControl();
            control.UmbraCore = this.Core;
            this.Panel.Content = control;

            ILogStorage logStorage = this.Core.GetInstance<ILogStorage>();
            logStorage.EntryAdded -= this.entryAdded;
            this.entryAdded = (x, y) =>
                {
                    // EntryAdded may be raised on a thread other than the UI thread. Invoke moves
                    // the refresh onto the control's dispatcher and blocks the logging thread
                    // until the refresh is done.
                    control.Dispatcher.Invoke(new Action(() =>
                        {
                            control.RefreshContent();
                        }));
                };
            logStorage.EntryAdded += this.entryAdded;
        }

        /// <summary>
        /// Disposes the view
        /// </summary>
        public override void Dispose()
        {
            this.Core.GetInstance<ILogStorage>().EntryAdded -= this.entryAdded;
            base.Dispose();
        }
    }
}
