/*
 * Checks the bool-array and BitArray helpers, which turn strings of '0' and '1' characters and
 * non-negative 64-bit integers into bit sequences and back, cut and join them, and shift or
 * reverse a BitArray in place. Results are compared through ConvertToString.
 */
using System;
using System.Collections;
using WelmeTra.Bera.Helper;
using Xunit;

namespace WelmeTra.Tests.Bera
{
    public class HelperTests
    {
        [Fact]
        public void BoolArrayConversions()
        {
            Assert.Equal(new[] { true, false, true, true }, BoolArrayHelper.ConvertFromString("1011"));
            Assert.Equal("1011", new[] { true, false, true, true }.ConvertToString());
            Assert.Equal("null", ((bool[])null).ConvertToString());
            // Integers come out most significant bit first with no leading zeros, so 6 gives
            // "110", while 0 still gives a single "0".
            Assert.Equal("110", BoolArrayHelper.ConvertFromInt64(6).ConvertToString());
            Assert.Equal("0", BoolArrayHelper.ConvertFromInt64(0).ConvertToString());
            // long.MaxValue sets all 63 value bits and leaves out the sign bit.
            Assert.Equal(new string('1', 63), BoolArrayHelper.ConvertFromInt64(long.MaxValue).ConvertToString());
            // Mid takes a start index and a length, so start 1 and length 2 on "1011" give "01".
            Assert.Equal("01", BoolArrayHelper.ConvertFromString("1011").Mid(1, 2).ConvertToString());
            Assert.Equal("10011", BoolArrayHelper.Combine(BoolArrayHelper.ConvertFromString("10"), BoolArrayHelper.ConvertFromString("011")).ConvertToString());
        }

        [Fact]
        public void BoolArrayConversionErrors()
        {
            Assert.Throws<InvalidCastException>(() => BoolArrayHelper.ConvertFromString("10x"));
            Assert.Throws<InvalidOperationException>(() => BoolArrayHelper.ConvertFromInt64(-1));
            // Mid rejects a range that runs past the end (3 + 2 > 4) and a negative start.
            Assert.Throws<ArgumentException>(() => new bool[4].Mid(3, 2));
            Assert.Throws<ArgumentException>(() => new bool[4].Mid(-1, 1));
        }

        [Fact]
        public void BitArrayConversionsAndShifts()
        {
            var array = BitArrayHelper.ConvertFromString("1100");
            Assert.Equal("110", BitArrayHelper.ConvertFromInt64(6).ConvertToString());

            // ShiftLeft moves every bit one place toward index 0 and puts the argument at the end,
            // so "1100" becomes "1001". ShiftRight moves them the other way, so "1001" becomes
            // "0100".
            array.ShiftLeft(true);
            Assert.Equal("1001", array.ConvertToString());
            array.ShiftRight(false);
            Assert.Equal("0100", array.ConvertToString());
            array.Reverse();
            Assert.Equal("0010", array.ConvertToString());
            Assert.Equal("01", array.Mid(1, 2).ConvertToString());
            Assert.Equal("001011", BitArrayHelper.Combine(array, BitArrayHelper.ConvertFromString("11")).ConvertToString());
            Assert.True(new BitArray(3).All(false));
        }

        [Fact]
        public void BitArrayConversionErrors()
        {
            Assert.Throws<InvalidCastException>(() => BitArrayHelper.ConvertFromString("2"));
            Assert.Throws<InvalidOperationException>(() => BitArrayHelper.ConvertFromInt64(-5));
            Assert.Throws<ArgumentException>(() => new BitArray(4).Mid(2, 3));
        }
    }
}
