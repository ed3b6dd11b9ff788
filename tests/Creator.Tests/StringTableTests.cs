/*
 * Checks that the string table's UTF-8 blob has a fixed total length and that accessors at indices
 * spread across the blob return the stated text.
 */
using Localization;
using Xunit;

namespace Creator.Tests
{
    public class StringTableTests
    {
        [Fact]
        public void BlobHoldsEveryValueAtItsOffset()
        {
            // Pins the blob's byte count, so an added or removed byte fails here even if every
            // value checked below still matches.
            Assert.Equal(5240, StringTable.Utf8Data.Length);
            Assert.Equal("", StringTable.GetString34());
            // values the event runner and the stat reader need, spread over the whole blob
            Assert.Equal("=", StringTable.GetString2());
            Assert.Equal("hp", StringTable.GetString116());
            Assert.Equal("agility", StringTable.GetString123());
            Assert.Equal("varID", StringTable.GetString130());
            Assert.Equal("direction", StringTable.GetString246());
            Assert.Equal("/ban", StringTable.GetString303());
            Assert.Equal("server.properties", StringTable.GetString368());
        }
    }
}
