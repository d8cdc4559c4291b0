namespace WelmeTra.Umbra.Plugins.Default.Common.Dialogs
{
    using System;

    /// <summary>
    /// Event args carrying progress information
    /// </summary>
    public class ProgressInformationEventArgs : EventArgs
    {
        /// <summary>
        /// The progress data carried by this event.
        /// </summary>
        public ProgressInformation ProgressInformation
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the ProgressInformationEventArgs type
        /// </summary>
        public ProgressInformationEventArgs(ProgressInformation information)
        {
            this.ProgressInformation = information;
        }
    }
}
