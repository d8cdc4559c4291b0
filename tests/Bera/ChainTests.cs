using System;
using System.Collections.Generic;
using System.Linq;
using WelmeTra.Bera;
using WelmeTra.Bera.Corruption;
using WelmeTra.Bera.Generator;
using WelmeTra.Bera.Helper;
using WelmeTra.Bera.Redundancy;
using Xunit;

namespace WelmeTra.Tests.Bera
{
    public class ChainTests
    {
        /// <summary>
        /// A seven-bit polynomial needs a seed of exactly six bits.
        /// </summary>
        private static readonly bool[] Polynomial = BoolArrayHelper.ConvertFromString("1001010");
        private static readonly bool[] Seed = BoolArrayHelper.ConvertFromString("000000");

        [Fact]
        public void MessageWithItsCrcAppendedChecksToZero()
        {
            var crc = new CRC(Polynomial, Seed);
            var content = BoolArrayHelper.CreateRandomBitArray(64);

            // Recomputing over the content with its own CRC appended must leave a zero remainder;
            // the check step relies on this.
            var checkedContent = crc.Calculate(BoolArrayHelper.Combine(content, crc.Calculate(content)));

            Assert.True(checkedContent.All(false));
        }

        [Fact]
        public void EveryFlippedBitIsDetected()
        {
            var crc = new CRC(Polynomial, Seed);
            var content = BoolArrayHelper.CreateRandomBitArray(32);
            var message = BoolArrayHelper.Combine(content, crc.Calculate(content));

            // The loop also covers the appended CRC bits, so a fault in the checksum itself must
            // be caught as well.
            for (int i = 0; i < message.Length; i++)
            {
                // Each round flips one bit of a fresh copy, so exactly one bit differs from the
                // valid message.
                var flipped = (bool[])message.Clone();
                flipped[i] = !flipped[i];
                Assert.False(crc.Calculate(flipped).All(false), "bit " + i);
            }
        }

        [Fact]
        public void SeedOfWrongLengthIsRefused()
        {
            var error = Assert.Throws<InvalidOperationException>(() => new CRC(Polynomial, new bool[5]));
            Assert.Equal("seed.Length != generator.Length - 1", error.Message);
        }

        [Fact]
        public void NumericPolynomialAndSeedMakeAWorkingChain()
        {
            // 74 is 1001010, so the seed 0 is widened to the six bits that the CRC needs.
            IMessageSource chain = new AddCRC(new RandomGenerator(5, 16), 74, 0);
            chain = new RemoveCRC(new CheckCRC(chain, 74, 0), 74, 0);

            Assert.All(chain, x => Assert.False(x.IsInvalid || x.IsCorrupt));
            // Polynomial 5 (101) leaves two seed bits, and the seed 8 (1000) needs four.
            Assert.Throws<InvalidOperationException>(() => new AddCRC(new RandomGenerator(5, 16), 5, 8));
            // A negative seed is refused with the same exception type.
            Assert.Throws<InvalidOperationException>(() => new RemoveCRC(new RandomGenerator(5, 16), 74, -1));
        }

        /// <summary>
        /// Each case pairs a corruption with the number of bits it is expected to change in a
        /// 16-bit message. Requests beyond the length stop at 16: 50 bits and a burst of 40 both
        /// give 16.
        /// </summary>
        public static IEnumerable<object[]> Corruptions()
        {
            yield return new object[] { new Func<IMessageSource, IMessageSource>(x => new SingleBitCorruption(x)), 1 };
            yield return new object[] { new Func<IMessageSource, IMessageSource>(x => new MultipleBitsCorruption(x, 3)), 3 };
            yield return new object[] { new Func<IMessageSource, IMessageSource>(x => new MultipleBitsCorruption(x, 50)), 16 };
            yield return new object[] { new Func<IMessageSource, IMessageSource>(x => new BurstCorruption(x, 4, BurstCorruptionType.Invert.Conversion)), 4 };
            yield return new object[] { new Func<IMessageSource, IMessageSource>(x => new BurstCorruption(x, 40, BurstCorruptionType.Invert.Conversion)), 16 };
            // Probability 1.0 always flips the one bit and 0.0 never flips any of the five.
            yield return new object[] { new Func<IMessageSource, IMessageSource>(x => new ProbabilityCorruption(x, 1, 1.0)), 1 };
            yield return new object[] { new Func<IMessageSource, IMessageSource>(x => new ProbabilityCorruption(x, 5, 0.0)), 0 };
        }

        [Theory]
        [MemberData(nameof(Corruptions))]
        public void CorruptionFlipsItsNumberOfBits(Func<IMessageSource, IMessageSource> corruption, int flipped)
        {
            foreach (var message in corruption(new RandomGenerator(50, 16)))
            {
                var changed = Enumerable.Range(0, 16).Where(i => message.Content[i] != message.OriginalContent[i]).ToList();
                Assert.Equal(flipped, changed.Count);
            }
        }

        [Fact]
        public void BurstOfOnesSetsConsecutiveBits()
        {
            foreach (var message in new BurstCorruption(new RandomGenerator(50, 16), 5, BurstCorruptionType.ToTrue.Conversion))
            {
                var text = BoolArrayHelper.ConvertToString(message.Content);
                // ToTrue forces the five burst bits to one whatever they held, so "11111" appears
                // even where the originals differ.
                Assert.Contains("11111", text);
            }
        }

        [Fact]
        public void RandomGeneratorYieldsItsCountOnce()
        {
            var generator = new RandomGenerator(7, 12);

            // Counting enumerates the generator once.
            Assert.Equal(7, generator.Count(x => x.Content.Length == 12 && !x.IsCorrupt));
            // A second enumeration is empty, so a source must be read only once.
            Assert.Empty(generator);
            // A zero count or a zero length is refused.
            Assert.Throws<ArgumentException>(() => new RandomGenerator(0, 12));
            Assert.Throws<ArgumentException>(() => new RandomGenerator(7, 0));
        }

        [Fact]
        public void MessageIsCorruptOnAnyDifference()
        {
            var message = new Message() { Content = new[] { true, false }, OriginalContent = new[] { true, false } };
            Assert.False(message.IsCorrupt);

            // A length mismatch counts as corrupt too.
            message.Content = new[] { true };
            Assert.True(message.IsCorrupt);

            // Null content throws instead of reporting false.
            message.Content = null;
            Assert.Throws<InvalidOperationException>(() => message.IsCorrupt);
        }
    }
}
