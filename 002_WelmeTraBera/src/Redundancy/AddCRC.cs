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
    public class AddCRC : IMessageSource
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
        /// Gets or sets the CRC-object used
        /// </summary>
        public CRC Crc
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the encapsulation source
        /// </summary>
        public AddCRC(IMessageSource source, long polynom, long seed)
        {
            // The CRC width follows the bit length of the polynomial; the seed is widened with
            // leading zeros to one bit fewer, so a seed of 0 fits any polynomial.
            var polarray = BoolArrayHelper.ConvertFromInt64(polynom);
            var seedarray = BoolArrayHelper.ConvertFromString(Convert.ToString(seed, 2).PadLeft(polarray.Length - 1, '0'));
            this.Crc = new CRC(polarray, seedarray);
            this.Source = source;
        }

        /// <summary>
        /// Initializes a new instance of the encapsulation source
        /// </summary>
        public AddCRC(IMessageSource source, bool[] polynom, bool[] seed)
        {
            this.Crc = new CRC(polynom, seed);
            this.Source = source;
        }

        /// <summary>
        /// Initializes a new instance of the encapsulation source
        /// </summary>
        public AddCRC(IMessageSource source, string polynom, string seed)
        {
            var polarray = BoolArrayHelper.ConvertFromString(polynom);
            var seedarray = BoolArrayHelper.ConvertFromString(seed);
            this.Crc = new CRC(polarray, seedarray);
            this.Source = source;
        }

        #region IMessageSource Members

        /// <summary>
        /// Gets the enumerator of the messages
        /// </summary>
        public IEnumerator<Message> GetEnumerator()
        {
            // Each message from the source is passed on with its checksum appended; nothing is
            // buffered, so the source is enumerated again on every enumeration of this object.
            foreach (var m in this.Source)
            {
                // result refers to the same message object as m, so the content change below is
                // visible to anyone still holding m.
                var result = m;

                // The checksum is computed over the content before it is replaced, so it never
                // covers its own bits.
                bool[] crc = this.Crc.Calculate(m.Content);

                // The checksum bits go after the payload; RemoveCRC relies on this layout and
                // drops the trailing bits.
                result.Content = WelmeTra.Bera.Helper.BoolArrayHelper.Combine(m.Content, crc);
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
