/*
 * Runs a Monte Carlo entity for 300 messages of length 24, then checks that its asynchronous
 * result reaches Finished and holds a configuration instance separate from the entity's.
 */
using System.Threading;
using WelmeTra.Bera.Umbra.Entities;
using Xunit;

namespace WelmeTra.Tests.Bera
{
    public class MonteCarloEntityTests
    {
        [Fact]
        public void ExecuteRunsTheConfigurationToFinished()
        {
            var entity = new MonteCarloEntity();
            entity.Configuration.MessageCount = 300;
            entity.Configuration.MessageLength = 24;
            var finished = new ManualResetEventSlim();

            var result = entity.Execute();
            // The handler is attached before the status is read, so a run that finishes before or
            // after this point is still seen. The wait is capped at ten seconds.
            result.ResultStatusChanged += (x, y) => finished.Set();
            if (result.ResultStatus != ResultStatus.Finished)
            {
                Assert.True(finished.Wait(10000));
            }

            Assert.Equal(ResultStatus.Finished, result.ResultStatus);
            Assert.Equal(300, result.Result.MessageCount);
            Assert.Equal("1001010", entity.Title);
            Assert.NotSame(entity.Configuration, result.Configuration);
        }
    }
}
