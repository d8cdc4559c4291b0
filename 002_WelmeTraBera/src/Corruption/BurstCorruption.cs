using System;
using System.Collections.Generic;
using System.Linq;
using WelmeTra.Test;

namespace WelmeTra.Bera.Corruption
{
    /// <summary>
    /// This Corruption type corrupts a burst of consecutive bits
    /// </summary>
    public class BurstCorruption : IMessageSource
    {
        /// <summary>
        /// Attributes
        /// </summary>
        private IMessageSource source;
        private int burstLength;
        private Func<bool, bool> corruptionType;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source">Source of messages</param>
        /// <param name="burstLength">Length of burst in number of bits</param>
        /// <param name="corruptionType">Type of corruption (Function that is applied)</param>
        public BurstCorruption(IMessageSource source, int burstLength, Func<bool, bool> corruptionType)
        {
            Ensure.That(burstLength > 0);
            Ensure.That(source != null);
            Ensure.That(corruptionType != null);

            this.source = source;
            this.burstLength = burstLength;
            this.corruptionType = corruptionType;
        }

        /// <summary>
        /// Returns the enumerator
        /// </summary>
        /// <returns></returns>
        public IEnumerator<Message> GetEnumerator()
        {
            foreach (var message in this.source)
            {
                // The burst is clipped to the message length, so a longer burst covers the whole
                // message.
                var count = Math.Min(this.burstLength, message.Content.Length);
                // Example: length 10, burst 3 gives 8 start positions (0..7), because Next
                // excludes its upper bound.
                var possibleStart = message.Content.Length - count + 1;
                var burstStart = MathHelper.Random.Next(0, possibleStart);

                // Activate the corruption!!! (Burst length!)
                for (int i = 0; i < count; i++)
                {
                    // Bits start..start+count-1 are changed in place; the end index never exceeds
                    // length-1.
                    message.Content[i + burstStart] = this.corruptionType(message.Content[i + burstStart]);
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
