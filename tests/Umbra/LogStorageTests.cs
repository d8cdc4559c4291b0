/*
 * Tests LogStorage: how it is registered on a core and fed from the global log, how it trims its
 * entry list, and how concurrent adds are counted.
 */
using System.Linq;
using System.Threading.Tasks;
using WelmeTra.Logging;
using WelmeTra.Umbra;
using WelmeTra.Umbra.Logging;
using Xunit;

namespace WelmeTra.Tests.Umbra
{
    public class LogStorageTests
    {
        [Fact]
        public void StartedStorageReceivesTheEntriesOfTheLog()
        {
            var core = new UmbraCore();
            // Start registers the storage on the core as ILogStorage, so entries written to
            // Log.TheLog reach it.
            LogStorage.Start(core);
            var storage = core.GetInstance<ILogStorage>();
            var added = 0;
            storage.EntryAdded += (x, y) => added++;

            Log.TheLog.LogEntry(LogEntry.Format(LogLevel.Error, "Started plugin {0}", "Test"));

            // Last is used because the global log may already hold entries from other code.
            var entry = storage.Entries.Last();
            Assert.Equal("Started plugin Test", entry.Message);
            Assert.Equal(LogLevel.Error, entry.Level);
            Assert.Equal(1, added);
        }

        [Fact]
        public void StorageDropsTheOldestTenPastOneHundred()
        {
            var storage = new LogStorage();
            for (int i = 0; i < 101; i++)
            {
                storage.Add(new LogEntry(i.ToString(), LogLevel.Info));
            }

            // When the count passes 100, the oldest ten are removed: after 101 adds, entries "0"
            // to "9" are gone and 91 remain.
            Assert.Equal(91, storage.Entries.Count);
            Assert.Equal("10", storage.Entries.First().Message);
            Assert.Equal("100", storage.Entries.Last().Message);
        }

        [Fact]
        public async Task EntriesFromSeveralThreadsAreAllAddedWhileTrimming()
        {
            var storage = new LogStorage();
            var added = 0;
            storage.EntryAdded += (x, y) => added++;

            await Task.WhenAll(Enumerable.Range(0, 4).Select(x => Task.Factory.StartNew(() =>
            {
                for (int i = 0; i < 100000; i++)
                {
                    storage.Add(new LogEntry(i.ToString(), LogLevel.Info));
                }
            }, TaskCreationOptions.LongRunning)));

            Assert.Equal(400000, added);
            // After n adds (n ≥ 101) the count is 91 + (n − 101) mod 10. For 400000 adds this is
            // 91 + 9 = 100, and each add raises one event.
            Assert.Equal(100, storage.Entries.Count);
        }
    }
}
