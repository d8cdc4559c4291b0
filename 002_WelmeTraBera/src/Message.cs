using System;
using WelmeTra.Logging;

namespace WelmeTra.Bera
{
    using Helper;

    /// <summary>
    /// A message within the system
    /// </summary>
    public class Message
    {
        /// <summary>
        /// Gets or sets the content
        /// </summary>
        public bool[] Content { get; set; }

        /// <summary>
        /// Gets or sets the original content which should be received
        /// </summary>
        public bool[] OriginalContent { get; set; }

        /// <summary>
        /// Gets or sets if the message was in any kind invalid
        /// </summary>
        public bool IsInvalid { get; set; }

        /// <summary>
        /// Gets if the message is corrupt
        /// </summary>
        public bool IsCorrupt
        {
            get
            {
                // Both arrays are needed for the comparison, so a message missing either one
                // cannot be judged and fails loudly instead of reporting a result.
                if (this.Content == null || this.OriginalContent == null)
                {
                    throw new InvalidOperationException("this.Message == null || this.OriginalMessage == null");
                }

                // Any change in length counts as corruption; this also keeps the loop below from
                // indexing past the end of the original.
                if (this.Content.Length != this.OriginalContent.Length)
                {
                    return true;
                }

                for (int i = 0; i < this.Content.Length; ++i)
                {
                    // Returns on the first differing bit, so this reports only whether the message
                    // is corrupt, not how many bits differ.
                    if (this.Content[i] != this.OriginalContent[i])
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the string
        /// </summary>
        /// <returns>The string-Representation</returns>
        public override string ToString()
        {
            return string.Format("Is: {0}, Shall: {1}", this.Content.ConvertToString(), this.OriginalContent.ConvertToString());
        }

        /// <summary>
        /// Clones the message
        /// </summary>
        /// <returns>Cloned message</returns>
        public Message Clone()
        {
            // Copies the bit arrays so faults injected into the clone do not alter the source
            // message.
            return new Message()
            {
                Content = (bool[])this.Content.Clone(),
                OriginalContent = (bool[])this.OriginalContent.Clone(),
                IsInvalid = this.IsInvalid
            };
        }
    }
}
