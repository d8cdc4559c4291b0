using System;
using System.Collections;
using System.Collections.Generic;
using WelmeTra.Bera.Helper;
using WelmeTra.Test;

namespace WelmeTra.Bera.Redundancy
{
    /// <summary>
    /// See Specs for Description!
    /// </summary>
    public class RemoveCRC : IMessageSource
    {
        /// <summary>
        /// Gets or sets the source used
        /// </summary>
        public IMessageSource Source
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the length of the CRC
        /// </summary>
        public int CrcLength
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the encapsulation source
        /// </summary>
        public RemoveCRC(IMessageSource source, long polynom, long seed)
        {
            // Only the seed width matters here; the polynomial gives the width that the seed is
            // widened to with leading zeros, as in AddCRC.
            this.Source = source;

            var width = BitArrayHelper.ConvertFromInt64(polynom).Length - 1;
            var seedarray = BitArrayHelper.ConvertFromInt64(seed);

            // The CRC length equals the bit length of the widened seed, so this matches the width
            // AddCRC appended.
            this.CrcLength = Math.Max(width, seedarray.Length);
        }

        /// <summary>
        /// Initializes a new instance of the encapsulation source
        /// </summary>
        public RemoveCRC(IMessageSource source, BitArray polynom, BitArray seed)
        {
            this.Source = source;
            
            this.CrcLength = seed.Length;
        }

        /// <summary>
        /// Initializes a new instance of the encapsulation source
        /// </summary>
        public RemoveCRC(IMessageSource source, bool[] polynom, bool[] seed)
        {
            this.Source = source;
            this.CrcLength = seed.Length;
        }

        /// <summary>
        /// Initializes a new instance of the encapsulation source
        /// </summary>
        public RemoveCRC(IMessageSource source, string polynom, string seed)
        {
            BitArray polynomBitArray = BitArrayHelper.ConvertFromString(polynom);
            BitArray seedBitArray = BitArrayHelper.ConvertFromString(seed);

            this.Source = source;

            this.CrcLength = seedBitArray.Length;
        }

        #region IMessageSource Members

        /// <summary>
        /// Gets the enumerator of the messages
        /// </summary>
        public IEnumerator<Message> GetEnumerator()
        {
            foreach (var m in this.Source)
            {
                var result = m;

                // Drops the trailing CRC bits; content shorter than CrcLength gives a negative
                // count and the array creation throws.
                var newCount = m.Content.Length - this.CrcLength;

                var newData = new bool[newCount];

                // Keeps the payload at the front, matching the layout AddCRC produces.
                Array.Copy(m.Content, 0, newData, 0, newCount);

                result.Content = newData;

                yield return result;
            }
        }
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
