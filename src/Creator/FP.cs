namespace Core {
    public enum PacketId {
        Id0 = 0,
        Id1 = 1,
        Id2 = 2,
        Id3 = 3,
        Id4 = 4,
        Id5 = 5,
        Id6 = 6,
        Id7 = 7,
        Id8 = 8,
        Id9 = 9,
        Id10 = 10,
        Id11 = 11,
        Id12 = 12,
        Id13 = 13,
        Id14 = 14,
        Id15 = 15,
        Id16 = 16,
        Id17 = 17,
        Id18 = 18,
        Id19 = 19,
        Id20 = 20,
        Id21 = 21,
        Id22 = 22,
        Id23 = 23,
        Id24 = 24,
        Id25 = 25,
        Id26 = 26,
        Id27 = 27,
        Id28 = 28,
        Id29 = 29,
        Id30 = 30,
        Id31 = 31,
        Id32 = 32,
        Id33 = 33,
        Id34 = 34,
        Id35 = 35,
        Id36 = 36,
        Id37 = 37,
        Id38 = 38,
        Id39 = 39,
        Id40 = 40,
        Id41 = 41,
        Id42 = 42,
    }

    public interface IPacketSink {
        void Init(int position, ByteReader buffer);

        ByteReader ByteBuffer {
            get;
        }
    }

    public static class FlagMasks {
        public const uint AllFlags = 0xFFFFFFFFu;
        public const uint FlagOne = 1u;
        public const uint FlagTwo = 2u;
        public const uint FlagFour = 4u;
        public const uint FlagEight = 8u;
        public const uint FlagSixteen = 16u;
    }

    public static class ColorMasks {
        public const uint AllChannels = 0xFFFFFFFFu;
        public const uint ChannelRed = 1u;
        public const uint ChannelGreen = 2u;
        public const uint ChannelBlue = 4u;
    }

    public static class WordMasks {
        public static class ByteMasks {
            public const uint HighWordMask = 0xFFFF0000u;
            public const uint HighByteMask = 0xFF00FF00u;
            public const uint LowByteMask = 0xFFFFFF00u;
            public const uint OddByteMask = 0xFF00FF00u;
            public const uint EvenByteMask = 0xFFFFFF00u;
        }
    }
}
namespace Dialogs {

    public enum ResourceKind {
        Kind0 = 0,
        Kind1 = 1,
        Kind2 = 2,
        Kind3 = 3,
        Kind4 = 4,
        Kind5 = 5,
        Kind6 = 6,
        Kind7 = 7,
    }

    public enum TradeStatus {
        Status0 = 0,
        Status1 = 1,
        Status2 = 2,
        Status3 = 3,
        Status4 = 4,
    }

    public enum RankTier {
        Tier0 = 0,
        Tier1 = 1,
        Tier2 = 2,
    }

    public enum ToggleState {
        State0 = 0,
        State1 = 1,
    }

    public enum VisibilityState {
        State0 = 0,
        State1 = 1,
    }

    public enum DeviceKind {
        Device0 = 0,
        Device1 = 1,
        Device2 = 2,
        Device3 = 3,
    }

    public struct Bounds {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
        public int Width;
        public int Height;
    }

    public enum ErrorCode {
        Code0 = 0,
        Code1 = 1,
        Code2 = 2,
        Code3 = 3,
        Code4 = 4,
        Code5 = 5,
        Code6 = 6,
    }

    public enum SortOrder2 {
        Order0 = 0,
        Order1 = 1,
        Order2 = 2,
        Order3 = 3,
        Order4 = 4,
    }

    public enum Difficulty {
        Level0 = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level6 = 6,
        Level7 = 7,
    }

    public enum Direction {
        Direction0 = 0,
        Direction1 = 1,
        Direction2 = 2,
    }

    public enum Element {
        Element0 = 0,
        Element1 = 1,
        Element2 = 2,
        Element3 = 3,
        Element4 = 4,
        Element5 = 5,
        Element6 = 6,
        Element7 = 7,
        Element8 = 8,
    }
}
