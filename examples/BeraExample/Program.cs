using System;
using System.Linq;
using WelmeTra.Bera.Analysis;
using WelmeTra.Bera.Corruption;
using WelmeTra.Bera.Helper;
using WelmeTra.Bera.Profiles;

namespace BeraExample
{
    /// <summary>
    /// Runs a Monte Carlo analysis of a CRC and, given two lengths, one per message length
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Arguments: messages length polynomial seed [fromLength toLength]
        /// </summary>
        public static int Main(string[] args)
        {
            try
            {
                var polynomial = BoolArrayHelper.ConvertFromString(args.ElementAtOrDefault(2) ?? string.Empty);
                var seed = BoolArrayHelper.ConvertFromString(args.ElementAtOrDefault(3) ?? string.Empty);
                // Convert.ToInt32 gives 0 for a missing argument and throws FormatException for
                // text that is no number; that reaches the catch below.
                var profile = new SimpleCRCCheck()
                {
                    MessageCount = Convert.ToInt32(args.ElementAtOrDefault(0)),
                    MessageLength = Convert.ToInt32(args.ElementAtOrDefault(1)),
                    Polynomial = polynomial,
                    Seed = seed
                };

                var monteCarlo = new MonteCarlo(profile.Create(x => new MultipleBitsCorruption(x, 3)));
                var result = monteCarlo.Begin();
                result.PerformCalculation(monteCarlo);
                Console.WriteLine(result.ToXml());

                if (args.Length > 4)
                {
                    var from = Convert.ToInt32(args[4]);
                    var to = Convert.ToInt32(args.ElementAtOrDefault(5));
                    var configuration = new SimpleAnalysisConfiguration() { Polynomial = polynomial, Seed = seed };
                    var analysis = new OfMessageLength(configuration.CreateMessageSourceForGenerator);
                    // Lengths from fromLength to toLength inclusive, e.g. 8 and 16 give nine
                    // lengths; Max keeps the count at zero when toLength is below fromLength,
                    // where Range would throw.
                    Console.WriteLine(analysis.Execute(profile.MessageCount, Enumerable.Range(from, Math.Max(0, to - from + 1))).ToXml());
                }

                return 0;
            }
            catch (Exception e)
            {
                // Only the message is printed; exit code 1 marks failure, 0 success.
                Console.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
