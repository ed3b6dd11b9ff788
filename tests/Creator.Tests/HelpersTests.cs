/*
 * Checks the GameData helpers on small GameMapEventCommand messages: typed command arguments, deep
 * copies of nested commands, Base64 serialization and byte compression.
 */
using GameData;
using Xunit;

namespace Creator.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void CommandArgumentsRoundTripInTheirTypes()
        {
            var command = Helpers.SetArg(new GameMapEventCommand { type = 25 }, "speed", 1.5f);
            command.SetArg("count", 7).SetArg("loop", true).SetArg("text", "hi");
            // Setting an existing key replaces its value, so the command still has four arguments.
            command.SetArg("count", 8);
            Assert.Equal(4, command.args.Count);
            Assert.Equal(1.5f, command.GetArg("speed", 0f));
            Assert.Equal(8, command.GetArg("count", 0));
            Assert.True(command.GetArg("loop", false));
            Assert.Equal("hi", command.GetArg<string>("text", null));
            Assert.Equal(-1, command.GetArg("missing", -1));
            // Reading a string argument as an int gives the default instead of throwing.
            Assert.Equal(-1, command.GetArg("text", -1));
            command.RemoveArg("text");
            Assert.Null(command.GetArg<string>("text", null));
        }

        [Fact]
        public void DeepCloneCopiesNestedCommands()
        {
            var command = new GameMapEventCommand { type = 3 };
            var branch = new GameMapEventCommandBranch();
            branch.children.Add(Helpers.SetArg(new GameMapEventCommand { type = 1 }, "text", "a"));
            command.branches.Add(branch);
            // Changing the copy's nested child leaves the source command's child as it was, so the
            // branch and its children are copied rather than shared.
            var copy = Helpers.DeepCloneMessage(command);
            copy.branches[0].children[0].SetArg("text", "b");
            Assert.Equal("a", command.branches[0].children[0].GetArg<string>("text", null));
            Assert.Equal(3, copy.type);
        }

        [Fact]
        public void Base64RoundTripKeepsTheMessage()
        {
            var command = Helpers.SetArg(new GameMapEventCommand { type = 9 }, "x", 12);
            string text = Helpers.SerializeToBase64(command, false);
            var back = Helpers.DeserializeFromBase64<GameMapEventCommand>(text, false);
            Assert.Equal(9, back.type);
            Assert.Equal(12, back.GetArg("x", 0));
            // Compress followed by Decompress must give back the exact input bytes, repeated ones
            // included.
            Assert.Equal(new byte[] { 1, 2, 3, 3, 3 }, Helpers.Decompress(Helpers.Compress(new byte[] { 1, 2, 3, 3, 3 })));
        }
    }
}
