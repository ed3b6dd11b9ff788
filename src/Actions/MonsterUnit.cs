/*
 * Runs a monster unit from a GameMonster record: the constructor or the data setter copy image,
 * speed, collision, team and HP/MP from the record, and OnTick rewrites the stat array from it
 * every tick before buffs are reapplied. Behaviour runs through a BehaviorStateMachine with two
 * states, and AttachToField switches to a Lua closure state when the script manager has one for
 * this monster id. Update handles a timed strike on the nearest unit, advances the AI state and,
 * when there is no target, picks a one-tile wander step. Kill rolls item drops, splits EXP and
 * money among attackers and their parties, calls the script reward hook, then removes the unit and
 * schedules Revive, which respawns at the stored or recomputed spawn point.
 */
using System;
using System.Collections.Generic;
using System.Threading.Atomics;
using Localization;
using Core;
using GameData;
using MoonSharp.Interpreter;
using System.Drawing;
using Dialogs;
using Game;
using Game.Pets;
using AutoSave;
using System.Linq;
using network;
using log4net;
using Unit = Game.Unit;

namespace Actions
{
    public class MonsterUnit : Unit
    {
        /// <summary>
        /// 对应的怪物数据
        /// </summary>
        protected GameMonster MonsterData;
        /// <summary>
        /// 初始化的目标
        /// </summary>
        protected Unit Target;
        /// <summary>
        /// 初始化的坐标
        /// </summary>
        protected MapInstance CurrentField;
        /// <summary>
        /// Position Revive respawns at; replaced by a freshly found point when spawnArgs is set and
        /// a point can be found.
        /// </summary>
        protected PointF spawnPos;
        /// <summary>
        /// State 0 and state 1 are registered in the constructor; AttachToField chooses which one
        /// runs.
        /// </summary>
        protected BehaviorStateMachine aiController;
        /// <summary>
        /// Last player that damaged this unit; damage from non-player sources leaves it unchanged.
        /// </summary>
        protected PlayerCharacter lastAttacker;
        /// <summary>
        /// 复活时间
        /// </summary>
        private float respawnSeconds;
        /// <summary>
        /// Event command parameters used to re-roll the spawn point on revive; null unless the
        /// four-argument constructor was used.
        /// </summary>
        private GameMapEventCommand spawnArgs;
        /// <summary>
        /// Seconds until the next automatic strike; it starts at 0, so with a positive attackTime
        /// the first Update can strike at once.
        /// </summary>
        private float attackCountdown;
        /// <summary>
        /// Seconds until the next wander step is chosen; it counts down only while there is no
        /// Target and players are on the field.
        /// </summary>
        private float targetPosCountdown;

        public PointF initPos
        {
            get { return this.spawnPos; }
            set
            {
                spawnPos.X = value.X;
                spawnPos.Y = value.Y;
            }
        }
        public PlayerCharacter attackUnit
        {
            get { return lastAttacker; }
            set { lastAttacker = value; }
        }
        public MapInstance initField { get { return CurrentField; } }
        public float respawnTime
        {
            get { return respawnSeconds; }
            set { respawnSeconds = value; }
        }
        /// <summary>
        /// Swapping the record re-derives the cached fields; assigning the same instance returns
        /// early and sends no update, while null leaves monsterID at -1 and only sends the update.
        /// </summary>
        public GameMonster data
        {
            get { return MonsterData; }
            set
            {
                if (MonsterData == value) return;
                MonsterData = value;
                monsterID = -1;

                if (value != null)
                {
                    // IndexOf gives -1 when the record is not in the game's monster list.
                    this.monsterID = this.Context.data.monsters.IndexOf(this.data);
                    this.ImageId = value.imageID;
                    this.MoveSpeed = value.moveSpeed;
                    // A zero speed in the record falls back to 100, the same as in the
                    // constructor.
                    if (this.MoveSpeed == 0) this.MoveSpeed = 100;
                    if (value.collision)
                        this.CollisionTag = 1u;
                    else
                        this.CollisionTag = 0u;

                    this.Name = value.name.Replace(StringTable.GetString41(), StringTable.GetString33());
                    this.teamTag = value.teamTag;
                    this.maxHP = value.maxHP;
                    this.maxMP = value.maxMP;
                    // Refreshes the stat array from the new record, so attack and defence follow
                    // the swap at once.
                    this.OnTick();
                }
                this.SendUnitUpdate(0u, false);
            }
        }
        public Unit target
        {
            get { return Target; }
            set { Target = value; }
        }

        /// <summary>
        /// Copies the record's values and starts at full HP and MP; the state machine gets
        /// AttackBehavior as state 0 and EnemyUnitBehavior as state 1 and starts in 0 before any
        /// field attach.
        /// </summary>
        public MonsterUnit(GameInstance p, int monsterID, PointF pos) : base(UnitKind.Monster, p)
        {
            var monsterData = Helpers.GetAtOrDefault<GameMonster>(p.data.monsters, monsterID, null);

            //datas
            this.MonsterData = monsterData;
            this.spawnPos = pos;
            this.passThroughBlocks = MonsterData.collisionWithMap;
            this.passThroughUnits = true;
            this.monsterID = monsterID;
            this.nameColor = 4294901760;

            this.lastAttacker = null;

            this.Name = MonsterData.name.Replace(StringTable.GetString41(), StringTable.GetString33());
            this.ImageId = monsterData.imageID;
            this.Health = this.maxHP = monsterData.maxHP;
            this.Mana = this.maxMP = monsterData.maxMP;
            this.autoMoveEnabled = true;

            this.respawnTime = monsterData.respawnTime;
            this.MoveSpeed = monsterData.moveSpeed;
            if (this.MoveSpeed == 0) this.MoveSpeed = 100;
            this.teamTag = monsterData.teamTag;

            if (monsterData.collision)
                this.CollisionTag = 1u;
            else
                this.CollisionTag = 0u;

            // A zero attack interval becomes 1 second, written into the GameMonster record taken
            // from the data list, so Update's attack timer runs for every unit using that record.
            if (System.Math.Abs(MonsterData.attackTime) < float.Epsilon) this.MonsterData.attackTime = 1.0f;

            // Runs before the state machine exists, filling the stats from the record.
            this.OnTick();

            aiController = new BehaviorStateMachine();
            aiController.Owner = this;
            aiController.ScriptManager = p.scriptManager;
            aiController.AddState<EnemyUnitBehavior>(1);
            aiController.AddState<AttackBehavior>(0);
            aiController.ChangeState(0, null);
        }

        public MonsterUnit(GameInstance p, int monsterID, GameMapEventCommand spawnParameters, PointF pos) : this(p, monsterID, pos)
        {
            this.spawnArgs = spawnParameters;
        }

        /// <summary>
        /// Reads a type argument: 0 looks up a map event by name and returns its position, or no
        /// value if none is found; 1 turns a tile x,y into a world point; 2 picks a random free
        /// tile in a rectangle. Any other type returns no value.
        /// </summary>
        public static PointF? FindSpawnPoint(MapInstance room, GameMapEventCommand parameters)
        {
            PointF? result = new PointF?();

            int type = Helpers.GetArg(parameters, StringTable.nbo(), 0);
            if (type == 0)
            {
                var target = room.FindEvent(Helpers.GetArg<string>(parameters, StringTable.GetString215(), null));
                if (target != null)
                    return new PointF?(target.Position);
            }
            else if (type == 1)
            {
                int x = Helpers.GetArg(parameters, StringTable.GetString252(), 0);
                int y = Helpers.GetArg(parameters, StringTable.GetString253(), 0);
                // Tile to world: x=3, y=2 gives (3*32+16, -2*32-31.9) = (112, -95.9); a larger
                // tile y gives a more negative world Y.
                result = new PointF(x * 32 + 16, -y * 32 - 31.9f);
            }
            else if (type == 2)
            {
                int minX = Helpers.GetArg(parameters, StringTable.nqw(), 0);
                int minY = Helpers.GetArg(parameters, StringTable.nqx(), 0);
                int maxX = Helpers.GetArg(parameters, StringTable.nqy(), 0);
                int maxY = Helpers.GetArg(parameters, StringTable.nqz(), 0);
                List<int> randomPoints = new List<int>();
                // Max bounds are exclusive; with minX equal to maxX or minY equal to maxY nothing
                // is added and the method returns no value.
                for (int ry = minY; ry < maxY; ry++)
                {
                    for (int rx = minX; rx < maxX; rx++)
                    {
                        if (!room.IsBlocked(rx, ry, true, false))
                        {
                            // Packs the tile into one int: ry=5, rx=12 gives 50012, decoded below
                            // with % and / 10000; this only round-trips while rx stays between 0
                            // and 9999.
                            randomPoints.Add(ry * 10000 + rx);
                        }
                    }
                }
                if (randomPoints.Count <= 0)
                    return new PointF?();
                int rxy = randomPoints[(int)(randomPoints.Count * Helpers.NextUnitDouble())];
                int rx1 = rxy % 10000;
                int ry2 = rxy / 10000;
                result = new PointF(rx1 * 32 + 16, -ry2 * 32 - 31.9f);
            }

            return result;
        }
        /// <summary>
        /// Base damage handling runs first, and a null source stops before the AI is told. A player
        /// source becomes lastAttacker when its Id differs from the stored one, then the current AI
        /// state gets OnAttacked.
        /// </summary>
        protected override void OnDamaged(Unit src, long damage, int damageSkin, bool isCritical)
        {
            base.OnDamaged(src, damage, damageSkin, isCritical);
            if (src == null)
                return;
            if (src is PlayerCharacter)
            {
                if (lastAttacker == null || src.Id != lastAttacker.Id)
                {
                    this.lastAttacker = src as PlayerCharacter;
                }
            }
            aiController.current.OnAttacked(damage, damageSkin, isCritical);
        }

        /// <summary>
        /// CurrentField is kept for Revive. If the script manager returns an AI closure for this
        /// monsterID, state 1 runs with it, otherwise state 0; either way the target is cleared so
        /// the new field starts without a chase.
        /// </summary>
        public override void AttachToField(MapInstance newField)
        {
            base.AttachToField(newField);
            this.CurrentField = newField;
            Closure pluginAI = aiController.ScriptManager.GetMonsterAI(monsterID);
            if (pluginAI != null)
            {
                aiController.ChangeState(1, pluginAI);
                target = null;
            }
            else
            {
                aiController.ChangeState(0, null);
                target = null;
            }
        }

        public override void Update(float delta)
        {
            base.Update(delta);
            if (IsDead) return;
            this.attackCountdown -= delta;
            // The timer resets even when no players are present; the reset is at least 0.2 s, so
            // attackTime 0.1 still fires only every 0.2 s.
            if (this.attackCountdown <= 0 && MonsterData.attackTime > 0)
            {
                attackCountdown = System.Math.Max(0.2f, MonsterData.attackTime);
                if (currentField != null && currentField.playerCount > 0)
                {
                    // The search starts from the position shifted by the record's attack offsets
                    // and uses the record's attackRange.
                    PointF newPos = new PointF(Position.X + data.attackOffsetX, Position.Y + data.attackOffsetY);
                    Unit target = field?.FindNearestUnit(newPos, data.attackRange, UnitKind.Any, teamTag, this);
                    // The field check keeps the strike to a target on this unit's own field.
                    if (target != null && target.field == this.field)
                    {
                        SendMovementUpdate(2);
                        // Damage is stat 0, the attack value OnTick copies from the record.
                        target.TakeDamage(this, (long)GetStat(0), -1, false, true, -1);
                    }
                }
            }
            // The AI state advances on every live tick, after the strike.
            aiController.UpdateState(delta);
            //AI移动方式
            if (Target == null && currentField != null && currentField.playerCount > 0)
            {
                targetPosCountdown -= delta;
                if (targetPosCountdown < 0)
                {
                    // A new step is picked only while targetTile is null; otherwise the countdown
                    // keeps dropping and the step is tried on a later tick.
                    if (targetTile == null)
                    {
                        Point initTile = this.tilePos;

                        // Default pause of 2 s between steps; it is set to 0 below when the climb
                        // upward can go on, so the next step is picked on the next tick.
                        targetPosCountdown = 2.0f;

                        Point newPos;
                        if (MonsterData.moveStyle == 1)
                        {
                            // With dpadType 2 the monster goes one tile up when that tile is free,
                            // else one tile left or right depending on op.
                            if (this.Context.data.dpadType == 2)
                            {
                                int op = Helpers.RandomIntAtLeast(0, 2);
                                if (!field.IsBlockedMirrored(initTile.X, initTile.Y - 1, passThroughBlocks, passThroughUnits))
                                {
                                    newPos = new Point(initTile.X, initTile.Y - 1);
                                    if (!field.IsBlockedMirrored(initTile.X, initTile.Y - 2, passThroughBlocks, passThroughUnits))
                                        targetPosCountdown = 0;
                                }
                                else
                                {
                                    if (op == 0)
                                        newPos = new Point(initTile.X + 1, initTile.Y);
                                    else
                                        newPos = new Point(initTile.X - 1, initTile.Y);
                                }
                            }
                            else
                            {
                                int op = Helpers.RandomIntAtLeast(0, 4);
                                //随机走1步格子 up & left & right & down
                                if (op == 0)
                                    newPos = new Point(initTile.X + 1, initTile.Y);
                                else if (op == 1)
                                    newPos = new Point(initTile.X - 1, initTile.Y);
                                else if (op == 2)
                                    newPos = new Point(initTile.X, initTile.Y + 1);
                                else
                                    newPos = new Point(initTile.X, initTile.Y - 1);
                            }
                            this.BeginPathTo(newPos);
                        }
                        else
                        {
                            // The other move style with dpadType 2 only climbs one tile when the
                            // tile above is free; otherwise no step is taken and it waits 2 s.
                            // Other dpad types never move here.
                            if (this.Context.data.dpadType == 2)
                            {
                                Helpers.RandomIntAtLeast(0, 2);

                                if (!field.IsBlockedMirrored(initTile.X, initTile.Y - 1, passThroughBlocks, passThroughUnits))
                                {
                                    newPos = new Point(initTile.X, initTile.Y - 1);
                                    if (!field.IsBlockedMirrored(initTile.X, initTile.Y - 2, passThroughBlocks, passThroughUnits))
                                        targetPosCountdown = 0;

                                    this.BeginPathTo(newPos);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: drops first, then party damage totals, then per-attacker fatigue, rewards
        /// and script hook, and only after that base Kill, AI death, buff expiry, removal and
        /// respawn scheduling.
        /// </summary>
        public override void Kill(Unit e)
        {
            Target = null;
            foreach (var drop in MonsterData.dropItems)
            {
                // percent is a 0-100 chance: 25 becomes 0.25 and the drop happens when the roll is
                // at or below it.
                if (drop.percent / 100f >= Helpers.NextUnitDouble())
                {
                    var item = GameManager.CreateItem(drop.itemDataID, Helpers.RandomIntAtLeast(drop.minCount, drop.maxCount), drop.itemLevel);
                    // Direct give reaches the killer's session only when e is a PlayerCharacter;
                    // otherwise the call is skipped.
                    if (data.isDirectGiveItem)
                    {
                        (e as PlayerCharacter)?.session.AddItem(item, true, true);
                    }
                    else
                    {
                        var droppedItem = new DroppedItem(Context, Id, item);
                        PointF dropPos = Position;
                        // Scatters each dropped item up to 4 units on each axis around the corpse.
                        dropPos.X += Helpers.RandomFloatAtLeast(-4f, 4f);
                        dropPos.Y += Helpers.RandomFloatAtLeast(-4f, 4f);
                        currentField?.AddDropItem(droppedItem, dropPos);
                    }
                }
            }
            // Totals damage per party over attackers still found on this field; attackers without
            // a party are left out here and paid on their own below.
            var killers = new Dictionary<Party2, AtomicLong>();
            foreach (var damageEntry in damageByAttacker)
            {
                var attacker = this.field?.FindPlayer(damageEntry.Key);
                if (attacker == null || attacker.session.party == null)
                    continue;
                AtomicLong sum;
                if (!killers.TryGetValue(attacker.session.party, out sum))
                    killers[attacker.session.party] = sum = new AtomicLong(MemoryOrder.SeqCst, false);
                sum.Store(sum.Value + damageEntry.Value.Value, MemoryOrder.SeqCst);
            }
            foreach (var damageEntry in damageByAttacker)
            {
                var attacker = this.field?.FindPlayer(damageEntry.Key);
                if (attacker == null)
                    continue;
                attacker.session.TryConsumeFatigue(MonsterData.consumeFatigue);
                if (attacker.party != null)
                {
                    AtomicLong partyDamage;
                    // The party's total is removed once read, so a second lookup for the same
                    // party finds nothing and the party share is paid once.
                    if (killers.TryGetValue(attacker.party, out partyDamage))
                        killers.Remove(attacker.party);
                    if (partyDamage != null)
                    {
                        // Example: party damage 600, maxHP 1000, 3 members gives min(1, 0.6)/3 =
                        // 0.2; with dropEXP 500 a member who dealt damage gets 100 and one who did
                        // not gets 50.
                        float percent = Math.Min(1, (float)partyDamage.Value / Math.Max(1, maxHP)) / attacker.party.players.Count;
                        foreach (var player in attacker.party.players)
                        {
                            if (player.Avatar.field == this.field && !player.Avatar.IsDead)
                            {
                                // Only members alive on this field are paid; those with no damage
                                // entry get half the share.
                                float damagePercent = damageByAttacker.ContainsKey(player.Avatar.Id) ? 1 : 0.5f;
                                float dropPercent = percent * damagePercent;
                                // Money is rolled separately for each paid member.
                                long moneyDrop = Helpers.RandomLongAtLeast(MonsterData.dropMinGameMoney, MonsterData.dropMaxGameMoney);
                                player.AddExp((long)(MonsterData.dropEXP * dropPercent), true);
                                player.AddGameMoney((long)(moneyDrop * dropPercent), false);
                                player.SendPlayerInfo(0u);
                            }
                        }
                    }
                }
                else
                {
                    // Solo share: damage 300 against maxHP 1000 gives 0.3 of dropEXP and of a
                    // money roll; damage above maxHP caps at 1, and Math.Max keeps a maxHP of 0
                    // from dividing by zero.
                    float percent = Math.Min(1, (float)damageEntry.Value.Value / Math.Max(1, maxHP));
                    long moneyDrop = Helpers.RandomLongAtLeast(MonsterData.dropMinGameMoney, MonsterData.dropMaxGameMoney);
                    attacker.session.AddExp((long)(MonsterData.dropEXP * percent), false);
                    attacker.session.AddGameMoney((long)(moneyDrop * percent), false);
                    attacker.session.SendPlayerInfo(0u);
                }

                // Script errors are broadcast as chat instead of leaving Kill; the lock keeps this
                // call apart from other code locking the script manager.
                if (Context.scriptManager.rewardCallback != null)
                {
                    try
                    {
                        lock(Context.scriptManager)
                            Context.scriptManager.rewardCallback.Call(attacker?.ScriptUnit, this.ScriptUnit, damageEntry.Value.Value);
                    }
                    catch (ScriptRuntimeException ex)
                    {
                        Context.BroadcastChat(0xFFFF0000u, StringTable.rsm() + ex.DecoratedMessage);
                    }
                    catch (Exception ex)
                    {
                        Context.BroadcastChat(0xFFFF0000u, StringTable.rsm() + ex.Message);
                    }
                }
            }
            base.Kill(e);
            aiController.current.OnDeath();
            foreach (var buff in Buffs)
            {
                buff.Expire();
            }
            // Removal and respawn follow only if base Kill left the unit dead.
            if (!IsDead)
                return;
            if (field != null)
                field.RemoveUnit(this);

            // The check reads the unit's respawnTime, which the property can change, while the
            // delay reads the record's respawnTime; zero or less leaves the monster removed.
            if (respawnTime <= 0)
                return;
            Context.ScheduleAction(Revive, MonsterData.respawnTime);
        }

        /// <summary>
        /// Stats are overwritten from the record every tick and buffs reapplied after, so buff
        /// effects sit on top; the other order would let the record values wipe them.
        /// </summary>
        public override void OnTick()
        {
            base.OnTick();

            stats[6] = MonsterData.maxHP;
            stats[7] = MonsterData.maxMP;

            stats[0] = MonsterData.attack;
            stats[1] = MonsterData.defense;
            stats[2] = MonsterData.magicAttack;
            stats[3] = MonsterData.magicDefense;
            stats[4] = MonsterData.agility;
            stats[5] = MonsterData.lucky;

            foreach (var buff in Buffs)
            {
                buff.ApplyEffect();
            }
        }

        /// <summary>
        /// A source outside the record's level window deals 0, and a bound of 0 means no limit on
        /// that side. With fatigue on, a player whose fatigue is not above consumeFatigue deals 0:
        /// fatigue 5 against cost 5 is blocked, 6 passes. A null source skips every check.
        /// </summary>
        public override long ApplyDamageModifiers(Unit src, long damage, int skillId, ref bool critical, ref bool visible, int attackType = -1)
        {
            if (src != null)
            {
                if (data.minLevel != 0 && src.GetLevel() < data.minLevel)
                {
                    return 0;
                }
                if (data.maxLevel != 0 && src.GetLevel() > data.maxLevel)
                {
                    return 0;
                }
                if (this.Context.data.isFatigue && src is PlayerCharacter && data.consumeFatigue > 0)
                {
                    var player = (src as PlayerCharacter).session.saveData;
                    if (player.fatigue == 0 || player.fatigue <= data.consumeFatigue)
                    {
                        return 0;
                    }
                }
            }
            return base.ApplyDamageModifiers(src, damage, skillId, ref critical, ref visible, attackType);
        }

        /// <summary>
        /// On an Attacking event the record's traits are applied with the event's attacker; with no
        /// record the method stops after base handling.
        /// </summary>
        public override void HandleEvent(GameEvent e)
        {
            base.HandleEvent(e);
            if (e.type == PacketId.Attacking)
            {
                if (MonsterData == null)
                    return;
                AttackEvent evt = (AttackEvent)e.args;
                ApplyTraits(Context, evt.attacker, MonsterData.traits, e, null, null, null, null, true, null);
            }
        }

        /// <summary>
        /// Ids the lookup can't resolve leave the monster unchanged; a valid one goes through the
        /// data setter, which re-derives the cached fields.
        /// </summary>
        public void ChangeMonster(int mid)
        {
            var mData = Helpers.GetAtOrDefault<GameMonster>(this.Context.data.monsters, mid, null);
            if (mData == null)
                return;
            this.monsterID = mid;
            this.data = mData;
        }

        /// <summary>
        /// Runs as the scheduled action and does nothing if the unit is already alive. Units
        /// spawned by an event command re-roll their point and keep the old one when none is found.
        /// </summary>
        private void Revive()
        {
            if (IsDead)
            {
                if (this.spawnArgs != null)
                {
                    PointF? spawnPoint = FindSpawnPoint(CurrentField, spawnArgs);
                    if (spawnPoint.HasValue)
                        this.spawnPos = spawnPoint.Value;
                }
                Respawn(CurrentField, spawnPos);
            }
        }
    }
}
