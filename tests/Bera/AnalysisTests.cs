using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using WelmeTra.Bera;
using WelmeTra.Bera.Analysis;
using WelmeTra.Bera.Corruption;
using WelmeTra.Bera.Generator;
using WelmeTra.Bera.Helper;
using WelmeTra.Bera.Profiles;
using Xunit;

namespace WelmeTra.Tests.Bera
{
    public class AnalysisTests
    {
        /// <summary>
        /// Begin runs the messages and PerformCalculation then fills the counts; the asserts below
        /// read those counts, so this order has to stay.
        /// </summary>
        private static MonteCarloResult Run(IMessageSource source, bool sequential)
        {
            var monteCarlo = new MonteCarlo(source) { DoSequential = sequential };
            var result = monteCarlo.Begin();
            result.PerformCalculation(monteCarlo);
            return result;
        }

        /// <summary>
        /// Both the sequential and the parallel run must keep the same totals.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void MonteCarloCountsEachMessageInExactlyOneOutcome(bool sequential)
        {
            var configuration = new SimpleAnalysisConfiguration() { MessageCount = 2000, MessageLength = 20, HasSingleBitError = true };
            var source = configuration.CreateMessageSourceForGenerator(new RandomGenerator(configuration.MessageCount, configuration.MessageLength));

            var result = Run(source, sequential);

            Assert.Equal(2000, result.MessageCount);
            // Every message ends in exactly one of the four outcomes, so together they add up to
            // the message count.
            Assert.Equal(result.MessageCount, result.DetectedCorruption + result.UndetectedCorruption + result.FalseCorruption + result.Valid);
            // Guards against the sum holding only because every message landed in Valid.
            Assert.True(result.DetectedCorruption > 0);
        }

        [Fact]
        public void UncorruptedMessagesAreAllValid()
        {
            // With HasMultiBitCount off, all 500 generated messages are expected in Valid.
            var configuration = new SimpleAnalysisConfiguration() { MessageCount = 500, HasMultiBitCount = false };
            var result = Run(configuration.CreateMessageSourceForGenerator(new RandomGenerator(500, 30)), true);

            Assert.Equal(500, result.Valid);
        }

        [Fact]
        public void OfMessageLengthGivesOneResultPerLengthInOrder()
        {
            var configuration = new SimpleAnalysisConfiguration();
            var analysis = new OfMessageLength(configuration.CreateMessageSourceForGenerator);
            var rounds = new List<int>();
            // RoundFinished fires once per message length.
            analysis.RoundFinished += (x, y) => rounds.Add(y.CurrentMessageLength);

            // Enumerable.Range(5, 4) yields the lengths 5, 6, 7 and 8, each run with 100 messages.
            var result = analysis.Execute(100, Enumerable.Range(5, 4));

            // Keys are sorted because this test does not rely on dictionary order; the XML order
            // is checked on its own below.
            Assert.Equal(new[] { 5, 6, 7, 8 }, result.Results.Keys.OrderBy(x => x));
            Assert.All(result.Results.Values, x => Assert.Equal(100, x.MessageCount));
            Assert.Equal(4, rounds.Count);
            Assert.Equal(new[] { "5", "6", "7", "8" }, result.ToXml().Elements("result").Select(x => x.Attribute("messagelength").Value));
        }

        [Fact]
        public void SimpleCRCCheckDetectsInjectedFaultsAndRemovesTheCrc()
        {
            var profile = new SimpleCRCCheck()
            {
                MessageCount = 200,
                MessageLength = 40,
                Polynomial = BoolArrayHelper.ConvertFromString("1001010"),
                Seed = BoolArrayHelper.ConvertFromString("000000")
            };

            // The identity factory adds no corruption, so every message must pass the check.
            var clean = profile.Create(x => x).ToList();
            var faulty = profile.Create(x => new SingleBitCorruption(x)).ToList();

            Assert.Equal(200, clean.Count);
            Assert.All(clean, x => Assert.False(x.IsInvalid || x.IsCorrupt));
            // 40 is the length without the CRC, so the CRC bits are stripped again even from
            // corrupted messages.
            Assert.All(faulty, x => Assert.Equal(40, x.Content.Length));
            Assert.All(faulty, x => Assert.True(x.IsInvalid));
        }

        [Fact]
        public void ResultXmlHoldsTheFourOutcomes()
        {
            var result = Run(new SimpleAnalysisConfiguration() { MessageCount = 10 }.CreateMessageSourceForGenerator(new RandomGenerator(10, 10)), true);

            var xml = result.ToXml();

            Assert.Equal("10", xml.Element("MessageCount").Value);
            // The element order is fixed, with MessageCount first.
            Assert.Equal(new[] { "MessageCount", "DetectedCorruption", "UndetectedCorruption", "FalseCorruption", "Valid" }, xml.Elements().Select(x => x.Name.LocalName));
        }
    }
}
