/*
 * Tests JsonParser on nested objects, arrays, escapes and malformed text, and checks how an
 * EventCommand reads keys it doesn't have.
 */
using GameData;
using Xunit;

namespace Creator.Tests
{
    public class JsonTests
    {
        [Fact]
        public void ParsesAndWritesNestedValues()
        {
            var parsed = JsonParser.ToParams("{\"name\":\"a \\\"b\\\"\",\"list\":[1,2.5,true,null],\"inner\":{\"x\":-3}}");
            Assert.Equal("a \"b\"", parsed["name"].AsString);
            // The first list element is 1, read as an int.
            Assert.Equal(2, parsed["list"].AsArray[0].AsInt + 1);
            Assert.Equal(2.5f, parsed["list"][1].AsFloat);
            Assert.True(parsed["list"][2].AsBool);
            Assert.Equal(-3, parsed["inner"]["x"].AsInt);
            // Writing the value back gives exactly the input text, with the same key order,
            // compact form and escaped quotes.
            Assert.Equal("{\"name\":\"a \\\"b\\\"\",\"list\":[1,2.5,true,null],\"inner\":{\"x\":-3}}", parsed.ToString());
        }

        [Fact]
        public void MissingKeysReadAsDefaults()
        {
            var command = new EventCommand();
            command["code"] = "W";
            Assert.True(command.HasKey("code"));
            Assert.False(command.HasKey("wait"));
            // A missing key reads as 0, and indexing into it reads as an empty string instead of
            // failing.
            Assert.Equal(0f, command["wait"].AsFloat);
            Assert.Equal("", command["wait"][0].AsString);
        }

        [Fact]
        public void RejectsBrokenText()
        {
            Assert.Throws<System.FormatException>(() => JsonParser.ToParams("{\"a\":}"));
            Assert.Throws<System.FormatException>(() => JsonParser.ToParams("[1,2"));
        }
    }
}
