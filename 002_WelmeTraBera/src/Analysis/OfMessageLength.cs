/*
 * Runs one Monte Carlo simulation per requested message length, with the lengths processed in
 * parallel. For each length it builds a random message source, lets TestCase wrap it, runs the
 * simulation sequentially and computes its figures. It then stores the figures under that length
 * in the shared result and raises RoundFinished.
 */
namespace WelmeTra.Bera.Analysis {
    using WelmeTra.Bera.Generator;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public class OfMessageLength {
        public Func<IMessageSource, IMessageSource> TestCase { get; private set; }

        public OfMessageLength(Func<IMessageSource, IMessageSource> testCase) {
            this.TestCase = testCase;
        }

        public OfMessageLengthResult Execute(int messageCount, IEnumerable<int> messagelengths) {
            var result = new OfMessageLengthResult();

            Parallel.ForEach(messagelengths, length => {
                RandomGenerator generator = new RandomGenerator(messageCount, length);
                IMessageSource decoratedGenerator = this.TestCase(generator);

                MonteCarlo monteCarlo = new MonteCarlo(decoratedGenerator);
                monteCarlo.DoSequential = true;
                MonteCarloResult mcResult = monteCarlo.Begin();
                mcResult.PerformCalculation(monteCarlo);

                // Storing and notifying share one lock on the result, so rounds never write at the
                // same time; a slow handler stalls every round that finishes meanwhile, and
                // handlers may run on worker threads.
                lock (result) {
                    result[length] = mcResult;

                    if (this.RoundFinished != null) {
                        this.RoundFinished(this, new ProgressEventArgs() {
                            CurrentMessageLength = length,
                            Result = result[length]
                        });
                    }
                }
            });

            return result;
        }

        public event EventHandler<ProgressEventArgs> RoundFinished;

        public class ProgressEventArgs : EventArgs {
            public int CurrentMessageLength { get; set; }

            public MonteCarloResult Result { get; set; }
        }
    }
}
