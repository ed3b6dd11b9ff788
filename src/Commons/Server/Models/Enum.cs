/*
 * Declares shared enums in the global namespace, and global using aliases let every file of the
 * project name five of them with a Neko prefix. Many members carry explicit numbers, and those
 * numbers are what a cast to int yields, so renumbering a member changes any value converted from
 * it. PushType alone sits inside a namespace.
 */
global using NekoAnchorType = SolsavikAnchorType;
global using NekoControlType = SolsavikControlType;
global using NekoEventPageType = SolsavikEventPageType;
global using NekoGameStatus = SolsavikGameStatus;
global using NekoInspectionStatus = SolsavikInspectionStatus;
using System;

[System.Reflection.Obfuscation(Exclude = true)]
public enum SolsavikEventPageType {
    Introduction = 0,
    NoticeEvent = 1,
    DailyReward = 2,
    LevelReward = 3,
    ConnetionDayReward = 4
}

[System.Reflection.Obfuscation(Exclude = true)]
public enum SolsavikGameEventCategory {
    /// <summary>
    /// Categories are grouped by thousands: 1001-1002 admin, 2000-2003 game, and 3002-3004 event
    /// pages, with no 3001.
    /// </summary>
    EVENT_ADMIN_EVENT = 1001,
    EVENT_ADMIN_NOTICE = 1002,
    EVENT_GAME_UPDATE = 2000,
    EVENT_GAME_NOTICE = 2001,
    EVENT_GAME_EVENT = 2002,
    EVENT_GAME_ITEM = 2003,
    EVENT_GAME_EVENT_PAGE_DAILY = 3002,
    EVENT_GAME_EVENT_PAGE_LEVEL = 3003,
    EVENT_GAME_EVENT_PAGE_CONNECTIONDAY = 3004
}

[System.Reflection.Obfuscation(Exclude = true)]
public enum SolsavikGameStatus {
    /// <summary>
    /// Because World is -1, a default or zeroed SolsavikGameStatus reads as Live rather than World.
    /// </summary>
    World = -1,

    Live = 0,

    OpenBeta = 1,

    ClosedBeta = 2,

    Test = 3,

    MobileTest = 4
}

[System.Reflection.Obfuscation(Exclude = true)]
public enum SolsavikPayingLevel { NON_PAYING, MINNOW, DOLPHIN, WHALE, HEAVY_WHALE, KILLER_WHALE }

[System.Reflection.Obfuscation(Exclude = true)]
public enum SolsavikSanctionType {
    NOT_DEFINED = 0,
    BAD_LANGUAGE = 1,
    BREACHING_TRADE = 2,
    FRAUD = 3,
    ADVERTISING = 4,
    GM_IMPERSONATION = 5,
    ILLEGAL_PROGRAM = 6
}

[System.Reflection.Obfuscation(Exclude = true)]
public enum SolsavikStudioType {
    PC = 0,
    MOBILE = 1
}

[System.Reflection.Obfuscation(Exclude = true)]
public enum SolsavikAnchorType {
    /// <summary>
    /// The implicit values run 0 to 8 row by row, so value / 3 gives the row and value % 3 the
    /// column; for example, MiddleRight = 5 gives row 1, column 2.
    /// </summary>
    TopLeft, TopCenter, TopRight,
    MiddleLeft, MiddleCenter, MiddleRight,
    BottomLeft, BottomCenter, BottomRight,
}

[System.Reflection.Obfuscation(Exclude = true)]
public enum SolsavikControlType {
    Panel = 0,
    Text = 1,
    Button = 2,
    Image = 3,
    InputField = 4,
    ScrollPanel = 5,
    Slider = 6,
    MiniMap = 7,
    /// <summary>
    /// The numbers are grouped: basic controls are 0-7 and scroll content is 51. Controller parts
    /// are 100-101, slots fall in the 110s and 120s, and item parts are 200-204.
    /// </summary>
    ScrollPanelContent = 51,
    Controller = 100,
    ControllerBall = 101,
    ChangeSlot = 110,
    ChangeSlotIcon = 111,
    QuickSlot = 120,
    QuickSlotIcon = 121,
    ItemCell = 200,
    ItemBox = 201,
    ItemLabel = 202,
    LevelLabel = 203,
    PeriodLabel = 204
}

[System.Reflection.Obfuscation(Exclude = true)]
public enum SolsavikInspectionStatus {
    /// <summary>
    /// The values run 0 to 6 in the listed order, so the order of the members is part of each
    /// value.
    /// </summary>
    NOT_REQUESTED,
    WRITING,
    REQUESTED,
    INSPECTING,
    REJECTED,
    APPROVED,
    PUBLISHED
}

[System.Reflection.Obfuscation(Exclude = true)]
public enum SolsavikAdminEventCategory {
    Invalid = 0,
    Monthly_Beginning = 1,
    Random = 2,
    Comparison = 3
}

[System.Reflection.Obfuscation(Exclude = true)]
public enum SolsavikPushTargetType {
    ALL,
    NONPAYING
}

[System.Reflection.Obfuscation(Exclude = true)]
public enum SolsavikEncryptType {
    XOR,
    AES_V1
}

[System.Reflection.Obfuscation(Exclude = true)]
public enum SolsavikADPublisherType {
    NOT_AD,
    UNITY_ADS,
    ADMOB
}

namespace Commons.Server.Models {
    public enum PushType {
        NORMAL,
        CLAN_CHAT
    }
}
