using System;
using WelmeTra.Bera.Analysis;
using WelmeTra.Bera.Corruption;
using WelmeTra.Bera.Generator;
using WelmeTra.Bera.Helper;
using WelmeTra.Umbra.Common;
using System.Diagnostics;
using System.Threading;

namespace WelmeTra.Bera.Umbra.Entities
{
    /// <summary>
    /// Stores the event informations
    /// </summary>
    public class MonteCarloResultEntityEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the result entity
        /// </summary>
        public MonteCarloResultEntity ResultEntity
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the MonteCarloResultEntityEventArgs class.
        /// </summary>
        public MonteCarloResultEntityEventArgs(MonteCarloResultEntity entity)
        {
            this.ResultEntity = entity;
        }
    }

    /// <summary>
    /// Stores a result
    /// </summary>
    public class MonteCarloResultEntity : CommonEntity
    {
        /// <summary>
        /// The Result Status
        /// </summary>
        private ResultStatus resultStatus;

        /// <summary>
        /// The progress of the analysis
        /// </summary>
        private double progress;
        
        /// <summary>
        /// Stores, whether the status has changed
        /// </summary>
        public event EventHandler<MonteCarloResultEntityEventArgs> ResultStatusChanged;

        /// <summary>
        /// Stores, whether the progress has changed
        /// </summary>
        public event EventHandler<MonteCarloResultEntityEventArgs> ProgressChanged;

        /// <summary>
        /// Gets / sets the result status
        /// </summary>
        public ResultStatus ResultStatus
        {
            get
            {
                return this.resultStatus;
            }

            set
            {
                // Events are raised only on a real change, so setting the same value twice
                // notifies once.
                if (this.resultStatus != value)
                {
                    this.resultStatus = value;
                    this.OnResultStatusChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Progress
        /// </summary>
        public double Progress
        {
            get
            {
                return this.progress;
            }

            set
            {
                if (this.progress != value)
                {
                    this.progress = value;
                    this.OnProgressChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the duration
        /// </summary>
        public TimeSpan Duration
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the result
        /// </summary>
        public MonteCarloResult Result
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the point in time
        /// </summary>
        public DateTime Time
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the configuration
        /// </summary>
        public SimpleAnalysisConfiguration Configuration
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the title
        /// </summary>
        public override string Title
        {
            get
            {
                // The title is derived from Time, so it cannot be assigned.
                return "Result: " + this.Time.ToShortDateString();
            }

            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Starts the calculation
        /// </summary>
        public void StartCalculation()
        {
            IMessageSource messageSource;

            // Builds a fresh source chain for each run from the cloned configuration, so later
            // edits to the view do not affect a run in progress.
            messageSource = new RandomGenerator(this.Configuration.MessageCount, this.Configuration.MessageLength);
            messageSource = this.Configuration.CreateMessageSourceForGenerator(messageSource);

            MonteCarlo monteCarlo = new MonteCarlo(messageSource);

            // Runs on a pool thread; the setters below and their events therefore fire off the UI
            // thread, and handlers that touch WPF elements have to marshal back themselves.
            ThreadPool.QueueUserWorkItem(x =>
                {
                    Stopwatch watch = new Stopwatch();
                    watch.Start();

                    // Result is assigned before the counters are filled, so readers can see it
                    // with partial counts until the status changes to Finished.
                    this.Result = monteCarlo.Begin();
                    this.Result.PerformCalculation(monteCarlo);
                    watch.Stop();

                    this.Duration = watch.Elapsed;
                    // The status is set last, so a Finished handler sees Result and Duration
                    // already filled.
                    this.ResultStatus = ResultStatus.Finished;
                });
        }

        /// <summary>
        /// Method called when ResultStatus has changed
        /// </summary>
        private void OnResultStatusChanged()
        {
            // Copying the handler to a local avoids a race where the last subscriber leaves
            // between the null check and the call.
            var changed = this.ResultStatusChanged;
            if (changed != null)
            {
                changed(this, new MonteCarloResultEntityEventArgs(this));
            }
        }

        /// <summary>
        /// Called when progress has changed
        /// </summary>
        private void OnProgressChanged()
        {
            var changed = this.ProgressChanged;
            if (changed != null)
            {
                changed(this, new MonteCarloResultEntityEventArgs(this));
            }
        }
    }
}
