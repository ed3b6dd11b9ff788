/*
 * Wraps a game Unit for MoonSharp Lua scripts, holding it only by weak reference and forwarding
 * property reads, writes and commands to it. Player-only members cast the unit to PlayerCharacter
 * and mostly act through its session or saveData; for other units they do nothing or return 0,
 * false or null. Monster-only members cast to MonsterUnit the same way. The pet members keep
 * saveData.petData and the player's Pet slot in step and then run OnTick. Client-facing effects
 * are built as protocol packets and handed to the unit's OnProtocolMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using System.Drawing;

using MoonSharp.Interpreter;
using ProtoBuf;

using network;
using Actions;
using Core;
using Game;
using Game.Pets;
using GameData;
using GameMessages;
using Unit = Game.Unit;

namespace Commons.Server.Scripts
{
#pragma warning disable CS1591, CS0109, CA1050
    /// <summary>
    /// MoonSharpUserData lets MoonSharp register this class, so Lua scripts can read its public
    /// properties and call its public methods.
    /// </summary>
    [MoonSharpUserData]
    public class ScriptUnit : ScriptObject
    {
        #region Object

        /// <summary>
        /// Held weakly so a script handle does not keep a removed unit alive; once the unit is
        /// collected, the target becomes null.
        /// </summary>
        internal readonly WeakReference _unit;

        /// <summary>
        /// MoonSharpHidden keeps this accessor out of Lua. It yields null once the unit is
        /// collected or if the target is not a Unit; members that null-check it fall back to 0,
        /// false or null instead.
        /// </summary>
        [MoonSharpHidden]
        internal Unit GetObject() => _unit?.Target as Unit;

        /// <summary>
        /// ユニットのIDを取得します
        /// </summary>
        public long id
        {
            // Returns 0 rather than failing when the unit is gone.
            get
            {
                var obj = GetObject();
                if (obj != null)
                    return obj.Id;
                return 0;
            }
        }

        /// <summary>
        /// False for any unit that is not a player, because player is then null.
        /// </summary>
        public bool isGM
        {
            get { return player?.isGM ?? false; }
        }

        /// <summary>
        /// ユニットのモンスターデータ上のIDを取得します。
        /// MonsterUnitでのみ変更可能です。
        /// </summary>
        public int monsterID
        {
            // Readable on any unit type; only the setter is limited to monsters.
            get
            {
                var obj = GetObject();
                return obj.monsterID;
            }
            // For any unit other than a MonsterUnit, the assignment is silently ignored.
            set
            {
                (GetObject() as MonsterUnit)?.ChangeMonster(value);
            }
        }

        /// <summary>
        /// ユニットのモンスターデータを取得します。
        /// MonsterUnitでのみ利用可能です。
        /// </summary>
        public GameMonster monsterData
        {
            get
            {
                // Null for units that are not monsters.
                return (GetObject() as MonsterUnit)?.data;
            }
        }

        /// <summary>
        /// Read from the unit itself for any unit type, whereas party below goes through the
        /// player's party object.
        /// </summary>
        public long partyID
        {
            get
            {
                var obj = GetObject();
                return obj.partyID;
            }
        }

        public string name
        {
            get
            {
                var obj = GetObject();
                return obj.Name;
            }
            // Renames the unit in place, for any unit type.
            set
            {
                var obj = GetObject();
                obj.Name = value;
            }
        }

        public int type
        {
            get
            {
                var obj = GetObject();
                // The Kind enum is handed to scripts as its integer value.
                return (int)obj.Kind;
            }
        }

        public uint teamTag
        {
            get
            {
                var obj = GetObject();
                return obj.teamTag;
            }
            set
            {
                var obj = GetObject();
                obj.teamTag = value;
            }
        }

        public uint nameColor
        {
            get
            {
                var obj = GetObject();
                return obj.nameColor;
            }
        }

        public float x
        {
            get
            {
                var obj = GetObject();
                return obj.Position.X;
            }
            // Writes the coordinate in place; SpawnAt instead goes through SetPosition with a new
            // point.
            set
            {
                var obj = GetObject();
                obj.Position.X = value;
            }
        }

        public float y
        {
            get
            {
                var obj = GetObject();
                return obj.Position.Y;
            }
            set
            {
                var obj = GetObject();
                obj.Position.Y = value;
            }
        }

        public float dirX
        {
            get
            {
                var obj = GetObject();
                return obj.Direction.X;
            }
            // Each component of Direction is set on its own, so a script turning the unit assigns
            // dirX and dirY separately.
            set
            {
                var obj = GetObject();
                obj.Direction.X = value;
            }
        }

        public float dirY
        {
            get
            {
                var obj = GetObject();
                return obj.Direction.Y;
            }
            set
            {
                var obj = GetObject();
                obj.Direction.Y = value;
            }
        }

        public long gameMoney
        {
            get
            {
                var obj = GetObject();
                // Non-player units read 0.
                if (obj is PlayerCharacter)
                    return (obj as PlayerCharacter).session.saveData.gameMoney;
                return 0;
            }
            // Non-players ignore the write. For players it replaces saveData.gameMoney outright,
            // while AddGameMoney and UseGameMoney go through the session instead.
            set
            {
                var obj = GetObject();
                if (obj is PlayerCharacter)
                    (obj as PlayerCharacter).session.saveData.gameMoney = value;
            }
        }

        /// <summary>
        /// プレイヤーユニットなら、ScriptRoomPLayerインスタンスを返します
        /// </summary>
        public ScriptRoomPlayer player
        {
            get
            {
                var obj = GetObject();
                // Returns session.ScriptPlayer for players and null for every other unit.
                if (obj is PlayerCharacter)
                    return (obj as PlayerCharacter).session.ScriptPlayer;
                return null;
            }
        }
        #endregion
        #region Object>Buff

        /// <summary>
        /// 付与している特殊効果一覧を取得します
        /// </summary>
        public ScriptUnitBuff[] buffs
        {
            get
            {
                var obj = GetObject();
                // Null, not an empty array, when the unit is gone. Otherwise it holds each buff's
                // ScriptBuff in the order Buffs enumerates them.
                if (obj == null) return null;
                return obj.Buffs.Select(x => x.ScriptBuff).ToArray();
            }
        }
        #endregion

        #region New, IDispose
        public ScriptUnit(ScriptServer parent, Unit unit)
            : base(parent)
        {
            // Only a weak reference is taken, so the Unit must be kept alive elsewhere for this
            // wrapper to keep working.
            _unit = new WeakReference(unit);
        }
        #endregion

        #region Spawn, Field
        /// <summary>
        /// ユニットを指定した座標に配置します
        /// </summary>
        public void SpawnAt(float x, float y) => GetObject().SetPosition(new PointF(x, y));

        /// <summary>
        /// 指定したマップIDのマップ上に出現させます
        /// </summary>
        public void SpawnAtFieldID(int mapID, float x, float y)
            => (GetObject() as PlayerCharacter)?.session.RoomContext.RelocatePlayer((GetObject() as PlayerCharacter), mapID, new PointF(x, y), 0);
        /// <summary>
        /// 指定したマップ上に出現させます。
        /// </summary>
        public void SpawnAtField(MapInstance f, float x, float y) => f.AddUnit(GetObject(), new PointF(x, y));

        /// <summary>
        /// ユニットが現在存在しているFieldを取得します
        /// </summary>
        public ScriptField field { get { return GetObject()?.field?.scriptField; } }
        /// <summary>
        /// ユニットが初期スポーンしたFieldを取得します。
        /// MonsterUnitでのみ利用可能です。
        /// </summary>
        public ScriptField initField
        {
            get
            {
                // Null for non-monster units, and for monsters whose initField or its scriptField
                // is null. The field property above uses the same null-safe chain for the current
                // map.
                return (GetObject() as MonsterUnit)?.initField?.scriptField;
            }
        }

        /// <summary>
        /// ユニットを座標上にリスポーンさせます。
        /// </summary>
        public void RespawnAt(float x, float y) => GetObject().Respawn(GetObject().field, new PointF(x, y));

        /// <summary>
        /// ユニットの変更点を強制的にクライアント・Field内のプレイヤーへ送信します
        /// </summary>
        public void SendUpdated(bool fixPosition = false) => GetObject().SendUnitUpdate(uint.MaxValue, fixPosition);
        #endregion

        #region Object>Pet

        /// <summary>
        /// ペットユニットをセット。
        /// </summary>
        public void SetPetUnit(ScriptUnit pet)
        {
            // Returns early when this unit already owns the pet, so repeating the call changes
            // nothing. This check runs before the type check below.
            if (pet.GetObject().owner == GetObject()) return;
            // Only a Pet object can be assigned; any other unit passed in is left untouched.
            if (!(pet.GetObject() is Pet)) return;
            // Ownership is set on the pet first, and then the player's Pet slot points at it. The
            // slot assignment casts this unit to PlayerCharacter, so the owner has to be a player.
            pet.GetObject().owner = GetObject();
            (GetObject() as PlayerCharacter).Pet = pet.GetObject() as Pet;
        }

        #endregion

        #region Object>Variable

        /// <summary>
        /// ユニット個別の変数へ指定した値を保存。
        /// スクリプト間で一時変数を共有したいときなど。
        /// 異なるスクリプトファイル間での共有が可能です。
        /// しかし、管理コストが重いため、総量は1ユニットあたりint32で1024変数程度が管理の面で推奨されます。
        /// なお、1つの変数においては8バイトの領域が消費されることにも注意してください。
        /// </summary>
        /// <param name="id">保存変数ID</param>
        /// <param name="value">値</param>
        public void SerVar(int id, long value) => GetObject().SetCustomValue(id, value);

        /// <summary>
        /// ユニット個別の変数へ指定した値を保存。
        /// スクリプト間で一時変数を共有したいときなど。
        /// 異なるスクリプトファイル間での共有が可能です。
        /// しかし、管理コストが重いため、総量は1ユニットあたりint32で1024変数程度が管理の面で推奨されます。
        /// なお、1つの変数においては8バイトの領域が消費されることにも注意してください。
        /// </summary>
        /// <param name="id">保存変数ID</param>
        /// <param name="value">値</param>
        public void SetVar(int id, long value) => GetObject().SetCustomValue(id, value);

        /// <summary>
        /// ユニット個別の変数から値を取得。
        /// スクリプト間で一時変数を共有したいときなど。
        /// 異なるスクリプトファイル間での共有が可能です。
        /// しかし、管理コストが重いため、総量は1ユニットあたりint32で1024変数程度が管理の面で推奨されます。
        /// </summary>
        /// <param name="id">保存変数ID</param>
        public long GetVar(int id) => GetObject().GetCustomValue(id);

        /// <summary>
        /// ユニット個別の変数へ文字列を保存。
        /// </summary>
        /// <param name="id">保存変数ID</param>
        /// <param name="value">文字列</param>
        /// <returns>文字列が64バイトを超えた場合false</returns>
        public bool SetStringVar(int id, string value) => GetObject().TrySetCustomText(id, value);

        /// <summary>
        /// ユニット個別の文字列変数へ指定した文字列を取得。
        /// </summary>
        /// <param name="id">保存変数ID</param>
        /// <returns>文字列</returns>
        public string GetStringVar(int id) => GetObject().GetCustomText(id);

        #endregion

        #region Object>PlayerUnit





        /// <summary>
        /// ショートカットスロットの中身を編集します。
        /// </summary>
        /// <param name="type">[0]Empty [1]Item [2]Skill</param>
        /// <param name="slotID">ショートカットのID。左詰め、0-99</param>
        /// <param name="dataID">types=1の場合、アイテムのID、types=2の場合、スキルのID</param>
        public void SetQuickSlot(int type, int slotID, int dataID = -1)
        {
            // Only players have quick slots; any other unit logs to the console and returns
            // without sending anything.
            var player = GetObject() as PlayerCharacter;

            if (player == null)
            {
                Console.WriteLine("This unit is not a PlayerUnit");
                return;
            }

            // slotID is used as an index into saveData.quickSlots, with null passed as the
            // fallback; a null slot is logged and nothing changes.
            var slot = Helpers.GetAtOrDefault(player.session.saveData.quickSlots, slotID, (QuickSlot)null);

            if (slot == null)
            {
                Console.WriteLine("Have no Slot");
                return;
            }

            // Type 0 clears the slot by setting both ids to -1, the value every branch uses for an
            // unused field. Example: type 1 with dataID 12 first checks FindItem(12, true), then
            // stores itemID 12 and skillDataID -1.
            if (type == 0)
            {
                slot.itemID = -1;
                slot.skillDataID = -1;
            }
            else if (type == 1)
            {
                // The item must be found in the player's inventory before it can be linked; when
                // it is missing, the slot keeps its old contents and no update is sent.
                if (player.session.FindItem(dataID, true) == null)
                {
                    Console.WriteLine("Have no Item " + dataID.ToString());
                    return;
                }

                slot.itemID = dataID;
                slot.skillDataID = -1;
            }
            else if (type == 2)
            {
                // Likewise, the skill must already be learned, as checked by FindSkill, or the
                // slot is left as it was.
                if (player.session.FindSkill(dataID) == null)
                {
                    Console.WriteLine("Have no Skill " + dataID.ToString());
                    return;
                }

                slot.itemID = -1;
                slot.skillDataID = dataID;
            }

            // Reached after a successful change for types 0, 1 and 2. It is also reached for any
            // other type value, which leaves the slot unchanged but still sends the player info
            // update.
            player.session.SendPlayerInfo(8);
        }
        #endregion

        #region Stat
        /// <summary>
        /// Each stat has a short and a long name that read the same GetStat index: atk and attack
        /// use 0, def and defense 1, magicAtk and magicAttack 2, magicDef and magicDefense 3, agi
        /// and agility 4, luk and lucky 5. The int cast truncates toward zero, so 12.9 reads as 12.
        /// </summary>
        public int atk { get { return (int)GetObject().GetStat(0); } }
        public int attack { get { return (int)GetObject().GetStat(0); } }
        public int def { get { return (int)GetObject().GetStat(1); } }
        public int defense { get { return (int)GetObject().GetStat(1); } }
        public int magicAtk { get { return (int)GetObject().GetStat(2); } }
        public int magicAttack { get { return (int)GetObject().GetStat(2); } }
        public int magicDef { get { return (int)GetObject().GetStat(3); } }
        public int magicDefense { get { return (int)GetObject().GetStat(3); } }
        public int agi { get { return (int)GetObject().GetStat(4); } }
        public int agility { get { return (int)GetObject().GetStat(4); } }
        public int luk { get { return (int)GetObject().GetStat(5); } }
        public int lucky { get { return (int)GetObject().GetStat(5); } }

        /// <summary>
        /// Raw float access by index, without the truncation the named properties apply; it uses
        /// the same indices as the named properties above.
        /// </summary>
        public float GetStat(int type) { return GetObject().GetStat(type); }
        /// <summary>
        /// Writes through the unit's own SetStat, for any unit type.
        /// </summary>
        public void SetStat(int type, float value) { GetObject().SetStat(type, value); }

        public long maxHP
        {
            get { return GetObject().maxHP; }
            set { GetObject().maxHP = value; }
        }
        public long maxMP
        {
            get { return GetObject().maxMP; }
            set { GetObject().maxMP = value; }
        }
        /// <summary>
        /// Health and Mana are assigned directly here, whereas AddHP and AddMP further down go
        /// through AddHealth and AddMana.
        /// </summary>
        public long hp
        {
            get { return GetObject().Health; }
            set { GetObject().Health = value; }
        }
        public long mp
        {
            get { return GetObject().Mana; }
            set { GetObject().Mana = value; }
        }
        /// <summary>
        /// Non-players read 0 and ignore writes. The setter replaces saveData.fatigue outright,
        /// while AddFatigue and UseFatigue go through the session's ChangeFatigue and
        /// TryConsumeFatigue.
        /// </summary>
        public long fatigue
        {
            get
            {
                var player = GetObject() as PlayerCharacter;
                if (player != null)
                    return player.session.saveData.fatigue;
                return 0;
            }
            set
            {
                var player = GetObject() as PlayerCharacter;
                if (player != null)
                    player.session.saveData.fatigue = value;
            }
        }
        /// <summary>
        /// Virtual, like characterID, job, characterData and the experience members, so a derived
        /// script class can override it.
        /// </summary>
        public virtual int level { get { return GetObject().GetLevel(); } }
        public int moveSpeed
        {
            get
            {
                return GetObject().MoveSpeed;
            }
            set
            {
                GetObject().MoveSpeed = value;
            }
        }
        public virtual int characterID
        {
            get
            {
                // Unlike the setter, the getter casts without a null check, so it is only usable
                // on a player unit.
                return (GetObject() as PlayerCharacter).session.saveData.characterID;
            }
            // Non-players ignore the assignment; players go through session.SetCharacter rather
            // than writing saveData.characterID.
            set
            {
                (GetObject() as PlayerCharacter)?.session.SetCharacter(value);
            }
        }
        public virtual int job
        {
            get
            {
                // Any unit reports its class id, but only players can change it.
                return GetObject().GetClassId();
            }
            // Equivalent to calling SetJob(value) with keepSkills false.
            set
            {
                (GetObject() as PlayerCharacter)?.session.ChangeJob(value, false, false);
            }
        }

        /// <summary>
        /// keepSkills becomes ChangeJob's second argument; the third argument is false here, as in
        /// the job setter.
        /// </summary>
        public virtual void SetJob(int jobID, bool keepSkills = false)
        {
            (GetObject() as PlayerCharacter)?.session.ChangeJob(jobID, keepSkills, false);
        }

        public float mass
        {
            get { return GetObject().Mass; }
            set { GetObject().Mass = value; }
        }
        #endregion

        #region 


        /// <summary>
        /// プレイヤーの所属しているパーティの情報を取得します
        /// </summary>
        public ScriptParty party
        {
            get
            {
                // Null when the unit is not a player or the player belongs to no party.
                return (GetObject() as PlayerCharacter)?.party?.ScriptHandle;
            }
        }

        /// <summary>
        /// キャラクターユニットが持つキャラクターデータを取得します。
        /// PlayerCharacterで利用可能です。
        /// </summary>
        public virtual GameCharacter characterData
        {
            get
            {
                // Null for non-player units.
                return (GetObject() as PlayerCharacter)?.CharacterData;
            }
        }

        /// <summary>
        /// レベル取得済経験値を取得します
        /// </summary>
        public virtual long cumulativeEXP
        {
            get
            {
                var player = GetObject() as PlayerCharacter;
                // Total experience as stored in saveData; exp below subtracts the current level's
                // value from this same number. Valid only on a player unit.
                return player.session.saveData.Exp;
            }
        }

        /// <summary>
        /// 現レベルで取得した経験値を取得します
        /// </summary>
        public virtual long exp
        {
            get
            {
                var player = GetObject() as PlayerCharacter;
                // Experience gained within the current level, computed as saveData.Exp minus
                // GetCurrentLevelExp. Example: 1500 total with a current-level value of 1200 gives
                // 300.
                return player.session.saveData.Exp - player.session.GetCurrentLevelExp();
            }
        }

        /// <summary>
        /// Unitに固定ダメージを与える効果を発動します。
        /// 攻撃者はいません。
        /// </summary>
        /// <param name="damage">与えるダメージ</param>
        /// <param name="skillDataID">ダメージ発生原因となったスキルデータID</param>
        /// <param name="critical">ダメージが確定的クリティカルするならTrue</param>
        public void AddDamage(int damage, int skillDataID = -1, bool critical = false) =>
            GetObject().TakeDamage(null, damage, skillDataID, critical, true, -1);

        /// <summary>
        /// Unitに固定ダメージを与える効果を発動します。
        /// </summary>
        /// <param name="attacker">攻撃者（ダメージを与えた存在）</param>
        /// <param name="damage">与えるダメージ</param>
        /// <param name="skillDataID">ダメージ発生原因となったスキルデータID</param>
        /// <param name="critical">ダメージが確定的クリティカルするならTrue</param>
        public void AddDamageBy(ScriptUnit attacker, int damage, int skillDataID = -1, bool critical = false) =>
            GetObject().TakeDamage(attacker?.GetObject(), damage, skillDataID, critical, true, -1);

        /// <summary>
        /// 新しいスキルをスキル所持データへ追加します
        /// </summary>
        /// <param name="dataID">追加するスキルデータのID</param>
        public void AddSkill(int dataID, int level = 1, bool notify = true)
            => (GetObject() as PlayerCharacter)?.session.LearnSkill(dataID, level, true, notify);

        /// <summary>
        /// Player所持アイテムへ新規アイテム・加算を行います
        /// </summary>
        /// <param name="dataID">アイテムのデータID</param>
        /// <param name="count">個数</param>
        public void AddItem(int dataID, int count = 1, bool notify = true) =>
            (GetObject() as PlayerCharacter)?.session.AddItemsByData(dataID, count, true, notify);

        /// <summary>
        /// Player所持アイテムへ新規アイテム・加算を行います。
        /// </summary>
        /// <param name="item">アイテムのデータIDなどを指定したTItemインスタンス</param>
        /// <returns></returns>
        public bool AddItemByTItem(TItem item, bool notify = true)
        {
            // A fresh id from GameManager.NextItemId replaces whatever id the script put on the
            // item, so two calls with the same TItem give it two different ids. The id is assigned
            // even when the unit is not a player.
            item.id = GameManager.NextItemId();
            // False for non-player units; otherwise it is AddItem's own result.
            return (GetObject() as PlayerCharacter)?.session.AddItem(item, true, notify) ?? false;
        }

        /// <summary>
        /// 現在のフィールド上にアイテムをドロップ
        /// </summary>
        public void DropItem(long id, int count = 1) => (GetObject() as PlayerCharacter)?.DropItem(id, count);

        /// <summary>
        /// 現在のフィールド上にアイテムをドロップ
        /// </summary>
        public void DropItemByDataID(int dataID, int count = 1) => (GetObject() as PlayerCharacter)?.DropItemById(dataID, count);

        /// <summary>
        /// Playerの所持ゲーム通貨へ追加
        /// </summary>
        /// <param name="amount">個数</param>
        public void AddGameMoney(long amount)
            => (GetObject() as PlayerCharacter)?.session.AddGameMoney(amount, true);

        /// <summary>
        /// Playerの経験値へ積算
        /// </summary>
        /// <param name="amount">経験値の量</param>
        public virtual void AddEXP(long amount)
            => (GetObject() as PlayerCharacter)?.session.AddExp(amount, true);

        /// <summary>
        /// Playerの所持スキルから指定IDのスキルを削除し、クライアントから見えないようにします
        /// </summary>
        /// <param name="dataID">削除する所持スキルのID</param>
        public void RemoveSkill(int dataID)
            => (GetObject() as PlayerCharacter)?.session.ForgetSkill(dataID, true);

        /// <summary>
        /// Playerの所持スキルを全削除します
        /// </summary>
        public void RemoveAllSkills()
            => (GetObject() as PlayerCharacter)?.session.ResetSkills(true);

        /// <summary>
        /// 指定したスキルデータを習得しているか
        /// </summary>
        public bool HasSkill(int dataID) => (GetObject() as PlayerCharacter)?.session.FindSkill(dataID) != null;

        /// <summary>
        /// スキルデータを取得します
        /// </summary>
        public SkillData GetSkill(int dataID) => (GetObject() as PlayerCharacter)?.session.FindSkill(dataID);

        /// <summary>
        /// スキルのレベルを直接変更します
        /// </summary>
        public bool SetSkillLevel(int dataID, int level)
        {
            // Checked first so that a non-player returns false before any lookup happens.
            if (!(GetObject() is PlayerCharacter)) return false;
            // GetSkill, like HasSkill, looks the skill up by data id through FindSkill and yields
            // null for non-players.
            var skill = GetSkill(dataID);
            if (skill != null)
            {
                // The level is written straight onto the found SkillData, and the player info
                // update is sent right after.
                skill.level = level; (GetObject() as PlayerCharacter).session.SendPlayerInfo(8);
                return true;
            }
            return false;
        }

        /// <summary>
        /// スキルのレベルを取得します
        /// </summary>
        public int GetSkillLevel(int dataID)
        {
            // -1 marks a skill that is not learned, or a unit that is not a player.
            var skill = GetSkill(dataID);
            if (skill == null)
                return -1;
            return skill.level;
        }

        /// <summary>
        /// 同一Item_Dataの個数をストック数にかかわらず合算して取得します
        /// </summary>
        public int CountItem(int dataID)
        {
            // Gives 0 for non-players and -1 if counting throws, so a caller can tell a failure
            // from an empty count.
            try
            {
                return (GetObject() as PlayerCharacter)?.session.CountItems(dataID) ?? 0;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// しまってるアイテムであっても関係なく、
        /// 同データ番のアイテムをすべて消費します
        /// </summary>
        public bool RemoveItem(int dataID, int count = 1, bool notify = true, bool atomic = false, bool equippedItemExclude = false)
        {
            var player = GetObject() as PlayerCharacter;
            // False for non-players. This call passes atomic third and notify fourth to
            // RemoveItemsByData, whereas RemoveItemByID below passes notify third and atomic
            // fourth to RemoveItemById.
            if (player == null)
                return false;
            return player.session.RemoveItemsByData(dataID, count, atomic, notify, equippedItemExclude);
        }

        /// <summary>
        /// しまってるアイテムであっても関係なく、
        /// 指定番号のアイテムをすべて消費します
        /// </summary>
        public bool RemoveItemByID(long id, int count = 1, bool notify = true, bool atomic = false, bool equippedItemExclude = false)
        {
            var player = GetObject() as PlayerCharacter;
            if (player == null)
                return false;
            return player.session.RemoveItemById(id, count, notify, atomic, equippedItemExclude);
        }

        /// <summary>
        /// 指定ゲーム通貨個をプレイヤーから減算します。
        /// ゲーム通貨が足りないとき、または失敗時にfalseを返す
        /// </summary>
        /// <param name="amount">使う金額</param>
        public bool UseGameMoney(long amount)
            => (GetObject() as PlayerCharacter)?.session.TrySpendGameMoney(amount, false, true) ?? false;

        /// <summary>
        /// 疲労度を加算します
        /// </summary>
        /// <param name="amount"></param>
        public void AddFatigue(long amount)
            => (GetObject() as PlayerCharacter)?.session.ChangeFatigue(amount);

        /// <summary>
        /// 疲労度を消費します。
        /// </summary>
        /// <param name="amount"></param>
        public bool UseFatigue(long amount)
            => (GetObject() as PlayerCharacter)?.session.TryConsumeFatigue(amount) ?? false;

        /// <summary>
        /// Starts common event id on the player's session, with false and null as the other two
        /// arguments. It does nothing for non-players or when session is null.
        /// </summary>
        public void StartGlobalEvent(int id)
            => (GetObject() as PlayerCharacter)?.session?.StartCommonEvent(id, false, null);

        /// <summary>
        /// ユニットにアニメーションを表示させます。
        /// </summary>
        /// <param name="animationID">Animation.csvで定義するアニメーションのID</param>
        public void ShowAnimation(int animationID) => GetObject().SendTargetedCommand(animationID);

        /// <summary>
        /// ユニットからアニメーションを削除します。
        /// </summary>
        /// <param name="animationID">Animation.csvで定義するアニメーションのID</param>
        public void StopAnimation(int animationID) => GetObject().SendEffectCommand(animationID);

        /// <summary>
        /// プレイヤーユニットが表示している特殊効果のアニメーションを削除します。
        /// 特殊効果のアニメーションは再接続時に再度復活します。
        /// </summary>
        public void ClearBuffAnimations() => GetObject().SendResetCommand();

        /// <summary>
        /// プレイヤーのゲームクライアントへ効果音(SE)の再生を指示します。
        /// </summary>
        /// <param name="seName">Download.iniにあるSEのセクション名</param>
        /// <param name="volume">音量</param>
        public void PlaySE(string seName, float volume = 1f)
        {
            // Builds a single map-event command of type 45 carrying seName and volume as named
            // arguments. It wraps the command in a GotEventCommand and hands it to the unit as an
            // SMSG_GAME_MESSAGE.
            var command = new GameMapEventCommand() { type = 45 };
            Helpers.SetArg(command, "seName", seName);
            Helpers.SetArg(command, "volume", volume);
            var packet = new GotEventCommand();
            packet.commands.Add(command);
            // Delivery goes through the unit's OnProtocolMessage; PlayME, SendCenterLabel and
            // FireEvent send their packets the same way.
            GetObject().OnProtocolMessage(Packet.PacketType.SMSG_GAME_MESSAGE, packet);
        }

        /// <summary>
        /// プレイヤーのゲームクライアントへ効果音(ME)の再生を指示します。
        /// </summary>
        /// <param name="meID">Download.iniにあるMEのID</param>
        /// <param name="volume">音量</param>
        public void PlayME(string meID, float volume = 1f)
        {
            // Same packet shape as PlaySE, but with command type 44 and an meID argument in place
            // of seName.
            var command = new GameMapEventCommand() { type = 44 };
            Helpers.SetArg(command, "meID", meID);
            Helpers.SetArg(command, "volume", volume);
            var packet = new GotEventCommand();
            packet.commands.Add(command);
            GetObject().OnProtocolMessage(Packet.PacketType.SMSG_GAME_MESSAGE, packet);
        }

        /// <summary>
        /// Unitの持つHPを増減します。
        /// 攻撃者はいません。
        /// </summary>
        /// <param name="amount">増減する量</param>
        public void AddHP(long amount) => GetObject().AddHealth(amount, true);

        /// <summary>
        /// Unitの持つMPを増減します。
        /// 攻撃者はいません。
        /// </summary>
        /// <param name="amount">増減する量</param>
        public void AddMP(long amount) => GetObject().AddMana(amount, true);

        /// <summary>
        /// ユニットへデータ内にある特定の効果を挿入。付与します
        /// </summary>
        /// <param name="buffID">data/entities.json内のbuff-entities内にあるID</param>
        /// <param name="attacker">付与責任者</param>
        public void AddBuff(int buffID, ScriptUnit attacker = null) => GetObject().AddBuff(buffID, true, true, attacker?.GetObject());

        /// <summary>
        /// ユニットへ付与されている指定した特殊効果dataIDの特殊効果を消す
        /// </summary>
        /// <param name="buffID">data/entities.json内のbuff-entities内にあるID(同種特殊効果を複数付与させている場合は同時に消える）</param>
        public void RemoveBuff(int buffID) => GetObject().RemoveBuff(buffID, true);

        /// <summary>
        /// ユニットへ付与されている特殊効果を全消しします。
        /// </summary>
        public void ClearAllBuffs(bool clearBuffAnimations = true)
        {
            // Unlike most members here, this returns quietly when the unit is gone.
            var obj = GetObject();
            if (obj != null)
            {
                // Buffs are removed first; the reset command sent afterward is the same one
                // ClearBuffAnimations sends.
                obj.RemoveAllBuffs(true);

                if (clearBuffAnimations)
                {
                    obj.SendResetCommand();
                }
            }
        }

        /// <summary>
        /// ユニットへ付与されている指定した特殊効果dataIDの特殊効果を持っているか
        /// </summary>
        /// <param name="buffID">data/entities.json内のbuff-entities内にあるID</param>
        public bool HasBuff(int buffID) => GetObject().HasBuff(buffID);

        /// <summary>
        /// ユニットの頭上へ吹き出しを表示。
        /// </summary>
        /// <param name="text">表示テキスト</param>
        /// <param name="color">テキストのカラー情報</param>
        public void Say(string text, uint color = 0xFFFFFFFF) => GetObject().SendChatText(text, color);

        /// <summary>
        /// プレイヤーへシステムメッセージを送信します。
        /// </summary>
        /// <param name="text">表示テキスト</param>
        /// <param name="color">テキストのカラー情報</param>
        public void SendSay(string text, uint color = 0xFFFFFFFF) => (GetObject() as PlayerCharacter)?.session.SendSystemMessage(text, color);

        /// <summary>
        /// Sends the text as an SMSG_CENTER_LABEL message through the unit; no PlayerCharacter cast
        /// is made here.
        /// </summary>
        public void SendCenterLabel(string text) => GetObject().OnProtocolMessage(Packet.PacketType.SMSG_CENTER_LABEL, new network.SendCenterLabel() { text = text });

        /// <summary>
        /// ユニットをFieldから削除する
        /// </summary>
        public void LeaveField() => GetObject().RemoveFromField();

        /// <summary>
        /// ユニットのスクリプトへイベントを送信
        /// </summary>
        /// <param name="topic">イベント名</param>
        /// <param name="arguments">渡す引数</param>
        public void FireEvent(string topic, params object[] arguments)
        {
            // Arguments travel as bytes: the whole params array is serialized with BinaryFormatter
            // and sent with the topic in a FireGameEvent.
            try
            {
                var form = new BinaryFormatter();
                using (var mem = new MemoryStream())
                {
                    // BinaryFormatter throws for argument types not marked serializable, which
                    // sends control to the catch below.
                    form.Serialize(mem, arguments);
                    var bytes = mem.ToArray();
                    GetObject().OnProtocolMessage(Packet.PacketType.SMSG_UNIT_FIRE_EVENT, new FireGameEvent() { topic = topic, args = bytes });
                }
            }
            catch (Exception ex)
            {
                // Failures are not rethrown. The exception text is broadcast as chat to the unit's
                // room, and nothing is broadcast when the unit has no field.
                GetObject().field?.room.BroadcastChat(0xFFFF0000u, ex.ToString());
            }
        }

        /// <summary>
        /// 指定時間の間、ユニットを気絶状態にします。動けなくなります
        /// </summary>
        /// <param name="time">完全停止させる秒</param>
        public void MakeSturn(float time)
        {
            // Forwards straight to SetStun, with no check on time.
            GetObject().SetStun(time);
        }

        /// <summary>
        /// ノックバック(直線的な移動)の動作を開始させます。
        /// </summary>
        /// <param name="distance">Unitの進行方向へ進む距離</param>
        /// <param name="time">秒</param>
        public void MakeKnockback(float distance, float time) => GetObject().ApplyKnockback(distance, time, null, null);

        /// <summary>
        /// ユニットを指定したユニットから遠ざかるようにノックバックさせます。
        /// </summary>
        /// <param name="from">基準とするユニット。Unitの位置から見てどちらの方向へ跳ね返すのかの基準となります</param>
        /// <param name="distance">移動する距離</param>
        /// <param name="time">移動にかける秒数</param>
        public void KnockbackFromUnit(ScriptUnit from, float distance, float time = 0.5f)
            => GetObject().ApplyKnockbackFrom(from.GetObject(), distance, time);

        /// <summary>
        /// ユニットを指定したユニットへ近づくように引き寄せます。
        /// </summary>
        /// <param name="from">基準とするユニット。対象ユニットの位置から見てどちらの方向へ引き寄せるのかの基準となります</param>
        /// <param name="distance">移動距離を指定。近づく限界が決まります。</param>
        /// <param name="time">移動にかける秒数</param>
        public void PullFromUnit(ScriptUnit from, float distance = .0f, float time = .5f)
            => GetObject().ApplyRecoilFrom(from.GetObject(), distance, time);

        /// <summary>
        /// プレイヤーユニットが装着しているかどうか
        /// </summary>
        public bool IsEquippedItem(long itemID)
            => (GetObject() as PlayerCharacter)?.session.HasEquipItemId(itemID) ?? false;

        /// <summary>
        /// プレイヤーユニットが装着しているかどうか
        /// </summary>
        public bool IsEquippedItemByDataID(int itemDataID)
            => (GetObject() as PlayerCharacter)?.session.HasEquipDataId(itemDataID) ?? false;

        /// <summary>
        /// 指定したアイテムを装備します。
        /// </summary>
        /// <param name="itemID">アイテムのID</param>
        public void EquipItem(long itemID, bool forced = false)
            => (GetObject() as PlayerCharacter)?.session.EquipItem(itemID, forced);

        /// <summary>
        /// プレイヤーユニットの装備を外す
        /// </summary>
        public void UnequipItem(long itemID)
            => (GetObject() as PlayerCharacter)?.session.UnequipItem(itemID);

        /// <summary>
        /// プレイヤーが装着している指定した装着スロット番号に装着されている装備
        /// </summary>
        public TItem GetEquipItem(int equipSlot)
            => (GetObject() as PlayerCharacter)?.session.GetEquippedItem(equipSlot);

        /// <summary>
        /// プレイヤーユニットがコレクションを完了しているか
        /// </summary>
        public bool IsCollectionCompleted(int collectionDataID)
            => (GetObject() as PlayerCharacter)?.session.saveData.collections.Any(x => (x.Id == collectionDataID)) ?? false;

        /// <summary>
        /// プレイヤーユニットが持つコレクションを剥奪する
        /// </summary>
        public bool RemoveCollection(int collectionDataID)
            => (GetObject() as PlayerCharacter)?.session.saveData.collections.RemoveAll(x => (x.Id == collectionDataID)) > 0;
        #endregion

        #region Pet


        /// <summary>
        /// ペットをスポーンさせます。
        /// </summary>
        /// <param name="petID">紐付けidを指定する。n番目のペットを出したい場合は、このPlayerUnit上にあるペット全データから数えて、n番目の配列データを出すよう紐付けしないといけない。(n-1目の紐付け)</param>
        /// <param name="posX">出現させる座標X</param>
        /// <param name="posY">出現させる座標Y</param>
        /// <param name="characterID">紐付けキャラID。0はステータス0ステから成長させるペットのため、ベースとなる情報は任意で指定する必要あり。</param>
        /// <param name="jobID">紐付け職業ID。0はステータス0ステから成長させるペットのため、ベースとなる情報は任意で指定する必要あり。</param>
        public void SpawnPet(int petID, float posX, float posY, int characterID = 0, int jobID = 0)
        {
            // Only players can own pets; every other unit returns immediately.
            var player = GetObject() as PlayerCharacter;
            if (player == null)
                return;

            var id = petID;
            // characterID and jobID serve as indexes into the loaded character and job lists, with
            // null as the fallback. With the defaults of 0, the entries at index 0 are used.
            var character = Helpers.GetAtOrDefault(GetObject().Context.data.characters, characterID, (GameCharacter)null);
            var job = Helpers.GetAtOrDefault(GetObject().Context.data.jobs, jobID, (GameJob)null);
            var pos = new PointF(posX, posY);

            // Nothing spawns when the player is on no field or petID is negative.
            if (GetObject().field == null || id < 0) return;

            // If either lookup gave null, the method ends without spawning or recording anything.
            if (character != null && job != null)
            {
                Pet petss = null;
                // An existing saved pet with this id is reused; otherwise a new record is created.
                var petData = player.session.saveData.petData.FirstOrDefault(x => x.Id == id);
                if (petData != null)
                {
                    // Both branches refuse when the player already has a pet out, and they check
                    // this before anything is created or saved.
                    if (player.Pet != null) return;
                    petss = new Pet(GetObject().Context, pos, petData, player);
                }
                else
                {
                    if (player.Pet != null) return;

                    // A new pet starts at level 1 with 0 experience and is named after the chosen
                    // character.
                    PetData newPet = new PetData()
                    {
                        Id = id,
                        level = 1,
                        Exp = 0,
                        jobID = jobID,
                        characterID = characterID,
                        Name = Helpers.GetAtOrDefault(GetObject().Context.data.characters, characterID, (GameCharacter)null)?.name,
                    };

                    // The record joins saveData.petData, so later calls with the same petID take
                    // the reuse branch above.
                    player.session.saveData.petData.Add(newPet);

                    petss = new Pet(GetObject().Context, pos, newPet, (GetObject() as PlayerCharacter));
                }

                // The pet is placed on the player's current field at the requested position, and
                // then the player's OnTick runs.
                GetObject().field.AddUnit(petss, pos);
                GetObject().OnTick();
            }
        }

        /// <summary>
        /// 出したペットをしまいます。戻します。
        /// </summary>
        public void CancelPetSummon()
        {
            var player = GetObject() as PlayerCharacter;
            if (player == null || player.Pet == null)
                return;

            // Only the summoned unit is removed; its PetData stays in saveData so it can be
            // spawned again.
            player.Pet.RemoveFromField();
            player.Pet = null;
            player.OnTick();
        }

        /// <summary>
        /// ペットをデータから削除します。
        /// ※出しているペットがほかにいるなら、それも消します。
        /// </summary>
        public void UnregisterPet(int petID)
        {
            var player = GetObject() as PlayerCharacter;
            if (petID < 0 || player == null)
                return;

            var id = petID;

            // Nothing happens unless a saved pet has this id.
            var pet = player.session.saveData.petData.FirstOrDefault(x => x.Id == id);

            if (pet == null)
                return;

            // Whatever pet is currently out is dismissed, even if it is not the one being
            // unregistered.
            if (player.Pet != null)
            {
                player.Pet.RemoveFromField();
                player.Pet = null;
            }

            // Removes only the record found above; any later record with the same id stays in
            // petData.
            player.session.saveData.petData.Remove(pet);

            player.OnTick();
        }

        /// <summary>
        /// キャラクターが所持しているペットのIDリストを取得
        /// </summary>
        public int[] GetRegistedPetID()
        {
            var player = GetObject() as PlayerCharacter;
            if (player == null)
                return null;

            // Null for non-players and an empty array when no pets are registered; ids come in
            // saveData order.
            return player.session.saveData.petData.Select(petData => petData.Id).ToArray();
        }

        /// <summary>
        /// 召喚しているペットデータを取得
        /// </summary>
        public ScriptPetUnit GetSingleSummonedPet()
        {
            var pet = (GetObject() as PlayerCharacter)?.Pet;
            if (pet == null)//まだ呼び出してないか、呼び出しに失敗している
                return null;

            // Also null when the pet's ScriptUnit is not a ScriptPetUnit.
            return pet.ScriptUnit as ScriptPetUnit;
        }

        #endregion

        #region Method
        public void RefreshStats()
        {
            // Runs the unit's OnTick, the same call the pet methods make after changing a player.
            GetObject().OnTick();
        }
        #endregion
    }
#pragma warning restore CS1591, CS0109, CA1050
}
