using System;
using System.Collections.Generic;
using System.Linq;

namespace WelmeTra.Bera.Corruption
{
    /// <summary>
    /// This message corruption flips a fixed number
    /// of distinct random bits in each message.
    /// </summary>
    public class MultipleBitsCorruption : IMessageSource
    {
        /// <summary>
        /// Attributes
        /// </summary>
        private IMessageSource source;
        private int bitCount;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source">Source of messages</param>
        /// <param name="bitCount">Number of bits to be flipped</param>
        public MultipleBitsCorruption(IMessageSource source, int bitCount)
        {
            this.source = source;
            this.bitCount = bitCount;
        }

        /// <summary>
        /// Returns the enumerator
        /// </summary>
        /// <returns></returns>
        public IEnumerator<Message> GetEnumerator()
        {
            foreach (var message in this.source)
            {
                // Positions already flipped in this message; reset per message so distinct bits
                // are chosen each time.
                var flippedLocations = new List<int>();

                // Activate the corruption!!!
                for (int i = 0; i < Math.Min(bitCount, message.Content.Length); i++)
                {
                    int location;

                    // Find random number that isn't in array
                    do
                    {
                        // Rejection sampling: when bitCount approaches the length, later picks
                        // retry more often before finding a free position.
                        location = MathHelper.Random.Next(0, message.Content.Length);
                    }
                    while (flippedLocations.Contains(location));

                    // Each position is flipped at most once, so exactly min(bitCount, length) bits
                    // differ afterwards.
                    message.Content[location] = !message.Content[location];
                    flippedLocations.Add(location);
                }

                // Give message back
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
