using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WelmeTra.Test;

namespace WelmeTra.Bera.Helper
{
    /// <summary>
    /// This class help to convert arrays
    /// </summary>
    public static class BoolArrayHelper
    {
        /// <summary>
        /// This methods converts a string to an bool array
        /// 
        /// E.g. 10101101 => [1,0,1,0,1,1,0,1]
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Boolean[] ConvertFromString(string value)
        {
            var result = new Boolean[value.Length];
            
            // Converts
            for (int i = 0; i < value.Length; i++)
            {
                // '1' or '0'?
                if (value[i] == '1')
                {
                    // 1
                    result[i] = true;
                }
                else if (value[i] == '0')
                {
                    // 0
                    result[i] = false;
                }
                else
                {
                    // Throw exception!!!
                    throw new InvalidCastException("Only texts containing 0s or 1s can be converted to BitArray");
                }
            }

            return result;
        }

        /// <summary>
        /// Converts values from int to array
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>Array</returns>
        public static Boolean[] ConvertFromInt64(Int64 value)
        {
            // Negative values are rejected before the bit count loop.
            Ensure.IsTrue(value >= 0);

            int bitCount = 0;
            Int64 test = 1;

            // Counts the bits up to the highest set one; example: 5 gives test 1,2,4,8 and
            // bitCount 3. The cap of 63 stops test from overflowing past long.MaxValue.
            while (value >= test && bitCount < 63)
            {
                test *= 2;
                bitCount++;
            }

            // At least one bit...
            if (bitCount == 0)
            {
                // Zero still yields a single false bit instead of an empty array.
                bitCount = 1;
            }

            var result = new bool[bitCount];
            test = bitCount - 1;

            while (test >= 0)
            {
                // Fills from the end, so index 0 holds the most significant bit; 5 becomes
                // [1,0,1].
                result[test] = (value % 2) == 1;
                value /= 2;
                test--;
            }

            return result;
        }

        /// <summary>
        /// This method converts an bool array to an string
        /// 
        /// A = [1,0,1,0,1,1,0,1]
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static string ConvertToString(this Boolean[] array)
        {
            if (array == null)
            {
                return "null";
            }
            else
            {
                var sb = new StringBuilder();

                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i])
                    {
                        // Appends the digits 1 and 0, matching what ConvertFromString reads back.
                        sb.Append(1);
                    }
                    else
                    {
                        sb.Append(0);
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Combines two arrays
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static bool[] Combine(bool[] first, bool[] second)
        {
            int firstLength = first.Length;

            bool[] retVal = new bool[firstLength + second.Length];
            // The result keeps first's bits before second's; neither input is modified.
            first.CopyTo(retVal, 0);
            second.CopyTo(retVal, firstLength);

            return retVal;
        }

        /// <summary>
        /// Creates random bit array
        /// </summary>
        /// <param name="messageLength"></param>
        /// <returns></returns>
        public static Boolean[] CreateRandomBitArray(int messageLength)
        {
            var retVal = new Boolean[messageLength];

            // Creates some bits
            for (int j = 0; j < messageLength; j++)
            {
                // Creates random bit
                if (MathHelper.Random.NextDouble() > 0.5)
                {
                    retVal[j] = true;
                }
                else
                {
                    retVal[j] = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns if all bits in array have set this bit.
        /// 
        /// Array with no values only have set an zero flag.
        /// </summary>
        /// <param name="array">Array</param>
        /// <param name="value">if true, all bits 'flag' will be checked, otherwise all zeros will be checked</param>
        /// <returns>True, if all requests values have been set</returns>
        public static bool All(this bool[] array, bool value)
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
        /// Creates a subarray of this array
        /// </summary>
        /// <param name="array"></param>
        /// <param name="start"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static bool[] Mid(this bool[] array, int start, int length)
        {
            // Ensure parameters
            if(start + length > array.Length )
            {
                // start + length can overflow for very large values, so this check alone does not
                // bound the range.
                throw new ArgumentException("start + length > array.Length", "length");
            }

            // Ensure parameters
            if(length < 0 || start < 0)
            {
                // Negative arguments are rejected only after the sum check.
                throw new ArgumentException("length < 0 || start < 0", "length");
            }

            var retVal = new bool[length];
            int j = 0;

            for (int i = start; i < start + length; i++)
            {
                retVal[j] = array[i];
                j++;
            }

            return retVal;
        }

        /// <summary>
        /// Clones an array with ToArray()
        /// </summary>
        /// <param name="value">Value to be cloned</param>
        /// <returns>Clone</returns>
        public static bool[] Clone(this bool[] value)
        {
            // ToArray returns a new array, so changes to the copy leave the original intact.
            return value.ToArray();
        }
    }
}
