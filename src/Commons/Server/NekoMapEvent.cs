/// <summary>
/// Defines shared value sets and one network decoder for the map editor, the game server and the
/// skill code. Most of the file is value sets: map event commands, movement and start settings,
/// editor layers and undo kinds, event-bus kinds, skill command options, and bit flags for player
/// and unit data. MyProtobufDecoder is the only class with behaviour. In a DotNetty pipeline it
/// reads each received buffer through a XorStream built from the key given at construction,
/// deserializes it with protobuf-net into a Packet, and passes that Packet to the next handler. A
/// decode failure is logged and the buffer produces no output; no exception is raised.
/// </summary>
public enum NekoMapEventCommand
{
  /// <summary>
  /// Values are written explicitly, so reordering members does not change them; no member uses 10,
  /// so a stored 10 casts to an unnamed command.
  /// </summary>
  Chat = 0,
  Selection = 1,
  Input = 2,
  ChatOptions = 3,
  InputButton = 4,
  Wait = 5,
  Comment = 6,
  If = 7,
  Repeat = 8,
  RepeatBreak = 9,
  DeleteEvent = 11,
  GlobalEvent = 12,
  Label = 13,
  GotoLabel = 14,
  SetVariable = 15,
  SetTimer = 16,
  AddGameMoney = 17,
  AddItem = 18,
  Teleport = 19,
  SetEventPosition = 20,
  ScrollScreen = 21,
  MapOptions = 22,
  ShowAnimation = 23,
  Visible = 24,
  MovePath = 25,
  WaitForMovePath = 26,
  FadeScreenOut = 27,
  FadeScreenIn = 28,
  ColorScreen = 29,
  Flash = 30,
  Shake = 31,
  ShowPicture = 32,
  MovePicture = 33,
  RotatePicture = 34,
  ColorPicture = 35,
  HidePicture = 36,
  SetWeather = 37,
  PlayBGM = 38,
  FadeBGM = 39,
  PlayBGS = 40,
  FadeBGS = 41,
  SaveBGM_BGS = 42,
  RestoreBGM_BGS = 43,
  PlayME = 44,
  PlaySE = 45,
  StopSE = 46,
  Shop = 47,
  SetStat = 48,
  Damage = 49,
  SetDead = 50,
  Script = 51,
  SpawnMonster = 52,
  EventBreak = 53,
  Tone = 54,
  SetPanorama = 55,
  SetCharacter = 56,
  SetJob = 57,
  RemoveItem = 58,
  Heal = 59,
  AddSkill = 60,
  ShowEmoticon = 61,
  SetFog = 62,
  RemoveGameMoney = 63,
  UseCube = 64,
  SetSelfSwitch = 65,
  Say = 66,
  SetTeamTag = 67,
  SelectItem = 68,
  SetWorldVariable = 69,
  ShowNotification = 70,
  SetItemLevel = 71,
  SetHomePosition = 72,
  RemoveSkill = 73,
  AmbientLight = 74,
  SetDirection = 75,
  ResetPlayerLevelEXP = 76,
  SellShop = 77,
  SetQuickSlot = 78,
  AddEXP = 79,
  SetRanking = 80,
  ShowRankings = 81,
  SetItemOptions = 82,
  ShowController = 83,
  SetFieldVariable = 84,
  RemoveEXP = 85,
  SetFatigue = 86,
  ShowUI = 87,
  ShowStorage = 88,
  SpawnPet = 89,
  CancelPetSummon = 90,
  UnregisterPet = 91,
  ChangePet = 92,
  UseCoupon = 93,
  SetClanRaking = 94,
  ShowClanRankings = 95,
  SetSkillLevel = 96,
  PlayerEndGame = 97,
  ShowScoreboard = 98,
  SetSkillType = 99,
  ShowVideoAD = 100,
  StopAnimation = 101,
  ClearBuffAnimations = 102,
  CameraSettings = 103,
  CameraFOV = 104,
};

public enum NekoMapEventMoveStyle
{
  Static = 0,
  Random = 1,
  Approach = 2,
  Custom = 3,
};

public enum NekoMapEventStartCondition
{
  /// <summary>
  /// Enter is 0, so an unset start condition (the enum's default) reads as Enter.
  /// </summary>
  Enter = 0,
  Automatic = 1,
  PlayerTouch = 2,
  EventTouch = 3,
  Manual = 4,
  Parallel = 5,
  AutomaticMap = 6,
};

public enum NekoMapMoveFrequency
{
  /// <summary>
  /// This enum and NekoMapMoveSpeed both run from 0 to 5, lowest to highest, so numeric comparisons
  /// follow the order of the names.
  /// </summary>
  Lowest = 0,
  Lower = 1,
  Low = 2,
  High = 3,
  Higher = 4,
  Highest = 5,
};

public enum NekoMapMoveSpeed
{
  Slowest = 0,
  Slower = 1,
  Slow = 2,
  Fast = 3,
  Faster = 4,
  Fastest = 5,
};

namespace Commons.Server {
    public static class Constants {
        public static class Color {
            public const uint RED = 0xFFFF0000;
            public const uint GREEN = 0xFF00FF00;
            public const uint YELLOW = 0xFFFFFF00;
            /// <summary>
            /// SYSTEM and TEAM are aliases: SYSTEM has the same value as GREEN, and TEAM the same
            /// as YELLOW.
            /// </summary>
            public const uint SYSTEM = GREEN;
            public const uint TEAM = YELLOW;
        }
    }

    /// <summary>
    /// Every member except ALL is a single bit, so members combine with bitwise OR; for example
    /// GAME | GAME_BAG is 6, and ALL has all 32 bits set, so it matches every flag.
    /// </summary>
    public static class TPlayerFlags {
        public const uint ALL = 0xFFFFFFFF;
        public const uint PRIVATE = 1;
        public const uint GAME = 2;
        public const uint GAME_BAG = 4;
        public const uint GAME_INIT = 8;
        public const uint COOLTIMES = 16;
    }

    /// <summary>
    /// These follow the same single-bit pattern as TPlayerFlags; for example BASE | BUFFS is 5.
    /// </summary>
    public static class TUnitFlags {
        public const uint ALL = 0xFFFFFFFF;
        public const uint BASE = 1;
        public const uint CLOTHES = 2;
        public const uint BUFFS = 4;
    }
}
namespace Commons {
    /// <summary>
    /// Values are implicit and counted from 0 in declaration order, so inserting a member shifts
    /// the value of every member after it.
    /// </summary>
    public enum NekoEventType {
        CREATOR_SETTING_SAVED,

        PROJECT_LOADED,
        PROJECT_SAVED,
        PROJECT_RECOVERY_FILE_SAVED,
        PROJECT_SELECTED,

        MAP_LOADED,
        MAP_SAVED,
        MAP_SELECTED,
        MAP_LIST_CHANGED,
        MAP_UPDATED,
        MAP_PARTS_UPDATED,
        MAP_EVENT_SELECTED,

        LAYER_CHANGED,
        LAYER_SETTINGS_CHANGED,
        SCALE_CHANGED,
        UNDO_UPDATED,
        FILL_MODE_UPDATED,

        RESOURCE_LIST_CHANGED,

        MAP_EVENT_UPDATED,
        MAP_EVENT_COMMAND_UPDATED,
        VARIABLE_UPDATED,

        REFRESH_ALL,

        ROOM_PLAYER_JOINED,
        ROOM_PLAYER_LEFT,

        ROOM_UNIT_LEVEL_UP,
        ROOM_UNIT_REFRESH_STATS,
        ROOM_UNIT_DEAD,

        ROOM_USED_CASH_MONEY,

        UNIT_DEAD,

        UNIT_JOINED_FIELD,
        UNIT_LEFT_FIELD,

        UNIT_JOINED_DROPITEM,
        UNIT_LEFT_DROPITEM,

        UNIT_USE_ITEM,
        UNIT_UNEQUIP_ITEM,

        UNIT_ATTACKED,
        UNIT_SHOT_SKILL,

        ROOM_PET_LEVEL_UP,

        SKILL_COMMAND_HIT,
        SKILL_COMMAND_HIT_OUT,
        SKILL_COMMAND_END,

        ITEM_ADD,
        ITEM_REMOVE
    }
}
namespace Commons.Server.Component.Skill {

    using System;
    using FlatBuffers;

    public enum SkillCommandActionType
    {
        ON_IMMEDIATELY = 0,
        ON_HIT = 1,
        ON_TIME = 2,
        ON_STAY_AREA = 3,
        ON_STAY_AREA_ON_TIME = 4,
    };

    public enum SkillCommandAniStartPosType
    {
        DEFAULT = 0,
        ACTION_TARGET = 1,
    };

    public enum SkillCommandStatType
    {
        HP = 0,
        MP = 1,
    };

    public enum SkillCommandTargetType
    {
        ALL = 0,
        ME = 1,
        SAME_TEAM_TARGET = 2,
        SAME_TEAM_ALL = 3,
        OTHER_TEAM_TARGET = 4,
        OTHER_TEAM_ALL = 5,
        ENEMY = 6,
        HIT_BY_PARENT = 7,
    };

    public enum SkillCommandWaitType
    {
        NONE = 0,
        ON_HIT = 1,
        ON_TIME = 2,
    };

}
namespace SimpleJSON {
    /// <summary>
    /// Numbering starts at 1, so default(JSONBinaryTag), which is 0, names no member.
    /// </summary>
    public enum JSONBinaryTag {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,
    }
}
namespace Creator {
    public enum FillMode {
        PEN,
        RECTANGLE,
        CIRCLE,
        FILL,
        CUT
    }
    /// <summary>
    /// TILE_1 to TILE_4 take 0 to 3 and EVENT takes 4; OBJECT and SMART are fixed at 6 and 7, which
    /// leaves 5 unnamed.
    /// </summary>
    public enum Layer {
        TILE_1,
        TILE_2,
        TILE_3,
        TILE_4,

        EVENT,
        OBJECT = 6,
        SMART = 7,
    }

    public enum LayerViewMode {
        VIEW_ALL,
        VIEW_BELOW_LAYERS,
        VIEW_SELECT_LATERS,
    }

    public enum LayoutUndoTaskType {
        CREATE_CONTROL,
        REMOVE_CONTROL,

        COPY_CONTROL,
        CUT_CONTROL,
        PASTE_CONTROL,

        MOVE_CONTROL,
        RESIZE_CONTROL,

        PROPERTY_CHANGE,

        TREEVIEW_SET_PARENT,
    }

    /// <summary>
    /// Because NekoTile is a struct, it is copied on assignment, so changing fields on a copy
    /// leaves the original tile unchanged.
    /// </summary>
    public struct NekoTile {
        public int layerID;
        public int tileID;
        public int aioTileID;
        public int aioAniCount;
        public int sourceID;
        public int updatedAt;
    }

    public enum UndoTaskType {
        PUT_TILE,
        PUT_EVENT,
        MOVE_EVENT,
        REMOVE_EVENT,
        CUT_EVENT,
        COPY_EVENT,
        PASTE_EVENT
    }
}
namespace Creator.Components {
    public enum BestFitHeuristic {
        Area,
        MaxOneAxis
    }
    public enum SplitType {
        Horizontal, Vertical
    }
}
namespace Commons.Server.AI {
    public enum AIType {
        BasicEnemy = 0,
        CustomEnemy = 1,

        BasicPet = 2,
        CustomPet = 3,
    }
}

/// <summary>
/// UNKNOWN is fixed at -1, so PLAYER, WORLD and FIELD take 0, 1 and 2.
/// </summary>
public enum NekoVariableType {
    UNKNOWN = -1,
    PLAYER,
    WORLD,
    FIELD
}

/// <summary>
/// Only Damage has an explicit value and the rest count up from it, so Knockback is 6.
/// </summary>
public enum NekoSkillEventCommand {
    Damage = 0,
    Heal,
    Dash,

    Stun,

    Stealth,

    Speed,

    Knockback
}

namespace FlatBuffers {
    public interface IFlatbufferObject {
        void __init(int _i, ByteBuffer _bb);
        ByteBuffer ByteBuffer {
            get;
        }
    }
}
namespace Commons {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using Commons.Components;
    using DotNetty.Buffers;
    using DotNetty.Codecs;
    using DotNetty.Transport.Channels;
    using log4net;
    using network;
    using ProtoBuf;

    public partial class MyProtobufDecoder : MessageToMessageDecoder<IByteBuffer> {
        /// <summary>
        /// In a static field initializer, GetCurrentMethod returns the type initializer, so
        /// DeclaringType is MyProtobufDecoder; all decoder instances share this one logger.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("", MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The key is stored once and passed to every XorStream that Decode builds, on both read
        /// paths.
        /// </summary>
        public MyProtobufDecoder(byte key) {
            _key = key;
        }

        /// <summary>
        /// Reads all readable bytes of one buffer as a single Packet, so each call adds at most one
        /// object to output.
        /// </summary>
        protected override void Decode(IChannelHandlerContext context, IByteBuffer message, List<object> output) {
            int length = message.ReadableBytes;
            // An empty buffer adds nothing to output, so no message reaches the next handler.
            if (length <= 0) {
                message = null;
                return;
            }

            Packet packet = null;
            try {
                // When the buffer has exactly one backing segment, its array is read directly
                // through a MemoryStream; otherwise ByteBufReadStream reads the buffer itself.
                if (message.IoBufferCount == 1) {
                    ArraySegment<byte> segment = message.GetIoBuffer(message.ReaderIndex, length);

                    // The nested using blocks dispose both streams before the packet is checked or
                    // added.
                    using (var stream = new MemoryStream(segment.Array, message.ArrayOffset, length))
                        using (var decodeStream = new XorStream(stream, _key)) {
                            packet = Serializer.Deserialize<Packet>(decodeStream);
                        }

                } else {
                    using (var stream = new ByteBufReadStream(message))
                        using (var decodeStream = new XorStream(stream, _key)) {
                            packet = Serializer.Deserialize<Packet>(decodeStream);
                        }

                }

                // A null result is skipped, so output receives only real packets.
                if (packet != null) {
                    output.Add(packet);
                }
            } catch (Exception e) {
                // packet is assigned only after Deserialize returns. The detailed message, with
                // id, type, extType, the Type resolved from extType (null if no such type is
                // found) and playerID, therefore appears only when the failure comes later, such
                // as while disposing the streams or adding to output.
                string str = "ProtobufDecoder";
                if (packet != null) {
                    str += " : " + packet.id + " , " + packet.type + " , " + packet.extType + " , " + Type.GetType(packet.extType) + " , " + packet.playerID;
                }

                // The exception is logged as a warning and not rethrown, so the pipeline keeps
                // running and this buffer's message is dropped.
                logger.Warn(str, e);
            } finally {
                // Assigning null changes only the local parameter; the buffer itself is neither
                // released nor modified.
                message = null;
            }
        }
    }
}
