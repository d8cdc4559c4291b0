namespace WelmeTra.Bera.Analysis
{
    /// <summary>
    /// This class implements the monte carlo analysis
    /// </summary>
    /// <remarks>
    /// is used to validate a CRC implementation by it's use in a parallel context
    /// </remarks>
    public class MonteCarlo
    {
        /// <summary>
        /// Stores the messagesource
        /// </summary>
        private IMessageSource messageSource;

        /// <summary>
        /// Stores whether to perform sequentially
        /// </summary>
        private bool doSequential;

        /// <summary>
        /// Gets or sets the message source
        /// </summary>
        public IMessageSource MessageSource
        {
            get
            {
                return this.messageSource;
            }

            set
            {
                this.messageSource = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to do to this sequential
        /// </summary>
        public bool DoSequential
        {
            get
            {
                return this.doSequential;
            }

            set
            {
                this.doSequential = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the MonteCarlo class.
        /// </summary>
        public MonteCarlo(IMessageSource source)
        {
            // A null source is rejected here, so the calculation can always enumerate it.
            Test.Ensure.IsNotNull(source);
            this.MessageSource = source;
        }

        /// <summary>
        /// Begins the analysis
        /// </summary>
        public MonteCarloResult Begin()
        {
            // Begin only creates an empty result; the counting is done by calling
            // PerformCalculation on it.
            MonteCarloResult result = new MonteCarloResult();

            return result;
        }
    }
}
