using System;
using System.Collections.Generic;

namespace WelmeTra.Bera.Corruption
{
    /// <summary>
    /// This message corruption flips one random bit
    /// in each message.
    /// </summary>
    public class SingleBitCorruption : IMessageSource
    {
        /// <summary>
        /// Attributes
        /// </summary>
        private IMessageSource source;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source">Source of messages</param>
        public SingleBitCorruption(IMessageSource source)
        {
            this.source = source;
        }

        /// <summary>
        /// Returns the enumerator
        /// </summary>
        /// <returns></returns>
        public IEnumerator<Message> GetEnumerator()
        {
            foreach (var message in this.source)
            {
                // Next's upper bound is exclusive, so the index stays within the array; an empty
                // content would throw here.
                var location = MathHelper.Random.Next(0, message.Content.Length);

                // Flip one random bit
                message.Content[location] = !message.Content[location];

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
