namespace WelmeTra.Bera.Helper {
    using WelmeTra.Bera.Corruption;
    using WelmeTra.Bera.Generator;
    using WelmeTra.Bera.Redundancy;
    using System.Linq;

    /// <summary>
    /// User settings for one analysis. Corruption stages are chained in the order of
    /// CreateMessageSourceForGenerator.
    /// </summary>
    public class SimpleAnalysisConfiguration {
        /// <summary>
        /// Gets or sets the messageLength
        /// </summary>
        public int MessageLength { get; set; }

        /// <summary>
        /// MessageCount
        /// </summary>
        public long MessageCount { get; set; }

        /// <summary>
        /// Gets or sets the GeneratorPolynom
        /// </summary>
        public bool[] Polynomial { get; set; }

        /// <summary>
        /// Gets or sets the seed
        /// </summary>
        public bool[] Seed { get; set; }

        /// <summary>
        /// should single bit-errors be used?
        /// </summary>
        public bool HasSingleBitError { get; set; }

        /// <summary>
        /// shoud multi bit errors be used
        /// </summary>
        public bool HasMultiBitCount { get; set; }

        public int MultiBitCount { get; set; }

        public bool HasProbabilityError { get; set; }

        public int ProbabilityRounds { get; set; }

        public double ProbabilityValue { get; set; }

        /// <summary>
        /// Has the configuration burst error
        /// </summary>
        public bool HasBurstError { get; set; }

        /// <summary>
        /// Gets or sets the field BurstLength
        /// </summary>
        public int BurstLength { get; set; }

        /// <summary>
        /// Gets or sets the burst type
        /// </summary>
        public BurstCorruptionType BurstType { get; set; }

        /// <summary>
        /// ctor
        /// </summary>
        public SimpleAnalysisConfiguration() {
            this.MessageLength = 100;
            this.MessageCount = 1000;
            this.Polynomial = BoolArrayHelper.ConvertFromString("1001010");
            this.Seed = BoolArrayHelper.ConvertFromString("000000");

            this.HasSingleBitError = false;
            this.HasMultiBitCount = true;
            this.MultiBitCount = 3;

            this.HasProbabilityError = false;
            this.ProbabilityRounds = 3;
            this.ProbabilityValue = 0.2;

            this.HasBurstError = false;
            this.BurstLength = 5;
            this.BurstType = BurstCorruptionType.ToTrue;
        }

        /// <summary>
        /// Clones the configuration
        /// </summary>
        public SimpleAnalysisConfiguration Clone() {
            // The arrays and BurstType are copied rather than shared, so later edits to this
            // configuration cannot change a clone already handed to a run.
            SimpleAnalysisConfiguration result = new SimpleAnalysisConfiguration() {
                BurstLength = this.BurstLength,
                HasBurstError = this.HasBurstError,
                HasMultiBitCount = this.HasMultiBitCount,
                HasProbabilityError = this.HasProbabilityError,
                HasSingleBitError = this.HasSingleBitError,
                MessageCount = this.MessageCount,
                MessageLength = this.MessageLength,
                MultiBitCount = this.MultiBitCount,
                ProbabilityRounds = this.ProbabilityRounds,
                ProbabilityValue = this.ProbabilityValue
            };

            if (this.Polynomial != null) {
                result.Polynomial = this.Polynomial.ToArray();
            }

            if (this.Seed != null) {
                result.Seed = this.Seed.ToArray();
            }

            result.BurstType = new BurstCorruptionType(this.BurstType);

            return result;
        }

        /// <summary>
        /// Creates a message Generator wrapping the base generator
        /// </summary>
        public IMessageSource CreateMessageSourceForGenerator(IMessageSource generator) {
            // The CRC must be appended before any corruption so the errors also hit the checksum
            // bits.
            generator = new AddCRC(generator, this.Polynomial, this.Seed);

            // Gradually wrap messageBits into corruption messageBit
            if (this.HasSingleBitError) {
                generator = new SingleBitCorruption(generator);
            }

            if (this.HasMultiBitCount) {
                generator = new MultipleBitsCorruption(generator, this.MultiBitCount);
            }

            if (this.HasProbabilityError) {
                generator = new ProbabilityCorruption(generator, this.ProbabilityRounds, this.ProbabilityValue);
            }

            if (this.HasBurstError) {
                generator = new BurstCorruption(generator, this.BurstLength, this.BurstType.Conversion);
            }

            // Check and remove CRC
            generator = new CheckCRC(generator, this.Polynomial, this.Seed);
            generator = new RemoveCRC(generator, this.Polynomial, this.Seed);

            return generator;
        }
    }
}
