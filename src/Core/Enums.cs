namespace Core {
    // Same values as Commons.NekoEventType (0..42, same order): one event bus, a sender's
    // name and its listener's name must stand for the same value. Names are the ones the
    // callers use; several names for one value where callers differ.
    public enum PacketId {
        CREATOR_SETTING_SAVED = 0,

        // PROJECT_LOADED
        ProjectLoaded = 1,
        /// <summary>
        /// Aliases share a value. A switch can hold only one case label per value, and Enum.GetName
        /// or ToString may return any of the names.
        /// </summary>
        ProjectManagerReloadPoject = 1,
        OpenRecentPackage = 1,
        // PROJECT_SAVED
        ProjectSaved = 2,
        ProjectManagerSaveProject = 2,
        ShowPreviewData = 2,
        // PROJECT_RECOVERY_FILE_SAVED
        ProjectRecoveryFileSaved = 3,
        ProjectManagerSaveProjectAs = 3,
        HidePreviewData = 3,
        // PROJECT_SELECTED
        ProjectManagerSelectedProjectChanged = 4,
        LayerVisibility = 4,

        // MAP_LOADED
        MapLoaded = 5,
        // MAP_SAVED
        MapSaved = 6,
        // MAP_SELECTED
        MapManagerSelectedMapChanged = 7,
        TilesetImage = 7,
        SelectTileSet = 7,
        // MAP_LIST_CHANGED
        MapListChanged = 8,
        ProjectManagerMapTreeLoaded = 8,
        // MAP_UPDATED
        MapUpdated = 9,
        TilesetImages = 9,
        SelectTileSetData = 9,
        // MAP_PARTS_UPDATED
        Map = 10,
        RefreshMapCells = 10,
        // MAP_EVENT_SELECTED
        MapEventSelected = 11,
        EventSelection = 11,

        // LAYER_CHANGED
        LayerChanged = 12,
        EventsReset = 12,
        // LAYER_SETTINGS_CHANGED
        TileLayer = 13,
        // SCALE_CHANGED
        ScaleChanged = 14,
        TileEvents = 14,
        // UNDO_UPDATED
        UndoUpdated = 15,
        UndoStateChanged = 15,
        /// <summary>
        /// No alias; the name is used by both sides.
        /// </summary>
        FILL_MODE_UPDATED = 16,

        // RESOURCE_LIST_CHANGED
        ProjectManagerResourceTreeLoaded = 17,

        // MAP_EVENT_UPDATED
        EventFocus = 18,
        MapEventChanged = 18,
        // MAP_EVENT_COMMAND_UPDATED
        ProjectChanged = 19,
        TeleportPlayer = 19,
        // VARIABLE_UPDATED
        VariablesChanged = 20,
        VariableWasChanged = 20,

        // REFRESH_ALL
        TilesetImageGroup = 21,
        MapFileReloaded = 21,
        DatabaseChanged = 21,

        // ROOM_PLAYER_JOINED
        PlayerJoined = 22,
        ON_PLAYER_JOIN = 22,
        // ROOM_PLAYER_LEFT
        PlayerLeft = 23,
        BEFORE_LEAVE_PLAYER = 23,

        // ROOM_UNIT_LEVEL_UP
        LevelUp = 24,
        UNIT_LEVEL_UP = 24,
        // ROOM_UNIT_REFRESH_STATS
        StatsRecalculated = 25,
        REFRESH_STATS = 25,
        // ROOM_UNIT_DEAD (sent on the game, not on the unit)
        UnitDied = 26,
        UNIT_DEAD = 26,

        // ROOM_USED_CASH_MONEY
        BuyItem = 27,
        BUY_ITEM = 27,

        // UNIT_DEAD (sent on the unit itself)
        UnitKilled = 28,
        /// <summary>
        /// Despite their names, Attacked and Attacking are the unit-death value. The attack event
        /// is UNIT_ATTACKED, 35.
        /// </summary>
        Attacked = 28,
        Attacking = 28,

        // UNIT_JOINED_FIELD
        UnitAdded = 29,
        FIELD_JOIN = 29,
        // UNIT_LEFT_FIELD
        UnitRemoved = 30,
        FIELD_LEAVE = 30,

        // UNIT_JOINED_DROPITEM
        DropItemAdded = 31,
        FIELD_JOIN_DROPITEM = 31,
        // UNIT_LEFT_DROPITEM
        DropItemRemoved = 32,
        FIELD_LEAVE_DROPITEM = 32,

        // UNIT_USE_ITEM (also sent on equipping an item)
        ItemUsed = 33,
        // UNIT_UNEQUIP_ITEM
        ItemUnequipped = 34,

        /// <summary>
        /// No alias.
        /// </summary>
        UNIT_ATTACKED = 35,
        // UNIT_SHOT_SKILL
        SkillUsed = 36,

        // ROOM_PET_LEVEL_UP
        Level = 37,
        PET_LEVEL_UP = 37,

        // SKILL_COMMAND_HIT
        SkillHit = 38,
        SKILL_TARGET = 38,
        // SKILL_COMMAND_HIT_OUT
        SkillHitOut = 39,
        SKILL_UNIT_IN_OUT = 39,
        // SKILL_COMMAND_END
        SkillEnd = 40,
        SKILL_ANIMATION_FINISH = 40,

        // ITEM_ADD
        ItemAdded = 41,
        ADD_ITEM = 41,
        // ITEM_REMOVE
        ItemRemoved = 42,
        REMOVE_ITEM = 42,
    }

    public interface IPacketSink {
        void Init(int position, ByteReader buffer);

        ByteReader ByteBuffer {
            get;
        }
    }

    public static class FlagMasks {
        /// <summary>
        /// Single-bit values, meant to be combined with | and tested with &amp;.
        /// </summary>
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
            /// <summary>
            /// OddByteMask has the same value as HighByteMask, and EvenByteMask the same as
            /// LowByteMask, so they cannot be told apart at runtime.
            /// </summary>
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

    /// <summary>
    /// Plain fields; nothing keeps Width equal to Right minus Left, or Height equal to Bottom minus
    /// Top.
    /// </summary>
    public struct Bounds {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
        public int Width;
        public int Height;
    }

    // = Creator.UndoTaskType (map edit undo kind)
    public enum ErrorCode {
        // PUT_TILE
        TileChange = 0,
        Tiles = 0,
        // PUT_EVENT
        EventAdd = 1,
        Create = 1,
        // MOVE_EVENT
        EventMove = 2,
        MoveEvent = 2,
        // REMOVE_EVENT
        DeleteEvent = 3,
        // CUT_EVENT
        CutEvent = 4,
        /// <summary>
        /// The copy kind sits between cut and paste and has no alias.
        /// </summary>
        COPY_EVENT = 5,
        // PASTE_EVENT
        EventPaste = 6,
        PasteEvent = 6,
    }

    // = Creator.FillMode (tile drawing tool)
    public enum SortOrder2 {
        // PEN
        Pen = 0,
        // RECTANGLE
        Rectangle = 1,
        // CIRCLE
        Ellipse = 2,
        // FILL
        Fill = 3,
        // CUT (rectangle selection, copy/cut/paste)
        Select = 4,
    }

    // = Creator.Layer (editor layer; there is no 5)
    public enum Difficulty {
        // TILE_1 .. TILE_4
        Tile1 = 0,
        Tile2 = 1,
        Tile3 = 2,
        Tile4 = 3,
        // EVENT
        Event = 4,
        /// <summary>
        /// Values jump from 4 to 6, so a cast from 5 yields a value with no name.
        /// </summary>
        EventLayer = 4,
        // OBJECT
        Object = 6,
        // SMART (all tile layers at once)
        TileAll = 7,
    }

    // = Creator.LayerViewMode
    public enum Direction {
        // VIEW_ALL
        All = 0,
        // VIEW_BELOW_LAYERS
        Below = 1,
        // VIEW_SELECT_LATERS (current layer only)
        Current = 2,
    }

    // = Creator.LayoutUndoTaskType (UI layout undo kind)
    public enum Element {
        // CREATE_CONTROL
        Add = 0,
        Create = 0,
        // REMOVE_CONTROL
        Delete = 1,
        Remove = 1,
        /// <summary>
        /// The copy kind has no alias.
        /// </summary>
        COPY_CONTROL = 2,
        // CUT_CONTROL
        Cut = 3,
        /// <summary>
        /// Names do not follow the kinds; go by value. MoveDown is the cut kind, and moving is 5.
        /// </summary>
        MoveDown = 3,
        // PASTE_CONTROL
        Paste = 4,
        Insert = 4,
        PasteOver = 4,
        // MOVE_CONTROL
        Move = 5,
        // RESIZE_CONTROL
        Resize = 6,
        Change = 6,
        /// <summary>
        /// PasteAdd is the resize kind, and PastePackage below is property change.
        /// </summary>
        PasteAdd = 6,
        // PROPERTY_CHANGE
        Modify = 7,
        Property = 7,
        PastePackage = 7,
        // TREEVIEW_SET_PARENT
        Reparent = 8,
        Drop = 8,
        Merge = 8,
    }
}
