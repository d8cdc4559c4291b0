using System;
using System.Collections;
using System.Linq;
using System.Text;
using WelmeTra.Test;

namespace WelmeTra.Bera.Helper
{
    /// <summary>
    /// Contains helper methods for byte bitArrays
    /// </summary>
    public static class BitArrayHelper
    {
        /// <summary>
        /// Converts the bit array to string
        /// </summary>
        public static string ConvertToString(this BitArray array)
        {
            var resultBuilder = new StringBuilder();
            // Bit 0 is written first, so the string reads from index 0 to the last index.
            for (int i = 0; i < array.Length; i++)
            {
                if (array.Get(i))
                {
                    resultBuilder.Append(1);
                }
                else
                {
                    resultBuilder.Append(0);
                }
            }

            return resultBuilder.ToString();
        }

        /// <summary>
        /// Reverts the BitArray
        /// </summary>
        public static void Reverse(this BitArray array)
        {
            // Swaps mirrored pairs up to the middle; for an odd length the middle bit stays in
            // place, for example length 5 swaps 0 with 4 and 1 with 3.
            var lastPosition = array.Length - 1;
            for (int i = 0; i < array.Length / 2; i++)
            {
                bool tempValue = array[i];
                array[i] = array[lastPosition - i];
                array[lastPosition - i] = tempValue;
            }
        }

        /// <summary>
        /// Shifts the bitArray left
        /// </summary>
        public static void ShiftLeft(this BitArray array, bool newValue)
        {
            var lastIndex = array.Length - 1;
            // Moves each bit one index lower; the bit at index 0 is lost and newValue fills the
            // last index.
            for (var i = 0; i < lastIndex; i++)
            {
                array[i] = array[i + 1];
            }

            array[lastIndex] = newValue;
        }

        /// <summary>
        /// Shifts the bitArray right
        /// </summary>
        public static void ShiftRight(this BitArray array, bool newValue)
        {
            var lastIndex = array.Length - 1;
            // Walks downward so every bit is read before it is overwritten; the last bit is lost
            // and newValue fills index 0.
            for (var i = lastIndex; i >= 1; i--)
            {
                array[i] = array[i - 1];
            }

            array[0] = newValue;
        }

        /// <summary>
        /// Converts the string to bitArray, throwing on invalid characters
        /// </summary>
        public static BitArray ConvertFromString(string value)
        {
            // An empty string gives an empty array; any character other than 0 or 1 throws.
            BitArray resultArray = new BitArray(value.Length, false);
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '1')
                {
                    resultArray[i] = true;
                }
                else if (value[i] == '0')
                {
                    resultArray[i] = false;
                }
                else
                {
                    // Invalid character
                    throw new InvalidCastException("Only texts containing 0s or 1s can be converted to BitArray");
                }
            }

            return resultArray;
        }

        /// <summary>
        /// Converts Int64 to arrays
        /// </summary>
        public static BitArray ConvertFromInt64(long value)
        {
            Ensure.IsTrue(value >= 0);

            int bitCount = 0;
            long bitUper = 1;

            // Counts significant bits, for example 5 (binary 101) needs 3. The cap of 63 stops
            // bitUper from overflowing once it passes long.MaxValue.
            while (value >= bitUper && bitCount < 63)
            {
                bitUper *= 2;
                bitCount++;
            }

            // Zero has no significant bits but still yields a one-bit array.
            if (bitCount == 0)
            {
                // At least one bit
                bitCount = 1;
            }

            BitArray result = new BitArray(bitCount, false);

            // Fills from the last index towards 0, so the most significant bit ends up at index 0;
            // 6 gives 110.
            bitUper = bitCount - 1;
            while (bitUper >= 0)
            {
                result[(int)bitUper] = (value % 2 == 1);
                value /= 2;
                bitUper--;
            }

            return result;
        }

        /// <summary>
        /// Combines two bit arrays
        /// </summary>
        public static BitArray Combine(BitArray first, BitArray second)
        {
            var firstCount = first.Count;
            // The result length is the sum of both lengths: first occupies indices 0 to
            // firstCount-1, second follows directly after.
            BitArray result = new BitArray(firstCount + second.Count);
            for (int i = 0; i < firstCount; i++)
            {
                result[i] = first[i];
            }

            for (int j = 0; j < second.Count; j++)
            {
                result[j + firstCount] = second[j];
            }

            return result;
        }

        /// <summary>
        /// Creates a bit array containing random values
        /// </summary>
        public static BitArray CreateRandomBitArray(int messageLength)
        {
            BitArray result = new BitArray(messageLength);
            for (int i = 0; i < messageLength; i++)
            {
                // Each bit is set with roughly even chance using the shared random source.
                if (MathHelper.Random.NextDouble() > 0.5)
                {
                    result[i] = true;
                }
                else
                {
                    result[i] = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true, if all values are equal to the given value
        /// </summary>
        public static bool All(this BitArray array, bool value)
        {
            // An empty array returns true for either value.
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] != value)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets a mid cut of an array, it's similar to the Mid-method of Visual Basic!
        /// </summary>
        /// <param name="array">Gets or sets the array</param>
        /// <param name="start">The start position</param>
        /// <param name="length">The length to read. Must not exceed bounds of the array</param>
        public static BitArray Mid(this BitArray array, int start, int length)
        {
            // Bounds are checked before the copy so an oversized request fails with a clear
            // message instead of an index error.
            if (start + length > array.Length)
            {
                throw new ArgumentException("start + length > array.Length", "length");
            }

            if (length < 0 || start < 0)
            {
                throw new ArgumentException("length < 0 || start < 0", "length");
            }

            BitArray result = new BitArray(length, false);
            int j = 0;
            for (int i = start; i < start + length; i++)
            {
                result[j] = array[i];
                j++;
            }

            return result;
        }
    }
}
