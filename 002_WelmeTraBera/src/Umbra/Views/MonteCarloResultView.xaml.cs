/*
 * Shows a MonteCarloResultEntity: its configuration, its progress while pending, and its counts
 * and percentages once finished. On Loaded it subscribes to the entity's status changes and starts
 * a timer, and both of these call UpdateContents. On Unloaded it removes the subscription and
 * stops the timer.
 */
namespace WelmeTra.Bera.Umbra.Views {
    using WelmeTra.Umbra.Common;
    using WelmeTra.Umbra;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using WelmeTra.Bera.Umbra.Entities;
    using System.Threading;
    using WelmeTra.Bera.Helper;
    using System.Windows.Threading;

    /// <summary>
    /// Interaction logic for MonteCarloResultView.xaml
    /// </summary>
    public partial class MonteCarloResultView : UserControl, IViewContainer {
        public IView View { get; set; }

        /// <summary>
        /// Polls every 0.1 seconds so the progress bar moves between status-change events; it stops
        /// when the result is finished or the control unloads.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer() ;

        public MonteCarloResultView() {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            var resultEntity = this.View.Entity as MonteCarloResultEntity;
            if ( resultEntity != null ) {
                // Removing this handler in Unloaded with a fresh delegate still works, because
                // delegates compare equal by target and method.
                resultEntity.ResultStatusChanged += new EventHandler<MonteCarloResultEntityEventArgs>(resultEntity_ResultStatusChanged);
            }

            timer.Interval = TimeSpan.FromSeconds(0.1) ;
            timer.Tick +=new EventHandler(timer_Tick);
            timer.Start();

            this.UpdateContents();
        }

        private void timer_Tick(object sender, EventArgs e) {
            this.Dispatcher.Invoke(new ThreadStart(() => {
                this.UpdateContents();
            }));
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e) {
            var resultEntity = this.View.Entity as MonteCarloResultEntity;
            if ( resultEntity != null ) {
                resultEntity.ResultStatusChanged -= new EventHandler<MonteCarloResultEntityEventArgs>(resultEntity_ResultStatusChanged);
            }

            timer.Tick -= timer_Tick;
            timer.Stop();
        }

        void resultEntity_ResultStatusChanged(object sender, MonteCarloResultEntityEventArgs e) {
            // Dispatcher.Invoke runs the update on the control's UI thread and blocks the raising
            // thread until it completes, so the handler works whichever thread raises the event.
            this.Dispatcher.Invoke(new ThreadStart(() => {
                this.UpdateContents();
            }));
        }

        private void UpdateContents() {
            var result = this.View.Entity as MonteCarloResultEntity;

            this.InfoPolynom.Text = BoolArrayHelper.ConvertToString(result.Configuration.Polynomial);
            this.InfoSeed.Text = BoolArrayHelper.ConvertToString(result.Configuration.Seed);
            this.InfoMessageCount.Text = result.Configuration.MessageCount.ToString("n0");
            this.InfoMessageLength.Text = result.Configuration.MessageLength.ToString("n0");

            // Any status other than Pending and Finished leaves both grids as they are and
            // refreshes only the configuration fields.
            switch (result.ResultStatus) {
                case ResultStatus.Pending:
                    this.GridPending.Visibility = Visibility.Visible;
                    this.GridFinished.Visibility = Visibility.Collapsed;

                    // The result can be null before the run has produced one, and then the
                    // progress is left unchanged; otherwise 250 of 1,000 messages gives a bar
                    // value of 25.
                    if (result.Result != null) {
                        this.ProgressText.Text = string.Format("{0} of {1}", result.Result.MessageCount.ToString("n0"), result.Configuration.MessageCount.ToString("n0"));
                        this.ProgressBar.Value = result.Result.MessageCount * 100d / result.Configuration.MessageCount;
                    }
                    break;
                case ResultStatus.Finished:
                    // After this, only status-change events or a reload, which restarts the timer,
                    // refresh the view.
                    this.timer.Stop();

                    this.GridPending.Visibility = Visibility.Collapsed;
                    this.GridFinished.Visibility = Visibility.Visible;

                    var finishedResult = result.Result;

                    this.txtMessageCount.Text = finishedResult.MessageCount.ToString("n0");
                    this.txtCorrupted.Text = finishedResult.UndetectedCorruption.ToString("n0");
                    this.txtInvalidated.Text = finishedResult.DetectedCorruption.ToString("n0");
                    this.txtFalsePositive.Text = finishedResult.FalseCorruption.ToString("n0");
                    this.txtValidMessageCount.Text = finishedResult.Valid.ToString("n0");

                    // Every row is a share of the total message count, rounded to two places; for
                    // example, 37 undetected out of 1,000 shows 3.70%, so the total row is a fixed
                    // 100.00%.
                    this.txtMessageCountPercentage.Text = (100).ToString("f2") + "%";
                    this.txtCorruptedPercentage.Text = (Math.Round(100d * finishedResult.UndetectedCorruption / finishedResult.MessageCount, 2)).ToString("f2") + "%";
                    this.txtInvalidatedPercentage.Text = (Math.Round(100d * finishedResult.DetectedCorruption / finishedResult.MessageCount, 2)).ToString("f2") + "%";
                    this.txtFalsePositivePercentage.Text = (Math.Round(100d * finishedResult.FalseCorruption / finishedResult.MessageCount, 2)).ToString("f2") + "%";
                    this.txtValidMessageCountPercentage.Text = (Math.Round(100d * finishedResult.Valid / finishedResult.MessageCount, 2)).ToString("f2") + "%";
                    this.txtDuration.Text = String.Format("{0:f2} seconds", Math.Round(result.Duration.TotalSeconds, 2)); 
                    break;
            }       
        }
    }
}
