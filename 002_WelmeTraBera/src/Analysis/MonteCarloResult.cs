using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace WelmeTra.Bera.Analysis
{
    /// <summary>
    /// Stores the result of an analysis run
    /// </summary>
    public class MonteCarloResult
    {
        /// <summary>
        /// Stores the messages
        /// </summary>
        internal long messageCount;

        /// <summary>
        /// Stores the undetected messages
        /// </summary>
        internal long undetectedCorruption;

        /// <summary>
        /// Stores the detected corruption
        /// </summary>
        internal long detectedCorruption;

        /// <summary>
        /// Stores the count of messages, that were falsely reported as corrupted
        /// </summary>
        internal long falseCorruption;

        /// <summary>
        /// Stores the count of messages, that were valid
        /// </summary>
        internal long valid;

        /// <summary>
        /// Gets the count of messages
        /// </summary>
        public long MessageCount
        {
            get
            {
                return this.messageCount;
            }
        }

        /// <summary>
        /// Gets the count of detected corruption
        /// </summary>
        public long DetectedCorruption
        {
            get
            {
                return this.detectedCorruption;
            }
        }

        /// <summary>
        /// Gets the count of undetected corruption
        /// </summary>
        public long UndetectedCorruption
        {
            get
            {
                return this.undetectedCorruption;
            }
        }

        /// <summary>
        /// Gets the count of corruption that was falsely detected
        /// </summary>
        public long FalseCorruption
        {
            get
            {
                return this.falseCorruption;
            }
        }

        /// <summary>
        /// Gets the count of valid messages
        /// </summary>
        public long Valid
        {
            get
            {
                return this.valid;
            }
        }

        /// <summary>
        /// Does the whole calculation
        /// </summary>
        public void PerformCalculation(MonteCarlo carlo)
        {
            // Both branches classify each message into exactly one of four outcomes, so detected +
            // undetected + false + valid always equals messageCount at the end.
            if (carlo.DoSequential)
            {
                // Without parallelism
                foreach (var message in carlo.MessageSource)
                {
                    this.messageCount++;
                    // IsCorrupt says whether bits were actually changed; IsInvalid says whether
                    // the checksum check rejected the message. Their four combinations give the
                    // four counters.
                    if (message.IsCorrupt)
                    {
                        if (message.IsInvalid)
                        {
                            this.detectedCorruption++;
                        }
                        else
                        {
                            this.undetectedCorruption++;
                        }
                    }
                    else
                    {
                        if (message.IsInvalid)
                        {
                            // False Corruption!
                            this.falseCorruption++;
                        }
                        else
                        {
                            this.valid++;
                        }
                    }
                }
            }
            else
            {
                // Use parallelism!
                Parallel.ForEach(carlo.MessageSource, message =>
                    {
                        // Interlocked is required because several threads update the same fields;
                        // a plain ++ could lose increments.
                        Interlocked.Increment(ref this.messageCount);
                        if (message.IsCorrupt)
                        {
                            if (message.IsInvalid)
                            {
                                Interlocked.Increment(ref this.detectedCorruption);
                            }
                            else
                            {
                                Interlocked.Increment(ref this.undetectedCorruption);
                            }
                        }
                        else
                        {
                            if (message.IsInvalid)
                            {
                                // False Corruption!
                                Interlocked.Increment(ref this.falseCorruption);
                            }
                            else
                            {
                                Interlocked.Increment(ref this.valid);
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// Converts the result to Xml
        /// </summary>
        public XElement ToXml()
        {
            // Reads the counters directly, so calling this while a calculation is still running
            // gives a partial snapshot.
            return new XElement(
                "result",
                new XElement("MessageCount", this.MessageCount),
                new XElement("DetectedCorruption", this.DetectedCorruption),
                new XElement("UndetectedCorruption", this.UndetectedCorruption),
                new XElement("FalseCorruption", this.FalseCorruption),
                new XElement("Valid", this.Valid));
        }
    }
}
