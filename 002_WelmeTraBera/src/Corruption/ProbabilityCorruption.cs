using System;
using System.Collections.Generic;

namespace WelmeTra.Bera.Corruption
{
    /// <summary>
    /// This message corruption creates random corruptions
    /// in message. It has an probability to do so.
    /// </summary>
    public class ProbabilityCorruption : IMessageSource
    {
        /// <summary>
        /// Attributes
        /// </summary>
        private IMessageSource source;
        private int rounds;
        private double probability;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source">Source of messages</param>
        /// <param name="rounds">Number of corruption attempts per message</param>
        /// <param name="probability">Probability of a corruption per attempt</param>
        public ProbabilityCorruption(IMessageSource source, int rounds, double probability)
        {
            this.source = source;
            this.rounds = rounds;
            this.probability = probability;
        }

        /// <summary>
        /// Returns the enumerator
        /// </summary>
        /// <returns></returns>
        public IEnumerator<Message> GetEnumerator()
        {
            foreach (var message in this.source)
            {
                // Probability to corrupt?
                for (int i = 0; i < this.rounds; i++)
                {
                    // Each round is an independent chance, so the number of flips follows a
                    // binomial with rounds and probability.
                    if (MathHelper.Random.NextDouble() < this.probability)
                    {
                        // Create corruption...
                        var location = MathHelper.Random.Next(0, message.Content.Length);
                        // Locations may repeat, so two hits on one bit cancel; the message can end
                        // unchanged even after hits.
                        message.Content[location] = !message.Content[location];
                    }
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
