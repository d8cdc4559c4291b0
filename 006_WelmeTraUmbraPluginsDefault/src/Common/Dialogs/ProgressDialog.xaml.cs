using System;
using System.Threading;
using System.Windows;

namespace WelmeTra.Umbra.Plugins.Default.Common.Dialogs
{
    /// <summary>
    /// Interaction logic for ProgressDialog.xaml
    /// </summary>
    public partial class ProgressDialog : Window
    {
        /// <summary>
        /// Instantiates a progress dialog
        /// </summary>
        public ProgressDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the given progress information
        /// </summary>
        /// <param name="information">Progress information</param>
        public void UpdateProgressInformation(ProgressInformation information)
        {
            // Progress can be reported from any thread, so the updates are marshalled onto the
            // dialog's UI thread.
            this.Dispatcher.Invoke(new ThreadStart(() =>
            {
                // A finished status closes the dialog and ignores the other fields.
                if (information.Status == ProgressInformationStatus.IsFinished)
                {
                    this.Close();
                }
                else
                {
                    // In indeterminate mode the existing value and maximum are left unchanged.
                    if (information.IsIndeterminate)
                    {
                        this.ProgressBar.IsIndeterminate = true;
                    }
                    else
                    {
                        this.ProgressBar.IsIndeterminate = false;
                        // The value is set before the maximum; ProgressBar clamps the value to the
                        // current maximum, so a value above the old maximum is cut down.
                        this.ProgressBar.Value = information.Value;
                        this.ProgressBar.Maximum = information.MaxValue;
                    }

                    this.ProgressText.Text = information.ProgressText;
                }
            }));
        }

        /// <summary>
        /// Called, when progress has been made
        /// </summary>
        /// <param name="src">Sender</param>
        /// <param name="args">Event args</param>
        public void OnProgressDone(object src, ProgressInformationEventArgs args)
        {
            this.UpdateProgressInformation(args.ProgressInformation);
        }
    }
}
