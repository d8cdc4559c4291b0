using System;
using WelmeTra.Bera.Analysis;
using WelmeTra.Bera.Corruption;
using WelmeTra.Bera.Generator;
using WelmeTra.Bera.Helper;
using WelmeTra.Umbra.Common;
using WelmeTra.Test;

namespace WelmeTra.Bera.Umbra.Entities
{
    /// <summary>
    /// Entity for monte carlo analysis
    /// </summary>
    public class MonteCarloEntity : CommonEntity
    {
        /// <summary>
        /// Initializes a new instance of the MonteCarloEntity class.
        /// </summary>
        public MonteCarloEntity()
        {
            this.Configuration = new SimpleAnalysisConfiguration();
        }

        /// <summary>
        /// Gets or sets the simplified configuration
        /// </summary>
        public SimpleAnalysisConfiguration Configuration
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the title
        /// </summary>
        public override string Title
        {
            get
            {
                // The title shows the polynomial bits and follows any change to the configuration.
                return BoolArrayHelper.ConvertToString(this.Configuration.Polynomial);
            }

            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Executes the monte carlo analysis
        /// </summary>
        public MonteCarloResultEntity Execute()
        {
            MonteCarloResultEntity result = new MonteCarloResultEntity();
            result.Time = DateTime.Now;
            // Cloning isolates each run from later edits to this entity's configuration.
            result.Configuration = this.Configuration.Clone();
            // Pending is set before the start so any status change from the worker is a real
            // change and raises the event.
            result.ResultStatus = ResultStatus.Pending;
            result.StartCalculation();

            return result;
        }
    }
}
