using System.Collections.Generic;
using System.Linq;
using WelmeTra.Bera.Umbra.Entities;
using WelmeTra.Bera.Analysis;
using WelmeTra.Extensions;
using Xunit;

namespace WelmeTra.Tests
{
    public class BaseLibraryTests
    {
        /// <summary>
        /// The last case, 3 TB, checks that GB is the largest unit.
        /// </summary>
        [Theory]
        [InlineData(512, 0, "512 Bytes")]
        [InlineData(1536, 2, "1.50 KB")]
        [InlineData(3L * 1024 * 1024 * 1024 * 1024, 1, "3072.0 GB")]
        public void FileLengthIsShownInTheLargestFittingUnit(long length, int decimals, string text)
        {
            // Replace makes the check pass in cultures that write a decimal comma.
            Assert.Equal(text, StringManipulation.GetFileLengthInfo(length, decimals).Replace(',', '.'));
        }

        [Fact]
        public void PropertyValuesListReadablePropertiesWithoutIndexers()
        {
            var rows = new MonteCarloEntity().GetPropertyValues();
            var result = new OfMessageLengthResult().GetPropertyValues();

            Assert.Contains(new KeyValuePair<string, object>("Title", "1001010"), rows);
            Assert.Equal(new[] { "Configuration", "Title", "Children" }, rows.Select(x => x.Key));
            Assert.Equal(new[] { "Results" }, result.Select(x => x.Key));
        }
    }
}
