using System;
using System.Collections.Generic;

namespace WelmeTra.Bera.Corruption
{
    /// <summary>
    /// This class defines a burst cortuption type
    /// </summary>
    public class BurstCorruptionType
    {
        /// <summary>
        /// Receives / sets the name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Receives / sets the conversion function.
        /// 
        /// I use Func here, because i haven't found something like
        /// an "IExecutable" for debugging purposes: I always can execute.
        /// Output: The value that shall be set
        /// </summary>
        public Func<bool, bool> Conversion { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="conversion">Executable for conversion</param>
        public BurstCorruptionType(string name, Func<bool,bool> conversion)
        {
            // Conversion receives the current bit and returns its new value, so constant functions
            // overwrite and Invert flips.
            this.Name = name;
            this.Conversion = conversion;
        }

        /// <summary>
        /// Clone constructor
        /// </summary>
        /// <param name="value">Value to clone</param>
        public BurstCorruptionType(BurstCorruptionType value)
        {
            // Only the references are copied; the clone shares the same delegate.
            this.Name = value.Name;
            this.Conversion = value.Conversion;
        }

        /// <summary>
        /// Creates new enumerable
        /// </summary>
        public static IEnumerable<BurstCorruptionType> Types
        {
            get
            {
                // A new array is built on each access, but the elements are the shared static
                // instances.
                return new[]
                {
                    ToFalse,
                    ToTrue,
                    Invert,
                };
            }
        }

        /// <summary>
        /// Static error types
        /// </summary>
        public static BurstCorruptionType ToFalse = new BurstCorruptionType(
            "Zeroes", (x) => false);
        /// <summary>
        /// ToFalse and ToTrue may leave a bit unchanged, so a burst of these does not always alter
        /// the message.
        /// </summary>
        public static BurstCorruptionType ToTrue = new BurstCorruptionType(
            "Ones", (x) => true);
        public static BurstCorruptionType Invert = new BurstCorruptionType(
            "Invert", (x) => !x);
    }
}
