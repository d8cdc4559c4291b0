using System;
using System.Collections.Generic;
using System.Linq;
using WelmeTra.Bera.Helper;

namespace WelmeTra.Bera.Redundancy
{
    /// <summary>
    /// This class checks if a message has been corrupted (like all redundancy classes)
    /// and marks message as corrupted if so.
    /// </summary>
    public class CheckCRC : IMessageSource
    {
        /// <summary>
        /// Receives the source
        /// </summary>
        public IMessageSource Source { get; private set; }

        /// <summary>
        /// Receives the CRC instance
        /// </summary>
        public CRC Crc { get; private set; }

        /// <summary>
        /// Creates a new CheckCRC instance
        /// </summary>
        /// <param name="source">Message Source</param>
        /// <param name="polynom">Polynom (0101 -> x^6 + x^4)</param>
        /// <param name="seed">Seed (Value with zeros until polynom size)</param>
        public CheckCRC(IMessageSource source, Int64 polynom, long seed)
        {
            // The polynomial's bit count follows from its highest set bit, so leading zeros cannot
            // be expressed here; use the string or array overload for those.
            var polynomArray = BoolArrayHelper.ConvertFromInt64(polynom);
            // The seed is widened with leading zeros to one bit fewer than the polynomial, as in
            // AddCRC.
            var seedArray = BoolArrayHelper.ConvertFromString(Convert.ToString(seed, 2).PadLeft(polynomArray.Length - 1, '0'));
            this.Crc = new CRC(polynomArray, seedArray);
            this.Source = source;
        }

        /// <summary>
        /// Creates a new CheckCRC instance
        /// </summary>
        /// <param name="source">Message Source</param>
        /// <param name="polynom">Polynom (0101 -> x^6 + x^4)</param>
        /// <param name="seed">Seed (Value with zeros until polynom size)</param>
        public CheckCRC(IMessageSource source, bool[] polynom, bool[] seed)
        {
            this.Crc = new CRC(polynom, seed);
            this.Source = source;
        }

        /// <summary>
        /// Creates a new CheckCRC instance
        /// </summary>
        /// <param name="source">Message Source</param>
        /// <param name="polynom">Polynom (0101 -> x^6 + x^4)</param>
        /// <param name="seed">Seed (Value with zeros until polynom size)</param>
        public CheckCRC(IMessageSource source, string polynom, string seed)
        {
            var polynomArray = BoolArrayHelper.ConvertFromString(polynom);
            var seedArray = BoolArrayHelper.ConvertFromString(seed);
            this.Crc = new CRC(polynomArray, seedArray);
            this.Source = source;
        }

        /// <summary>
        /// Returns the enumerator
        /// </summary>
        /// <returns></returns>
        public IEnumerator<Message> GetEnumerator()
        {
            // Messages are passed through lazily; each one is checked only when the consumer pulls
            // it.
            foreach (var message in this.Source)
            {
                // A nonzero remainder means the content, including any appended check bits, is not
                // a multiple of the polynomial.
                var calculation = this.Crc.Calculate(message.Content);

                // Mark as corrupted if calculated values contain enything
                if (!calculation.All(false))
                {
                    // The flag is only ever set here, never cleared, so an earlier stage's marking
                    // survives.
                    message.IsInvalid = true;
                }

                // The same message object is yielded, so the flag is visible to whoever holds the
                // reference.
                yield return message;
            }
        }

        /// <summary>
        /// Returns enumerator
        /// </summary>
        /// <returns></returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
