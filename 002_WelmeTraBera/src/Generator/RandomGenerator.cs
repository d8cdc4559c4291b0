using System;
using System.Collections.Generic;
using WelmeTra.Bera.Helper;
using System.Threading;

namespace WelmeTra.Bera.Generator
{
    /// <summary>
    /// This class generats
    /// random numbers
    /// </summary>
    public class RandomGenerator : IMessageSource
    {
        /// <summary>
        /// Attributes
        /// </summary>
        private long messageCount;
        private int messageLength;
        private long messagesRetrieved;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageCount">Message count</param>
        /// <param name="messageLength">Message length</param>
        public RandomGenerator(Int64 messageCount, int messageLength)
        {
            // Ensure some things
            if (messageLength <= 0)
            {
                // Throw argument exception
                throw new ArgumentException("messageLength <= 0");
            }

            // Ensure some things
            if (messageCount <= 0)
            {
                // Throw argument exception
                throw new ArgumentException("messageCount <= 0");
            }

            // Return value
            this.messageCount = messageCount;
            // messagesRetrieved starts at 0, so exactly messageCount messages are produced.
            this.messageLength = messageLength;
        }

        /// <summary>
        /// Returns if message is available
        /// </summary>
        /// <returns></returns>
        public bool HasMessage()
        {
            // Checks if we have any message
            if (this.messagesRetrieved >= this.messageCount)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the next message
        /// </summary>
        /// <returns></returns>
        public Message GetNext()
        {
            // Takes the next message number first, so concurrent callers never get more than
            // messageCount messages (THREAD-SAFE!!!)
            if (Interlocked.Increment(ref this.messagesRetrieved) <= this.messageCount)
            {
                // Creates message
                // A new object per message, because corruption stages modify Content in place.
                var message = new Message();

                // Creates random array ... Uses local variable, because
                // the property of Message could be encapsulated with Bus hierarchy in future!
                var messageContent = BoolArrayHelper.CreateRandomBitArray(this.messageLength);
                message.Content = messageContent;
                // A separate copy is kept so later in-place changes to Content do not reach
                // OriginalContent.
                message.OriginalContent = (bool[])messageContent.Clone();

                // Return message
                return message;
            }
            else
            {
                // Return null
                return null;
            }
        }

        /// <summary>
        /// Returns the enumerator
        /// </summary>
        /// <returns></returns>
        public IEnumerator<Message> GetEnumerator()
        {
            // The counter is never reset, so a second enumeration yields nothing once all messages
            // are retrieved.
            while (this.HasMessage())
            {
                // The HasMessage check and the increment are separate steps, so concurrent callers
                // can get null here.
                yield return this.GetNext();
            }
        }

        /// <summary>
        /// Gets enumeartor and statisfies IEnumerable
        /// </summary>
        /// <returns></returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            while (this.HasMessage())
            {
                yield return this.GetNext();
            }
        }
    }
}
