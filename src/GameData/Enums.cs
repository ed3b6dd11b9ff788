namespace GameData {
    public enum ItemGrade {
        Grade1 = 1,
        Grade2 = 2,
        Grade3 = 3,
        Grade4 = 4,
        Grade5 = 5,
        Grade6 = 6,
        Grade7 = 7,
    };

    public enum QuestState {
        State0 = 0,
        State1 = 1,
        State2 = 2,
        State3 = 3,
    }

    public enum ShopTab {
        Tab0 = 0,
        Tab1 = 1,
        Tab2 = 2,
        Tab3 = 3,
        Tab4 = 4,
        Tab5 = 5,
        Tab6 = 6,
    }

    // Global (common) event start condition: CommonEvent.startCondition.
    // No readable enum of it survives: the readable RoomPlayer names PlayerJoined and
    // Automatic only, Room.cs names INTERVAL (= 6 in GameInstance). 1 = Automatic is fixed by
    // DatabaseDialog (variable combo enabled only for 1); 4 is retired (the editor resets it to 0).
    // BusyReleased, Dead and LevelUp take the remaining values 2, 3, 5: an inference, not read.
    public enum MailStatus {
        Status0 = 0,
        // Automatic (a variable switch turned on/off)
        VariableChanged = 1,
        // PlayerJoined
        BusyReleased = 2,
        Dead = 3,
        Status4 = 4,
        LevelUp = 5,
        // INTERVAL
        Status6 = 6,
    }

    public enum ArenaRank {
        Rank0 = 0,
        Rank1 = 1,
        Rank2 = 2,
        Rank3 = 3,
        Rank4 = 4,
        Rank5 = 5,
    };

    public enum GuildRole {
        Role0 = 0,
        Role1 = 1,
        Role2 = 2,
        Role3 = 3,
        Role4 = 4,
        Role5 = 5
    };

    public enum ChatChannel {
        Channel0 = 0,
        Channel1 = 1,
        Channel2 = 2
    }

    // AI state passed to a Lua AI closure (readable CustomEnemyAIState: Enter -1,
    // Execute 0, HandleAttacked 1, HandleDead 2).
    public enum PurchaseState {
        Init = -1,
        Update = 0,
        Attacked = 1,
        Dead = 2
    }

    public enum ItemCode {
        Code0 = 0,
        Code1 = 1,
        Code2 = 2,
        Code3 = 3,
        Code4 = 4,
        Code5 = 5,
        Code6 = 6,
        Code7 = 7,
        Code8 = 8,
        Code9 = 9,
        Code11 = 11,
        Code12 = 12,
        Code13 = 13,
        Code14 = 14,
        Code15 = 15,
        Code16 = 16,
        Code17 = 17,
        Code18 = 18,
        Code19 = 19,
        Code20 = 20,
        Code21 = 21,
        Code22 = 22,
        Code23 = 23,
        Code24 = 24,
        Code25 = 25,
        Code26 = 26,
        Code27 = 27,
        Code28 = 28,
        Code29 = 29,
        Code30 = 30,
        Code31 = 31,
        Code32 = 32,
        Code33 = 33,
        Code34 = 34,
        Code35 = 35,
        Code36 = 36,
        Code37 = 37,
        Code38 = 38,
        Code39 = 39,
        Code40 = 40,
        Code41 = 41,
        Code42 = 42,
        Code43 = 43,
        Code44 = 44,
        Code45 = 45,
        Code46 = 46,
        Code47 = 47,
        Code48 = 48,
        Code49 = 49,
        Code50 = 50,
        Code51 = 51,
        Code52 = 52,
        Code53 = 53,
        Code54 = 54,
        Code55 = 55,
        Code56 = 56,
        Code57 = 57,
        Code58 = 58,
        Code59 = 59,
        Code60 = 60,
        Code61 = 61,
        Code62 = 62,
        Code63 = 63,
        Code64 = 64,
        Code65 = 65,
        Code66 = 66,
        Code67 = 67,
        Code68 = 68,
        Code69 = 69,
        Code70 = 70,
        Code71 = 71,
        Code72 = 72,
        Code73 = 73,
        Code74 = 74,
        Code75 = 75,
        Code76 = 76,
        Code77 = 77,
        Code78 = 78,
        Code79 = 79,
        Code80 = 80,
        Code81 = 81,
        Code82 = 82,
        Code83 = 83,
        Code84 = 84,
        Code85 = 85,
        Code86 = 86,
        Code87 = 87,
        Code88 = 88,
        Code89 = 89,
        Code90 = 90,
        Code91 = 91,
        Code92 = 92,
        Code93 = 93,
        Code94 = 94,
        Code95 = 95,
        Code96 = 96,
        Code97 = 97,
        Code98 = 98,
        Code99 = 99,
        Code100 = 100,
        Code101 = 101,
        Code102 = 102,
        Code103 = 103,
        Code104 = 104,
    };

    // = NekoSkillEventCommand (skill command action)
    public enum BattleResult {
        Damage = 0,
        Heal = 1,
        Dash = 2,
        Stun = 3,
        Stealth = 4,
        Speed = 5,
        KnockBack = 6
    };

    // = NekoVariableType (variable scope)
    public enum LoginStatus {
        // UNKNOWN
        None = -1,
        // PLAYER
        Player = 0,
        Variable = 0,
        Local = 0,
        Int = 0,
        Vector2 = 0,
        // WORLD
        World = 1,
        WorldVariable = 1,
        Number = 1,
        // FIELD
        Field = 2,
        FieldVariable = 2,
        Status = 2,
        Text = 2
    };
}
