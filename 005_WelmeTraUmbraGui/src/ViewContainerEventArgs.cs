using System;

namespace WelmeTra.Umbra.Gui
{
    /// <summary>
    /// Specification of event args
    /// </summary>
    public class ViewContainerEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the begin view
        /// </summary>
        public ViewContainer ViewContainer { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ViewContainerEventArgs()
        {
        }
    }
}
