/*
 * Runs a server-side monster: it builds its stats from a TGameMonster entry, drives it each frame
 * with a timed auto-attack, a UnitAI state and idle wandering, and on death hands out drops, EXP
 * and money and then schedules a respawn. The UnitAI starts in the BASIC state and is switched to
 * a CUSTOM scripted state in HandleFieldJoined when the room's script manager has a closure for
 * this monsterID. Damage bookkeeping from the base class's _attackers map feeds the reward split
 * in HandleDead, and _spawnCommand plus _initField are kept so that the respawn can re-roll its
 * position.
 */
using network;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Atomics;
using MoonSharp.Interpreter;

using Commons.Server.AI;

namespace Commons.Server
{
    public class EnemyUnit : MovableUnit
    {
        /// <summary>
        /// Copies X and Y into the backing field; PointF is a struct, so this has the same effect
        /// as assigning it.
        /// </summary>
        public PointF initPos
        {
            get { return _initPos; }
            set
            {
                _initPos.X = value.X;
                _initPos.Y = value.Y;
            }
        }

        protected TGameMonster _data;
        protected MovableUnit _target;
        protected Field _initField;
        protected PointF _initPos;
        protected UnitAI _ai;
        /// <summary>
        /// Last player who hit this unit; a hit from a non-player attacker leaves it unchanged.
        /// </summary>
        protected PlayerUnit _attackUnit;
        private TGameMapEventCommand _spawnCommand;
        private float _attackTimer;
        private float _idleMoveTimer;

        public PlayerUnit attackUnit
        {
            get { return _attackUnit; }
            set { _attackUnit = value; }
        }

        public Field initField { get { return _initField; } }
        
        public float respawnTime { get; set; }

        /// <summary>
        /// Assigning the same reference does nothing; any other value refreshes the identity and
        /// stats and always broadcasts an update, even when set to null.
        /// </summary>
        public TGameMonster data
        {
            get { return _data; }
            set
            {
                if (_data == value)
                    return;
                _data = value;
                // Stays -1 when the value is null or is not found in the room's monster list.
                monsterID = -1;
                
                if (value != null)
                {
                    // Looks the entry up by reference, so it gets the list position, not an id
                    // stored in the data.
                    monsterID = room.data.monsters.IndexOf(data);
                    imageID = value.imageID;
                    moveSpeed = value.moveSpeed;
                    if (moveSpeed == 0)
                        moveSpeed = 100;

                    if (value.collision)
                        collisionTag = CollisionTag.SOLID_UNIT;
                    else
                        collisionTag = CollisionTag.NONE;

                    name = value.name.Replace("\\n", "\n");
                    teamTag = value.teamTag;
                    maxHP = value.maxHP;
                    maxMP = value.maxMP;
                    RefreshStats();
                }

                SendUnitUpdated();
            }
        }

        public MovableUnit target
        {
            get { return _target; }
            set { _target = value; }
        }

        /// <summary>
        /// Copies the display, collision and stat fields from the monster entry and fills HP and MP
        /// to their maximums; the entry must exist, because it is dereferenced right away.
        /// </summary>
        public EnemyUnit(Room room, int dataID, PointF initPos) : base(Type.ENEMY, room)
        {
            TGameMonster data = room.data.monsters.GetSafe(dataID);
            this._data = data;
            this._initPos = initPos;
            collideWithMap = this._data.collisionWithMap;
            collideWithUnits = true;
            monsterID = dataID;
            nameColor = 0xFFFF0000;
            _attackUnit = null;

            name = _data.name.Replace("\\n", "\n");
            imageID = data.imageID;
            hp = maxHP = data.maxHP;
            mp = maxMP = data.maxMP;
            autoMoveEnabled = true;

            respawnTime = data.respawnTime;
            moveSpeed = data.moveSpeed;
            // A moveSpeed of 0 in the data means the default speed of 100.
            if (moveSpeed == 0)
                moveSpeed = 100;
            
            teamTag = this._data.teamTag;
            if (data.collision)
                collisionTag = CollisionTag.SOLID_UNIT;
            else
                collisionTag = CollisionTag.NONE;

            // Writes 1 second back into the monster data when the attack interval is effectively
            // zero, so Update never retriggers the attack every frame.
            if (Math.Abs(this._data.attackTime) < float.Epsilon)
                this._data.attackTime = 1F;

            RefreshStats();

            _ai = new UnitAI();
            _ai.Owner = this;
            _ai.ScriptManager = room.scriptManager;
            _ai.AddState<CustomEnemyAIState>(AIStateType.CUSTOM);
            _ai.AddState<BasicEnemyAIState>(AIStateType.BASIC);
            // BASIC is only the starting state; HandleFieldJoined picks the state again once the
            // unit is placed.
            _ai.ChangeState(AIStateType.BASIC);
        }

        /// <summary>
        /// Keeps the spawn command so that each respawn can compute a fresh position from it.
        /// </summary>
        public EnemyUnit(Room room, int dataID, TGameMapEventCommand spawnCommand, PointF initPos) :
            this(room, dataID, initPos)
        {
            _spawnCommand = spawnCommand;
        }

        /// <summary>
        /// 스폰 명령에서 스폰 위치를 결정합니다.
        /// </summary>
        public static PointF? GetSpawnPosition(Field field, TGameMapEventCommand c)
        {
            // Stays null for an unknown position type or a missing target event, and callers must
            // handle that.
            PointF? result = null;
            
            SpawnPositionType type = (SpawnPositionType)c.GetArg<int>("positionType", 0);
            if (type == SpawnPositionType.EVENT)
            {
                string targetID = c.GetArg<string>("targetID", null);
                EventUnit targetEvent = field.GetEventUnitByID(targetID);
                if (targetEvent != null)
                    result = targetEvent.position;
            }
            else if (type == SpawnPositionType.CUSTOM)
            {
                int x = c.GetArg<int>("posX", 0);
                int y = c.GetArg<int>("posY", 0);
                // Converts a tile to world coordinates, centred horizontally, with Y pointing down
                // the negative axis: tile (3, 2) becomes (112, -95.9).
                result = new PointF((x * 32) + 16, (-y * 32) - 31.9f);
            }
            else if (type == SpawnPositionType.RANDOM)
            {
                int startX = c.GetArg<int>("startX", 0);
                int startY = c.GetArg<int>("startY", 0);
                int endX = c.GetArg<int>("endX", 0);
                int endY = c.GetArg<int>("endY", 0);

                List<int> candidates = new List<int>();

                // The end bounds are exclusive, so startX == endX gives an empty range and a null
                // result.
                for (int y = startY; y < endY; y++)
                {
                    for (int x = startX; x < endX; x++)
                    {
                        if (field.IsSolidLocal(x, y, true, false))
                            continue;
                        // Packs the tile into one int as y*10000+x, e.g. (5, 7) becomes 70005;
                        // this only unpacks correctly for x between 0 and 9999.
                        candidates.Add((y * 10000) + x);
                    }
                }

                if (candidates.Count <= 0)
                    return null;

                // Scales Random() by the candidate count to pick one free tile, which is then
                // unpacked with % and / 10000.
                int reverseArg = candidates[(int)(candidates.Count*Utility.Random())];
                int finalX = reverseArg % 10000;
                int finalY = reverseArg / 10000;
                result = new PointF((finalX * 32) + 16, (-finalY * 32) - 31.9f);
            }

            return result;
        }

        /// <summary>
        /// The base class records the damage first, then the last player attacker is remembered and
        /// the current AI state is notified.
        /// </summary>
        protected override void HandleAttacked(MovableUnit attacker, long damage, int skillDataID, bool critical)
        {
            base.HandleAttacked(attacker, damage, skillDataID, critical);

            if (attacker == null)
                return;

            if (attacker is PlayerUnit)
            {
                if (_attackUnit == null || attacker.id != _attackUnit.id)
                    _attackUnit = attacker as PlayerUnit;
            }

            _ai.current.HandleAttacked(damage, skillDataID, critical);
        }

        public override void HandleFieldJoined(Field field)
        {
            base.HandleFieldJoined(field);
            // Remembered as the field the unit respawns into.
            _initField = field;

            Closure closure = _ai.ScriptManager.GetMonsterAI(monsterID);
            if (closure != null)
            {
                //AI 스크립트가 있는 몬스터는 CustomEnemyAIState 로 작동합니다.
                _ai.ChangeState(AIStateType.CUSTOM, closure);
                this.target = null;
            }
            else
            {
                //AI 스크립트가 없는 몬스터는 기본 몬스터 AI로 작동합니다. => BasicEnemyAIState
                _ai.ChangeState(AIStateType.BASIC);
                this.target = null;
            }
        }

        public override void Update(float dt)
        {
            base.Update(dt);

            if (dead)
                return;

            //자동 공격 처리
            _attackTimer -= dt;
            // Runs only while attackTime is positive; the interval is clamped to at least 0.2 s,
            // so an attackTime of 0.1 still attacks every 0.2 s.
            if (_attackTimer <= 0F && this._data.attackTime > 0)
            {
                _attackTimer = Math.Max(0.2f, _data.attackTime);
                // No search is done while no player is on the field, so an empty field costs
                // nothing here.
                if (_field != null && _field.playerCount > 0)
                {
                    // Searches around an offset point rather than the unit's own position, with
                    // attackRange as the radius.
                    PointF searchPos = new PointF(position.X + data.attackOffsetX, position.Y + data.attackOffsetY);
                    MovableUnit res = _field?.FindEnemyUnit(searchPos, data.attackRange, Type.UNKNOWN, teamTag, this);
                    if (res != null && res.field == field)
                    {
                        HandleStateChanged(0x2);
                        // Each hit deals the unit's ATTACK stat straight to the one target found.
                        res.AddDamage(this, (long)GetStat(StatTypes.ATTACK), -1, false, true);
                    }
                }
            }

            _ai.Update(dt);

            // Idle wandering happens only when there is no target and a player is on the field,
            // and only between tile moves.
            if (target == null && _field != null && _field.playerCount > 0)
            {
                _idleMoveTimer -= dt;
                if (_idleMoveTimer < 0)
                {
                    if (this.targetTile == null)
                    {
                        Point basePoint = this.tilePos;

                        // Waits 2 s before the next idle step unless a free path resets the timer
                        // to 0 below.
                        _idleMoveTimer = 2f;

                        Point next;
                        if (_data.moveStyle == 1) //랜덤 이동
                        {
                            // In this pad mode the unit prefers the tile at Y-1; if the tile
                            // beyond it is also free, the timer drops to 0 so that it keeps going
                            // next frame, otherwise it picks left or right at random.
                            if (room.data.dpadType == DpadType.TOP_BOTTOM_LEFT_RIGHT)
                            {
                                var randomResult = Utility.RandomBetween(0, 2);
                                if (!_field.IsSolidWorld(basePoint.X, basePoint.Y - 1, collideWithMap, collideWithUnits))
                                {
                                    next = new Point(basePoint.X, basePoint.Y - 1);
                                    if (!_field.IsSolidWorld(basePoint.X, basePoint.Y - 2, collideWithMap, collideWithUnits))
                                        _idleMoveTimer = 0;
                                }
                                else
                                {
                                    if (randomResult == 0)
                                        next = new Point(basePoint.X + 1, basePoint.Y);
                                    else
                                        next = new Point(basePoint.X - 1, basePoint.Y);
                                }
                            }
                            else
                            {
                                var randomResult = Utility.RandomBetween(0, 4);
                                if (randomResult == 0)
                                    next = new Point(basePoint.X + 1, basePoint.Y);
                                else if (randomResult == 1)
                                    next = new Point(basePoint.X - 1, basePoint.Y);
                                else if (randomResult == 2)
                                    next = new Point(basePoint.X, basePoint.Y + 1);
                                else
                                    next = new Point(basePoint.X, basePoint.Y - 1);
                            }

                            StartMoveToNextTile(next);
                        }
                        else //가만히 대기
                        {
                            // Even the waiting style still steps toward Y-1 in this pad mode when
                            // that tile is free, but it never moves sideways.
                            if (room.data.dpadType == DpadType.TOP_BOTTOM_LEFT_RIGHT)
                            {
                                var randomResult = Utility.RandomBetween(0, 2);
                                if (!_field.IsSolidWorld(basePoint.X, basePoint.Y - 1, collideWithMap, collideWithUnits))
                                {
                                    next = new Point(basePoint.X, basePoint.Y - 1);
                                    if (!_field.IsSolidWorld(basePoint.X, basePoint.Y - 2, collideWithMap, collideWithUnits))
                                        _idleMoveTimer = 0;

                                    StartMoveToNextTile(next);
                                }
                            }
                        }
                    }
                }
            }
        }

        public override void HandleDead(MovableUnit attacker)
        {
            this._target = null;
            // Sums damage per party so that each party's reward is based on the combined damage of
            // its members.
            var attackers = new Dictionary<Party, AtomicLong>();

            foreach (var dropItemData in _data.dropItems)
            {
                // Each drop entry is rolled on its own: with percent 25 the entry is skipped
                // whenever Random() is above 0.25.
                if (dropItemData.percent / 100F < Utility.Random())
                    continue;

                // Direct-give items go only to the killer's inventory; if the killer is not a
                // player, the item is lost.
                if (data.isDirectGiveItem)
                {
                    PlayerUnit attackPlayer = attacker as PlayerUnit;
                    if (attackPlayer == null)
                        continue;

                    attackPlayer.player.AddItem(WorldManager.CreateItem(dropItemData.itemDataID, Utility.RandomBetween(dropItemData.minCount, dropItemData.maxCount), dropItemData.itemLevel), true, true);
                }
                else
                {
                    DropItem dropItem = new DropItem(room, id, WorldManager.CreateItem(dropItemData.itemDataID,
                        Utility.RandomBetween(dropItemData.minCount, dropItemData.maxCount),
                        dropItemData.itemLevel));

                    PointF drop = position;
                    // Scatters each ground drop up to 4 units on each axis so that stacked drops
                    // stay visible.
                    drop.X += Utility.RandomBetween(-4F, 4F);
                    drop.Y += Utility.RandomBetween(-4F, 4F);
                    _field?.JoinDropItem(dropItem, drop);
                }
            }
            
            // 공격자 파티 데이터 생성
            foreach (var pair in _attackers)
            {
                var unit = _field?.GetPlayerUnitByID(pair.Key);
                if (unit == null)
                    continue;

                if (unit.player.party == null)
                    continue;

                AtomicLong count;
                if (!attackers.TryGetValue(unit.player.party, out count))
                    attackers[unit.player.party] = count = new AtomicLong();
                count.Store(count.Value + pair.Value.Value);
            }

            // Every recorded attacker still on the field pays fatigue, and then gets either a
            // party share or a solo share of the rewards.
            foreach (var pair in _attackers)
            {
                var unit = _field?.GetPlayerUnitByID(pair.Key);
                if (unit == null)
                    continue;
                unit.player.UseFatigue(_data.consumeFatigue);

                if (unit.party != null)
                {
                    AtomicLong partyDamage;
                    // The first member seen claims the party total and removes it, so later
                    // members of the same party skip the shared payout.
                    if (attackers.TryGetValue(unit.party, out partyDamage))
                        attackers.Remove(unit.party);

                    if (partyDamage != null)
                    {
                        // Caps the share at the full HP and divides it evenly: with maxHP 1000, a
                        // party dealing 1200 in total and 3 members, each gets 1/3; a member with
                        // no recorded damage gets half of that, so 300 EXP yields 100 and 50.
                        float percentage = Math.Min(1F, partyDamage.Value / (float) Math.Max(1, maxHP)) / unit.party.players.Count;
                        foreach (var member in unit.party.players)
                        {
                            // Members who are on another field or dead get nothing from this
                            // share.
                            if (member.unit.field != field || member.unit.dead)
                                continue;
                            float partyMemberCorrectoion = _attackers.ContainsKey(member.unit.id) ? 1F : 0.5F;

                            float finalPercentage = percentage * partyMemberCorrectoion;

                            long dropEXP = (long) (_data.dropEXP * finalPercentage);
                            // Money is rolled separately for each recipient before it is scaled.
                            long dropMoney = (long) (Utility.RandomBetween(_data.dropMinGameMoney, _data.dropMaxGameMoney) * finalPercentage);
                            member.AddEXP(dropEXP, true);
                            member.AddGameMoney(dropMoney, false);
                            member.SendRoomPlayerUpdated(0);
                        }
                    }
                }
                else
                {
                    // Solo share is damage over maxHP, capped at 1: dealing 250 of 1000 HP with
                    // dropEXP 400 gives 100 EXP.
                    float percentage = Math.Min(1F, (float) pair.Value.Value / (float) Math.Max(1L, maxHP));
                    long dropEXP = (long) (_data.dropEXP * percentage);
                    long dropMoney = (long) (Utility.RandomBetween(_data.dropMinGameMoney, _data.dropMaxGameMoney) * percentage);
                    unit.player.AddEXP(dropEXP, false);
                    unit.player.AddGameMoney(dropMoney, false);
                    unit.player.SendRoomPlayerUpdated(0);
                }
                
                if (room.scriptManager.rewardCallback != null)
                {
                    // Script calls are serialized on the script manager; any error is reported to
                    // the room in red instead of stopping the death handling.
                    lock (room.scriptManager)
                    {
                        try
                        {
                            room.scriptManager.rewardCallback.Call(unit?.scriptUnit, scriptUnit, pair.Value.Value);
                        }
                        catch (ScriptRuntimeException e)
                        {
                            room.SendSay(0xFFFF0000, "HandleDead => " + e.DecoratedMessage);
                        }
                        catch (Exception e)
                        {
                            room.SendSay(0xFFFF0000, "HandleDead => " + e.Message);
                        }
                    }
                }
                
            }
            
            base.HandleDead(attacker);

            _ai.current.HandleDead();

            foreach (var buff in buffs)
                buff.Destroy();

            // base.HandleDead and the AI state's handler may revive the unit, in which case it
            // neither leaves the field nor respawns.
            if (!dead)
                return; //AI 상태에서 값을 바꿀 수 있으므로 체크.
            
            if (@field != null)
                @field.LeaveUnit(this);
            
            // A non-positive respawnTime property removes the unit for good; the delay itself is
            // read from the monster data.
            if (respawnTime <= 0)
                return;
            
            room.RunLater(() =>
            {
                //여전히 죽어있을 때만 스폰.
                if (dead)
                {
                    if (_spawnCommand != null)
                    {
                        // A failed re-roll keeps the previous spawn position.
                        PointF? pos = GetSpawnPosition(_initField, _spawnCommand);
                        if (pos.HasValue)
                            _initPos = pos.Value;
                    }
                    
                    RespawnAt(_initField, _initPos);
                }
            }, _data.respawnTime);
        }

        /// <summary>
        /// After the base refresh, replaces the core stats with the monster data values and then
        /// lets every buff re-apply its changes on top of them.
        /// </summary>
        public override void RefreshStats()
        {
            base.RefreshStats();

            stats[StatTypes.MAXHP] = data.maxHP;
            stats[StatTypes.MAXMP] = data.maxMP;
            stats[StatTypes.ATTACK] = data.attack;
            stats[StatTypes.DEFENSE] = data.defense;
            stats[StatTypes.MAGIC_ATTACK] = data.magicAttack;
            stats[StatTypes.MAGIC_DEFENSE] = data.magicDefense;
            stats[StatTypes.AGILITY] = data.agility;
            stats[StatTypes.LUCKY] = data.lucky;

            foreach (var buff in buffs)
                buff.RefreshStats();
        }

        /// <summary>
        /// Returns 0 damage to attackers outside the level band, where 0 means no bound: with
        /// minLevel 10, a level 9 attacker does nothing.
        /// </summary>
        public override long HandleDamage(MovableUnit attacker, long damage, int skillDataID, ref bool critical, ref bool visible, int skillCommandStatType = -1)
        {
            if (attacker != null)
            {
                if (_data.minLevel != 0 && attacker.GetLevel() < _data.minLevel)
                    return 0;
                if (_data.maxLevel != 0 && attacker.GetLevel() > _data.maxLevel)
                    return 0;

                if (room.data.isFatigue && attacker is PlayerUnit && _data.consumeFatigue > 0)
                {
                    // With a consumeFatigue of 5, a player whose fatigue is 5 or less cannot hurt
                    // this monster.
                    if (((PlayerUnit) attacker).player.data.fatigue == 0 || ((PlayerUnit) attacker).player.data.fatigue <= _data.consumeFatigue)
                        return 0;
                }
            }
            
            return base.HandleDamage(attacker, damage, skillDataID, ref critical, ref visible, skillCommandStatType);
        }

        public override void HandleEvent(NekoEvent e)
        {
            base.HandleEvent(e);
            if( e.type == NekoEventType.UNIT_DEAD )
            {
                if (data == null)
                    return;
                NekoEventUnitDead ed = (NekoEventUnitDead)e.args;
                
                // Applies the monster's traits to the killer named in the event.
                ApplyStats(room, ed.attacker, data.traits, e);
            }
        }

        /// <summary>
        /// Ignores unknown ids; setting data recomputes monsterID from the list position anyway.
        /// </summary>
        public void SetMonsterID(int id)
        {
            var target = room.data.monsters.GetSafe(id);
            
            if (target == null)
                return;

            this.monsterID = id;
            this.data = target;
        }
    }
}
