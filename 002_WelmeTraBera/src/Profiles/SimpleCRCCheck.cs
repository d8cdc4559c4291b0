using WelmeTra.Bera.Generator;
using WelmeTra.Bera.Redundancy;
using System;

namespace WelmeTra.Bera.Profiles
{
    /// <summary>
    /// Check CRC
    /// </summary>
    public class SimpleCRCCheck
    {
        /// <summary>
        /// Gets or sets the polynomial
        /// </summary>
        public bool[] Polynomial { get; set; }

        /// <summary>
        /// Gets or sets the seed
        /// </summary>
        public bool[] Seed { get; set; }

        /// <summary>
        /// Gets or sets the message count
        /// </summary>
        public int MessageCount { get; set; }

        /// <summary>
        /// Gets or sets the message length
        /// </summary>
        public int MessageLength { get; set; }

        /// <summary>
        /// Crates the chain
        /// </summary>
        /// <param name="faultInjection">Fault injection</param>
        /// <returns>Chain</returns>
        public IMessageSource Create(Func<IMessageSource, IMessageSource> faultInjection)
        {
            // The order is significant: CRC is appended before faults are injected, so the check
            // sees the corrupted bits, and it is removed only after checking.
            IMessageSource source = new RandomGenerator(this.MessageCount, this.MessageLength);
            source = new AddCRC(source, this.Polynomial, this.Seed);
            // The caller decides how faults are applied; returning the given source unchanged
            // gives a fault-free chain.
            source = faultInjection(source);
            source = new CheckCRC(source, this.Polynomial, this.Seed);
            source = new RemoveCRC(source, this.Polynomial, this.Seed);
            return source;
        }
    }
}
