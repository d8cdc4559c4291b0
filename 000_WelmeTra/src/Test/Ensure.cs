using System;

namespace WelmeTra.Test
{
    /// <summary>
    /// Checks conditions and throws when they are not met
    /// </summary>
    public static class Ensure
    {
        /// <summary>
        /// Throws an InvalidOperationException when the condition is false
        /// </summary>
        /// <param name="condition">The condition that has to hold</param>
        /// <param name="message">The message of the exception</param>
        public static void That(bool condition, string message = "Condition is not fulfilled")
        {
            if (!condition)
            {
                throw new InvalidOperationException(message);
            }
        }

        /// <summary>
        /// Throws an InvalidOperationException when the condition is false
        /// </summary>
        /// <param name="condition">The condition that has to hold</param>
        /// <param name="message">The message of the exception</param>
        public static void IsTrue(bool condition, string message = "Condition is not true")
        {
            That(condition, message);
        }

        /// <summary>
        /// Throws an InvalidOperationException when the value is null
        /// </summary>
        /// <param name="value">The value that has to be set</param>
        public static void IsNotNull(object value)
        {
            That(value != null, "Value is null");
        }
    }
}
