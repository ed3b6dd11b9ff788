/*
 * Unit is the shared server-side state and behaviour of anything placed on a map: stats, hit
 * points, mana, buffs, facing and movement, with every visible change broadcast to the current
 * field. Update drives each frame. It counts down knockback and stun, then, while auto-move is on,
 * runs UpdateMovement and the scripted MovementCommand queue, and finally ticks buffs. Path
 * searches run on one static eight-thread pool. Their callbacks write pathTiles, targetTile2 and
 * moveTarget under lock(this), the same lock that FindPathAsync and TakeDamage hold. The static
 * ApplyTraits interprets data-driven trait commands for skills and item events.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Atomics;

using Amib.Threading;

using MoonSharp.Interpreter;

using ProtoBuf;

using Commons;
using Commons.Server.Scripts;

using network;

using GameData;

using GameMessages;

using Core;

using Dialogs;

using App.Sheets.Translation;

using Actions;

using Game.Pets;

using Localization;

using PacketType = GameData.Packet.PacketType;
using MapEvent = Actions.MapEvent;

namespace Game
{
    /// <summary>
    /// Virtual members with empty or constant bodies are hooks that derived units override. The
    /// base class answers them with defaults such as level 1, class -1, party -1 and "cannot be
    /// attacked".
    /// </summary>
    public class Unit : EventEmitter, SolsavikEventListener
    {
        /// <summary>
        /// There are only four distinct underlying values, 0 to 3, plus -1. Every other name is an
        /// alias, so Player equals Neutral, Monster equals Hostile and Pet equals Projectile.
        /// ToSnapshot sends (int)Kind, so clients only ever receive one of those five numbers.
        /// </summary>
        public enum UnitKind
        {
            Neutral,
            Friendly,
            Hostile,
            Summon,
            /// <summary>
            /// Any is an alias of this -1 value.
            /// </summary>
            None = -1,
            Player = Neutral,
            NPC = Friendly,
            Npc = Friendly,
            Event = Friendly,
            EVENT = Friendly,
            ON_VEHICLE = Friendly,
            Monster = Hostile,
            Pet = Summon,
            Projectile = Summon,
            Any = None
        }

        /// <summary>
        /// Guards nextId so that each constructed unit gets a distinct, increasing Id, with the
        /// first unit receiving 1.
        /// </summary>
        private static readonly object idLock = new object[0];
        private static long nextId;

        /// <summary>
        /// Bit 1 is set by SetDirectionXY and cleared by StopMoving. While it is set,
        /// UpdateMovement resends movement every half second. The whole value goes out as
        /// UnitMove.state.
        /// </summary>
        protected int stateFlags;

        public readonly long Id;

        public readonly UnitKind Kind;

        /// <summary>
        /// Both arrays have a fixed 133 slots. GetStat returns 0 and SetStat ignores the write for
        /// any index outside that range. ApplyTraits reads slots 6 and 7 as the bases for
        /// percentage HP and MP restores.
        /// </summary>
        protected float[] stats = new float[133];
        protected float[] baseStats = new float[133];

        public string ImageId;

        /// <summary>
        /// When set, ToSnapshot copies the rectangle into the four imagePart fields. Otherwise
        /// those fields are left unset.
        /// </summary>
        public Rectangle? ImagePart;

        public readonly GameInstance Context;

        protected MapInstance currentField;

        public string Name;

        public PointF Position;
        /// <summary>
        /// The default facing (0,-1) is the same vector as UpVector, since positive Y points down.
        /// </summary>
        public PointF Direction = new PointF(0f, -1f);

        public bool FixDirection;

        /// <summary>
        /// Used as the per-second speed in UpdateMovement, where velocity is step times speed and
        /// position advances by velocity times deltaTime. A value of 0 or less makes SetDirectionXY
        /// ignore direction changes. Snapshots report 0 while the unit is dead.
        /// </summary>
        public int MoveSpeed = 200;

        public float ActionSpeed;

        public uint CollisionTag;

        public bool WalkAction = true;
        public bool IdleAction;

        /// <summary>
        /// Holds the total damage credited to each attacker, keyed by attacker Id. TakeDamage caps
        /// each hit's credit at the health remaining before that hit, and Kill empties the table.
        /// </summary>
        protected ConcurrentDictionary<long, AtomicInteger> damageByAttacker = new ConcurrentDictionary<long, AtomicInteger>();

        private long health;
        private long mana;
        private long maxHealth;
        private long maxMana;
        private bool isDead;

        /// <summary>
        /// The setter does not clamp. AddHealth clamps to the range 0..maxHP, while TakeDamage
        /// subtracts freely and only resets the value to 0 when the unit dies.
        /// </summary>
        public long Health
        {
            get { return health; }
            set { health = value; }
        }

        public long Mana
        {
            get { return mana; }
            set { mana = value; }
        }

        public long maxHP
        {
            get { return maxHealth; }
            set { maxHealth = value; }
        }

        public long maxMP
        {
            get { return maxMana; }
            set { maxMana = value; }
        }

        public bool IsDead
        {
            get { return isDead; }
            set { isDead = value; }
        }

        private Unit ownerUnit;
        private uint teamTagValue;
        /// <summary>
        /// Starts with all bits set, the same value SendChatText uses as its default colour.
        /// </summary>
        private uint nameColorValue = uint.MaxValue;
        private bool isDestroyed;

        public Unit owner
        {
            get { return ownerUnit; }
            set { ownerUnit = value; }
        }

        public uint teamTag
        {
            get { return teamTagValue; }
            set { teamTagValue = value; }
        }

        public uint nameColor
        {
            get { return nameColorValue; }
            set { nameColorValue = value; }
        }

        /// <summary>
        /// Only Destroy sets this, through the private setter.
        /// </summary>
        public bool destroyed
        {
            get { return isDestroyed; }
            private set { isDestroyed = value; }
        }

        /// <summary>
        /// Both flags are passed to every IsBlockedMirrored and FindPathMirrored call this class
        /// makes. By default a unit passes blocks but not other units.
        /// </summary>
        public bool passThroughBlocks = true;
        public bool passThroughUnits;

        public readonly ScriptUnit ScriptUnit;

        /// <summary>
        /// currentPath is the scripted command now running. pathNodes keeps the commands of a
        /// repeating path so they can be queued again once pathQueue drains.
        /// </summary>
        protected MovementCommand currentPath;
        protected List<MovementCommand> pathNodes = new List<MovementCommand>();

        /// <summary>
        /// Holds the pending scripted movement commands, which Update dequeues one at a time when
        /// currentPath is empty.
        /// </summary>
        public readonly ConcurrentQueue<MovementCommand> pathQueue = new ConcurrentQueue<MovementCommand>();
        public readonly BuffCollection<Buff> Buffs = new BuffCollection<Buff>();

        /// <summary>
        /// Pixel destination for tile-based walking. targetTile2 is the next tile to step onto, and
        /// pathTiles is the full tile path from the last search.
        /// </summary>
        protected PointF? moveTarget;

        protected TileKey? targetTile2;
        private LinkedList<TileKey> pathTiles;
        /// <summary>
        /// While false, Update skips all movement, including knockback displacement and scripted
        /// commands.
        /// </summary>
        private bool autoMove;

        /// <summary>
        /// The tile is found by dividing each coordinate by the 32-pixel tile size through
        /// Helpers.FloatDivideTowardZero.
        /// </summary>
        public Point tilePos
        {
            get { return new Point(Helpers.FloatDivideTowardZero(Position.X, 32), Helpers.FloatDivideTowardZero(Position.Y, 32)); }
        }

        public MovementCommand currentMovePath
        {
            get { return currentPath; }
        }

        public MapInstance field
        {
            get { return currentField; }
        }

        /// <summary>
        /// True only when every bit of flag is set in stateFlags, so a flag of 0 always returns
        /// true.
        /// </summary>
        public bool HasFlag(int flag)
        {
            return (stateFlags & flag) == flag;
        }

        /// <summary>
        /// The setter does nothing when the value is unchanged. On a real change it broadcasts a
        /// snapshot, which carries autoMove, and a movement packet.
        /// </summary>
        public bool autoMoveEnabled
        {
            get
            {
                return autoMove;
            }
            set
            {
                if (autoMove == value)
                {
                    return;
                }
                autoMove = value;
                SendUnitUpdate(0u, false);
                SendMovementUpdate(0);
            }
        }

        /// <summary>
        /// Set once a queued straight-line move can make no more progress, so OnMoveStalled fires
        /// once per stall. SetQueuedMove clears it.
        /// </summary>
        public bool moveStalled;

        public TileKey? targetTile
        {
            get { return targetTile2; }
        }

        /// <summary>
        /// Straight-line target set through TryMoveTo. When present, UpdateMovement serves it
        /// before moveTarget.
        /// </summary>
        protected PointF? queuedMove;
        /// <summary>
        /// Knockback state. While knockbackActive holds, UpdateMovement replaces the chosen step
        /// and speed with knockbackVector and knockbackSpeed until knockbackTime runs out.
        /// </summary>
        protected bool knockbackActive;
        protected float knockbackTime;
        protected PointF knockbackVector;
        protected float knockbackSpeed;

        /// <summary>
        /// While stunned, UpdateMovement drops any step unless a knockback is active.
        /// </summary>
        protected bool stunned;
        protected float stunTime;

        public float GetStat(int index)
        {
            if (index >= 0 && index < stats.Length)
            {
                return stats[index];
            }

            return 0f;
        }

        public float[] GetStats()
        {
            return stats;
        }

        /// <summary>
        /// Returns the base array only for PlayerCharacter instances. All other units get null.
        /// </summary>
        public float[] GetBaseStats()
        {
            var player = this as PlayerCharacter;
            return player != null ? baseStats : null;
        }

        public void SetStat(int index, float value)
        {
            if (index >= 0 && index < stats.Length)
            {
                stats[index] = value;
            }
        }

        private float mass = 1f;

        public float Mass
        {
            get { return mass; }
            set { mass = value; }
        }

        /// <summary>
        /// Stays -1 unless a derived class assigns it through the protected setter.
        /// </summary>
        private int monsterId = -1;

        public int monsterID
        {
            get { return monsterId; }
            protected set { monsterId = value; }
        }

        public bool isHidden;

        public virtual long partyID
        {
            get { return -1L; }
        }

        /// <summary>
        /// Shared by all units. The per-unit pathSearchPending flag lets each unit have at most one
        /// search queued or running at a time.
        /// </summary>
        private static SmartThreadPool pathFinderPool;
        private bool pathSearchPending;

        /// <summary>
        /// syncTimer counts down between periodic UnitMove resends. lastSentVelocity is the
        /// velocity in the most recent send, used to detect changes.
        /// </summary>
        private float syncTimer;
        private PointF lastSentVelocity;
        private PointF velocity;

        /// <summary>
        /// Unit step vectors for the four directions, with positive Y pointing down.
        /// </summary>
        private static readonly PointF LeftVector = new PointF(-1f, 0f);
        private static readonly PointF RightVector = new PointF(1f, 0f);
        private static readonly PointF DownVector = new PointF(0f, 1f);
        private static readonly PointF UpVector = new PointF(0f, -1f);

        /// <summary>
        /// CreateScriptUnit is virtual and runs before Id, Kind and Context are assigned. An
        /// override may therefore rely only on its context argument. The unit also listens to its
        /// own events.
        /// </summary>
        public Unit(UnitKind kind, GameInstance context)
        {
            AddListener(this);

            ScriptUnit = CreateScriptUnit(context);

            lock (idLock)
            {
                Id = ++nextId;
            }

            Kind = kind;
            Context = context;
        }

        protected virtual ScriptUnit CreateScriptUnit(GameInstance context)
        {
            return new ScriptUnit(context.scriptManager, this);
        }

        /// <summary>
        /// Sends a single type-23 GotEventCommand carrying this unit's Id and the value to everyone
        /// on the field. It does nothing while the unit is on no field.
        /// </summary>
        public void SendTargetedCommand(int value)
        {
            var command = new GameMapEventCommand
            {
                @type = 23
            };
            Helpers.SetArg(command, StringTable.GetString237(), Id);
            Helpers.SetArg(command, StringTable.GetString625(), value);

            var message = new GotEventCommand();
            message.commands.Add(command);

            field?.Broadcast(PacketType.GotEventCommand, message, null);
        }

        /// <summary>
        /// Works like SendTargetedCommand but uses command type 101.
        /// </summary>
        public void SendEffectCommand(int value)
        {
            var command = new GameMapEventCommand
            {
                @type = 101
            };
            Helpers.SetArg(command, StringTable.GetString237(), Id);
            Helpers.SetArg(command, StringTable.GetString625(), value);

            var message = new GotEventCommand();
            message.commands.Add(command);

            field?.Broadcast(PacketType.GotEventCommand, message, null);
        }

        /// <summary>
        /// Sends a type-102 command that carries only this unit's Id.
        /// </summary>
        public void SendResetCommand()
        {
            var command = new GameMapEventCommand
            {
                @type = 102
            };
            Helpers.SetArg(command, StringTable.GetString237(), Id);

            var message = new GotEventCommand();
            message.commands.Add(command);

            field?.Broadcast(PacketType.GotEventCommand, message, null);
        }

        /// <summary>
        /// The result is clamped to 0..maxHP. For example, with Health 90 and maxHP 100, adding 25
        /// gives 100, and adding -200 gives 0. A snapshot is broadcast only when the value actually
        /// changed and notify is true. Reaching 0 here does not kill the unit.
        /// </summary>
        public void AddHealth(long amount, bool notify = true)
        {
            var previous = Health;
            Health = Math.Max(0L, Math.Min(Health + amount, maxHP));
            if (previous != Health)
            {
                if (notify)
                {
                    SendUnitUpdate(0u, false);
                }
            }
        }

        /// <summary>
        /// Same clamping and notify rule as AddHealth, applied to Mana and maxMP.
        /// </summary>
        public void AddMana(long amount, bool notify = true)
        {
            var previous = Mana;
            Mana = Math.Max(0L, Math.Min(Mana + amount, maxMP));
            if (previous != Mana)
            {
                if (notify)
                {
                    SendUnitUpdate(0u, false);
                }
            }
        }

        public virtual void OnMessage(Packet packet)
        {
        }

        public virtual void OnNetMessage(NetMessage message)
        {
        }

        public virtual void OnRawData(byte[] data)
        {
        }

        public virtual void OnProtocolMessage(PacketType type, IExtensible message)
        {
        }

        /// <summary>
        /// Builds the network view of the unit. Flag bit 1 adds the base section carrying mass, and
        /// bit 4 adds one state per buff. Other bits have no effect here. HP and MP values are cast
        /// from long to int.
        /// </summary>
        public virtual GameData.Unit ToSnapshot(uint flags = 0u)
        {
            var snapshot = new GameData.Unit
            {
                id = Id,
                @type = (int)Kind,
                name = Name,
                nameColor = nameColor,
                imageID = ImageId,
                posX = Position.X,
                posY = Position.Y,
                dirX = Direction.X,
                dirY = Direction.Y,
                fixDirection = FixDirection,

                moveSpeed = IsDead ? 0 : MoveSpeed,
                collisionTag = CollisionTag,

                maxHP = (int)maxHP,
                maxMP = (int)maxMP,
                hp = (int)Health,
                mp = (int)Mana,

                autoMove = autoMove,

                walkAction = WalkAction,
                idleAction = IdleAction,

                teamTag = this.teamTag,

                dead = IsDead,
                level = this.GetLevel()
            };
            if (ImagePart != null)
            {
                snapshot.imagePartX = (uint)ImagePart.Value.X;
                snapshot.imagePartY = (uint)ImagePart.Value.Y;
                snapshot.imagePartWidth = (uint)ImagePart.Value.Width;
                snapshot.imagePartHeight = (uint)ImagePart.Value.Height;
            }

            // Bit 1 is used by no sender in this class.
            if ((flags & 1u) != 0u)
            {
                snapshot.@base = new UnitBase
                {
                    mass = Mass
                };
            }

            // Bit 4 is what AddBuffFull, RemoveBuff and RemoveAllBuffs pass after a buff change.
            if ((flags & 4u) != 0u)
            {
                snapshot.buffs = new UnitBuffs();
                foreach (var buff in Buffs)
                {
                    snapshot.buffs.buffs.Add(buff.CreateState());
                }
            }

            return snapshot;
        }

        /// <summary>
        /// Only records the field. Broadcasts and collision checks from then on go to this map.
        /// </summary>
        public virtual void AttachToField(MapInstance mapInstance)
        {
            currentField = mapInstance;
        }

        /// <summary>
        /// The field is cleared only when the caller detaches from the current map, so a late
        /// detach from an old map cannot clear a newer one. The movement queue is cleared either
        /// way.
        /// </summary>
        public virtual void DetachFromField(MapInstance mapInstance)
        {
            if (currentField == mapInstance)
            {
                currentField = null;
            }
            ClearMovePath();
        }

        /// <summary>
        /// Each buff in turn transforms the amount through ResolveAmount. Context.ResolveDamage may
        /// then change the amount, the critical flag and the visible flag. The result is floored at
        /// 0.
        /// </summary>
        public virtual long ApplyDamageModifiers(Unit attacker, long damage, int skillId, ref bool critical, ref bool visible, int attackType = -1)
        {
            foreach (var buff in Buffs)
            {
                damage = buff.ResolveAmount(attacker, damage);
            }

            (damage, critical, visible) = Context.ResolveDamage(attacker, this, damage, skillId, critical, visible, attackType);
            return Math.Max(0L, damage);
        }

        /// <summary>
        /// Dead targets ignore hits. Damage from a Pet is credited to its master. A hit that
        /// resolves to 0 is still broadcast and still reaches OnDamaged.
        /// </summary>
        public virtual void TakeDamage(Unit attacker, long damage, int skillId, bool critical, bool visible = true, int attackType = -1)
        {
            if (IsDead)
            {
                return;
            }

            if (attacker is Pet)
            {
                attacker = (attacker as Pet).master;
            }

            damage = ApplyDamageModifiers(attacker, damage, skillId, ref critical, ref visible, attackType);
            // ApplyDamageModifiers is virtual, so this returns early if an override yields a
            // negative amount.
            if (damage < 0L)
            {
                return;
            }

            // Locking on this serialises concurrent hits. It is the same lock the path-search code
            // uses.
            lock (this)
            {
                if (attacker != null)
                {
                    AtomicInteger counter;
                    if (!damageByAttacker.TryGetValue(attacker.Id, out counter))
                    {
                        damageByAttacker[attacker.Id] = counter = new AtomicInteger(MemoryOrder.SeqCst, false);
                    }
                    // Credit is capped at the remaining health. For example, with Health 30, a
                    // 50-point hit credits 30 to the attacker.
                    counter.Store(counter.Value + (int)Math.Min(Health, damage), MemoryOrder.SeqCst);
                }

                Health -= damage;

                // damage is clipped to int.MaxValue for the int field, while damageLong carries
                // the full value.
                field?.Broadcast(PacketType.UnitAttacked, new UnitAttacked
                {
                    targetID = Id,
                    damage = (int)Math.Min(int.MaxValue, damage),
                    damageLong = damage,
                    dataSkillID = skillId,
                    critical = critical,
                    hp = (int)Health,
                    visible = visible
                }, null);

                OnDamaged(attacker, damage, skillId, critical);

                // Health is reset to 0 before Kill runs. The snapshot sent afterwards then shows
                // dead with a move speed of 0.
                if (Health <= 0L)
                {
                    Health = 0L;
                    Kill(attacker);
                    SendUnitUpdate(0u, false);
                }
            }
        }

        protected virtual void OnDamaged(Unit attacker, long damage, int skillId, bool critical)
        {
        }

        /// <summary>
        /// The unit is marked dead and its damage credit is cleared before either event is emitted,
        /// so listeners see an empty table. Straight-line and tile targets are dropped, but
        /// pathQueue and currentPath are not touched. UnitKilled goes to this unit's own listeners,
        /// and UnitDied goes to the game context.
        /// </summary>
        public virtual void Kill(Unit killer)
        {
            IsDead = true;
            damageByAttacker.Clear();

            ResetMoveState();

            Emit(PacketId.UnitKilled, new AttackEvent
            {
                target = this,
                attacker = killer
            });

            Context.Emit(PacketId.UnitDied, new AttackEvent
            {
                target = this,
                attacker = killer
            });
        }

        public virtual bool CanBeAttackedBy(Unit attacker, bool flag)
        {
            return false;
        }

        public virtual void HandleAction(MapEventPage page, MapEvent mapEvent = null, bool flag = false)
        {
        }

        public virtual void ProcessMessage(Packet packet)
        {
        }

        /// <summary>
        /// Timers are decremented first, so a knockback or stun that expires this frame no longer
        /// affects this frame's movement.
        /// </summary>
        public virtual void Update(float deltaTime)
        {
            if (knockbackActive)
            {
                knockbackTime -= deltaTime;
                if (knockbackTime <= 0f)
                {
                    knockbackActive = false;
                }
            }

            if (stunned)
            {
                stunTime -= deltaTime;
                if (stunTime <= 0f)
                {
                    stunned = false;
                }
            }

            if (autoMove)
            {
                // UpdateMovement handles the straight-line and tile targets. The code below
                // handles scripted commands independently of it.
                UpdateMovement(deltaTime);

                if (currentPath != null)
                {
                    // A MovementCommand signals that it has finished by returning false from Tick.
                    // The next one is picked up on a later frame.
                    if (!currentPath.Tick(this, deltaTime))
                    {
                        currentPath = null;
                    }
                }
                else if (currentField != null && currentField.playerCount > 0)
                {
                    // Apply runs once, when a command becomes current. Tick then runs every frame
                    // after that.
                    if (!pathQueue.IsEmpty && pathQueue.TryDequeue(out currentPath))
                    {
                        currentPath.Apply(this);
                    }
                    else if (pathNodes.Count > 0)
                    {
                        foreach (MovementCommand node in pathNodes)
                        {
                            pathQueue.Enqueue(node);
                        }
                    }
                }
            }

            if (Buffs.Count > 0)
            {
                // Iterates Buffs.Snapshot() rather than Buffs itself.
                foreach (Buff buff in Buffs.Snapshot())
                {
                    buff.Tick(deltaTime);
                }
            }
        }

        /// <summary>
        /// fixPosition is true only from SetPosition and from WarpTo within the same map.
        /// </summary>
        public void SendUnitUpdate(uint flags = 0u, bool fixPosition = false)
        {
            field?.Broadcast(PacketType.UnitUpdated, new UnitUpdated
            {
                unit = ToSnapshot(flags),
                fixPosition = fixPosition
            }, null);
        }

        public void SetPosition(PointF position)
        {
            Position = position;
            SendUnitUpdate(0u, true);
        }

        /// <summary>
        /// An unknown skill id skips the costs and traits but is still broadcast. Costs are clamped
        /// at 0 without sending a snapshot. Because a trigger is passed, ApplyTraits skips its
        /// stat-modifying branch, so the stats argument changes nothing there.
        /// </summary>
        public void UseSkill(int skillId, PointF direction, PointF? origin = null)
        {
            var skill = Helpers.GetOrDefault(Context.data.skills, skillId, (GameSkill)null);
            if (skill != null)
            {
                Health = Math.Max(0L, Health - skill.consumeHP);
                Mana = Math.Max(0L, Mana - skill.consumeMP);

                ApplyTraits(Context, this, skill.traits, new GameEvent(PacketId.SkillUsed, null), stats, null, null, null);
            }

            var seed = Helpers.RandomIntAtLeast(0, 1073741824);

            // The origin defaults to the current position. Both origin and position are truncated
            // to int.
            field?.Broadcast(PacketType.UnitShotSkill, new UnitShotSkill
            {
                unitID = Id,
                dataSkillID = skillId,
                posX = origin == null ? (int)Position.X : (int)origin.Value.X,
                posY = origin == null ? (int)Position.Y : (int)origin.Value.Y,
                dirX = (int)(direction.X * 10f),
                dirY = (int)(direction.Y * 10f),
                checkAttacked = true,
                randSeed = seed
            }, null);
        }

        /// <summary>
        /// If the unit is on a different map, including when it is on no map, target.AddUnit
        /// performs the move. On the same map, only the position changes and a forced-position
        /// snapshot is sent.
        /// </summary>
        public void WarpTo(MapInstance target, PointF position)
        {
            if (field != target)
            {
                target.AddUnit(this, position);
            }
            else
            {
                Position = position;
                SendUnitUpdate(0u, true);
            }
        }

        /// <summary>
        /// HP and MP are refilled only when the unit was dead. A living unit is simply warped.
        /// </summary>
        public void Respawn(MapInstance target, PointF position)
        {
            if (IsDead)
            {
                IsDead = false;
                Health = maxHP;
                Mana = maxMP;
            }

            WarpTo(target, position);
        }

        public void SendChatText(string text, uint color = 4294967295u)
        {
            field?.Broadcast(PacketType.Say, new Say
            {
                unitID = Id,
                name = Name,
                text = text,
                color = color
            }, null);
        }

        /// <summary>
        /// Default for units without custom values. Derived classes supply real storage.
        /// </summary>
        public virtual long GetCustomValue(int key)
        {
            return -1L;
        }

        public virtual void SetCustomValue(int key, long value)
        {
        }

        public virtual string GetCustomText(int key)
        {
            return null;
        }

        public virtual bool TrySetCustomText(int key, string text)
        {
            return false;
        }

        public virtual bool TryCheckCondition(string name, int value)
        {
            return false;
        }

        public virtual void OnCustomEvent(string name, int value, bool flag)
        {
        }

        /// <summary>
        /// Drains pending commands and drops the current and repeating ones. autoMove, moveTarget
        /// and queuedMove are left unchanged.
        /// </summary>
        public virtual void ClearMovePath()
        {
            while (!pathQueue.IsEmpty)
            {
                pathQueue.TryDequeue(out var removed);
            }

            currentPath = null;
            pathNodes.Clear();
        }

        /// <summary>
        /// pathNodes is reset, but commands already in pathQueue stay, so the new commands run
        /// after them. An empty list turns auto-move off, and any commands turn it on. An element
        /// that is not an EventCommand reaches MovementCommand as null.
        /// </summary>
        public void SetMovePath(JsonArray commands, bool flag, bool repeat, float speed)
        {
            pathNodes.Clear();
            for (int i = 0; i < commands.Count; i++)
            {
                var node = new MovementCommand(commands[i] as EventCommand, flag, speed);
                pathQueue.Enqueue(node);

                if (repeat)
                {
                    pathNodes.Add(node);
                }
            }

            autoMoveEnabled = commands.Count > 0;
        }

        /// <summary>
        /// Any exception from parsing the JSON argument or from SetMovePath is swallowed, so a
        /// malformed command gives no error to the caller.
        /// </summary>
        public void ApplyMoveCommand(GameMapEventCommand command)
        {
            try
            {
                var parsed = JsonParser.ToParams(Helpers.GetArg(command, StringTable.GetString2478(), (string)null));
                SetMovePath(parsed as JsonArray, Helpers.GetArg(command, StringTable.GetString2479(), false), Helpers.GetArg(command, StringTable.GetString2480(), false), ActionSpeed);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Indexes 0 to 4 map to 10 plus 30 times the index, so 3 gives 100. Any other index,
        /// including negative ones, gives 160.
        /// </summary>
        public static int GetSpawnSpacing(int index)
        {
            switch (index)
            {
                case 0:
                    {
                        return 10;
                    }
                case 1:
                    {
                        return 40;
                    }
                case 2:
                    {
                        return 70;
                    }
                case 3:
                    {
                        return 100;
                    }
                case 4:
                    {
                        return 130;
                    }
            }

            return 160;
        }

        /// <summary>
        /// Levels 0 to 4 map to 2, 1.5, 1, 0.25 and 0. Any other level gives 0.2.
        /// </summary>
        public static float GetSpeedScale(int level)
        {
            switch (level)
            {
                case 0:
                    {
                        return 2f;
                    }
                case 1:
                    {
                        return 1.5f;
                    }
                case 2:
                    {
                        return 1f;
                    }
                case 3:
                    {
                        return 0.25f;
                    }
                case 4:
                    {
                        return 0f;
                    }
            }

            return 0.2f;
        }

        /// <summary>
        /// Converts a tile to its pixel target. X is the tile's horizontal centre, tile.X*32+16. Y
        /// is tile.Y*32-16, or tile.Y*32-31.9 when dpadType is 2. For example, tile (3,5) gives
        /// (112,144), or (112,128.1) when dpadType is 2.
        /// </summary>
        public bool MoveToTile(Point tile, bool updateTarget = true, bool avoidBlocked = true, bool runAsync = true)
        {
            if (Context.data.dpadType == 2)
            {
                return FindPathAsync(new PointF(tile.X * 32 + 16, tile.Y * 32 - 31.9f), updateTarget, avoidBlocked, runAsync);
            }
            return FindPathAsync(new PointF(tile.X * 32 + 16, tile.Y * 32 - 16), updateTarget, avoidBlocked, runAsync);
        }

        /// <summary>
        /// Fails when the unit is on no field or the tile is blocked. Otherwise it sets a one-tile
        /// path and the matching pixel target without searching. If the tile is more than one step
        /// away, UpdateMovement will still call FindPathAsync.
        /// </summary>
        public bool BeginPathTo(Point tile)
        {
            if (field == null || field?.IsBlockedMirrored(tile.X, tile.Y, passThroughBlocks, passThroughUnits) == true)
            {
                return false;
            }

            pathTiles = new LinkedList<TileKey>();
            pathTiles.AddLast((targetTile2 = new TileKey(tile.X, tile.Y)).Value);

            if (Context.data.dpadType == 2)
            {
                moveTarget = new PointF(tile.X * 32 + 16, tile.Y * 32 - 31.9f);
            }
            else
            {
                moveTarget = new PointF(tile.X * 32 + 16, tile.Y * 32 - 16);
            }

            return true;
        }

        protected long lastPathKey;
        protected int pathStep;

        /// <summary>
        /// key identifies one move request. A new key resets pathStep to 0, so the first attempt
        /// walks straight. After a stall, OnMoveStalled sets pathStep to 1, and later calls with
        /// the same key switch to path finding when the current model enables smart path finding.
        /// </summary>
        public bool TryMoveTo(long key, PointF target)
        {
            if (lastPathKey != key)
            {
                pathStep = 0;
            }
            lastPathKey = key;

            if (pathStep == 0 || !ModelRefresher.GetInstance().CurrentModel.enableSmartPathFinding)
            {
                SetQueuedMove(target);
                return true;
            }

            return FindPathAsync(target);
        }

        /// <summary>
        /// The pool is fixed at eight threads for every unit in the process.
        /// </summary>
        static Unit()
        {
            pathFinderPool = new SmartThreadPool();
            pathFinderPool.MinThreads = 8;
            pathFinderPool.MaxThreads = 8;
        }

        /// <summary>
        /// Returns false only when the unit is on no field. Otherwise it returns true or the result
        /// of stepping along an existing path. A new search reports its result later, through
        /// targetTile2 and moveTarget.
        /// </summary>
        public bool FindPathAsync(PointF target, bool updateTarget = true, bool avoidBlocked = true, bool runAsync = true)
        {
            if (field == null)
            {
                return false;
            }

            // With dpadType 2 the target Y is snapped to its tile's top edge plus 0.1. For
            // example, Y 150 becomes 4*32+0.1, which is 128.1.
            if (Context.data.dpadType == 2)
            {
                target.Y = (float)(Math.Floor(target.Y / 32f)) * 32f + 0.1f;
            }

            // The start tile is captured before the lock and reused by the background search.
            var start = tilePos;
            var targetX = Helpers.FloatDivideTowardZero(target.X, 32);
            var targetY = Helpers.FloatDivideTowardZero(target.Y, 32);

            lock (this)
            {
                // If the target lies in the same tile as the current moveTarget, only the pixel
                // point is replaced and no new search starts.
                if (updateTarget)
                {
                    if (moveTarget != null)
                    {
                        if (Helpers.FloatDivideTowardZero(moveTarget.Value.X, 32) == targetX && Helpers.FloatDivideTowardZero(moveTarget.Value.Y, 32) == targetY)
                        {
                            moveTarget = target;
                            return true;
                        }
                    }

                    moveTarget = target;
                }

                // For a blocked target, squares of radius 1 to 3 are scanned, column by column
                // from left to right and top to bottom within each column. The first free tile
                // becomes the target, and its centre uses the -16 Y offset whatever the dpadType.
                // If none is free, the blocked tile is searched for anyway.
                if (avoidBlocked)
                {
                    if (field?.IsBlockedMirrored(targetX, targetY, passThroughBlocks, passThroughUnits) == true)
                    {
                        var found = false;

                        const int searchRadius = 3;

                        for (int radius = 1; radius <= searchRadius; radius++)
                        {
                            for (int x = targetX - radius; !found && x <= targetX + radius; x++)
                            {
                                for (int y = targetY - radius; !found && y <= targetY + radius; y++)
                                {
                                    if (!field.IsBlockedMirrored(x, y, passThroughBlocks, passThroughUnits))
                                    {
                                        targetX = x;
                                        targetY = y;
                                        found = true;
                                        moveTarget = new PointF(x * 32 + 16, y * 32 - 16);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // If the unit stands on a tile of the existing path, the next tile becomes the
                // target with no search. On the last tile, both targets are cleared and false is
                // returned.
                if (pathTiles != null && targetTile2 != null)
                {
                    for (var node = pathTiles?.First; node != null; node = node.Next)
                    {
                        if (node.Value.Column == start.X && node.Value.Row == start.Y)
                        {
                            node = node.Next;
                            if (node != null)
                            {
                                targetTile2 = node.Value;
                            }
                            else
                            {
                                moveTarget = null;
                                targetTile2 = null;
                            }

                            return targetTile2 != null;
                        }
                    }
                }

                // A search already in flight absorbs this request. Its own result will apply.
                if (pathSearchPending)
                {
                    return true;
                }
                pathSearchPending = true;

                // Clearing the next tile stops UpdateMovement from stepping toward a stale tile
                // while the search runs.
                targetTile2 = null;
            }

            // The search runs outside the lock using the captured start and target. field is read
            // when the search runs, so a unit that has left its map gets a null path and its
            // target is cleared.
            var search = new WorkItemCallback((state) =>
                {
                    var path = field?.FindPathMirrored(start.X, start.Y, targetX, targetY, passThroughBlocks, passThroughUnits);
                    lock (this)
                    {
                        pathSearchPending = false;

                        pathTiles = path;
                        // The first tile of the new path becomes the next step. An empty or
                        // missing path stops tile movement by clearing moveTarget.
                        targetTile2 = pathTiles?.FirstOrDefault();
                        if (targetTile2 == null)
                        {
                            moveTarget = null;
                        }
                    }

                    return null;
                });

            // With runAsync false, the search runs on the caller's thread. lock is reentrant for
            // that thread.
            if (runAsync)
            {
                pathFinderPool.QueueWorkItem(search);
            }
            else
            {
                search.Invoke(null);
            }

            return true;
        }

        /// <summary>
        /// Clears the three movement targets. pathTiles and scripted commands are left unchanged.
        /// </summary>
        public void ResetMoveState()
        {
            targetTile2 = null;
            queuedMove = null;

            moveTarget = null;
        }

        /// <summary>
        /// Probes a point 4 pixels along the given direction from a spot 12 pixels below Position.
        /// It returns true when that tile is on a field and not blocked, and false when the unit is
        /// on no field.
        /// </summary>
        protected bool IsBlockedAhead(float dirX, float dirY)
        {
            var probe = Position;
            probe.X += dirX * 4f;
            probe.Y += 12f + dirY * 4f;

            return field != null && !field.IsBlockedMirrored((int)probe.X / 32, (int)probe.Y / 32, passThroughBlocks, passThroughUnits);
        }

        /// <summary>
        /// A new queued target also clears a previous stall.
        /// </summary>
        public void SetQueuedMove(PointF target)
        {
            queuedMove = target;
            moveStalled = false;
        }

        /// <summary>
        /// The default stall handling drops the queued target and sets pathStep to 1, which moves
        /// the next TryMoveTo with the same key to path finding.
        /// </summary>
        protected virtual void OnMoveStalled()
        {
            queuedMove = null;
            pathStep = 1;
        }

        /// <summary>
        /// Chooses at most one axis step per frame, applies knockback and stun, moves unless the
        /// destination tile is blocked, updates facing, and decides whether to broadcast.
        /// </summary>
        protected void UpdateMovement(float deltaTime)
        {
            {
                PointF? step = null;
                float speed = MoveSpeed;

                if (queuedMove != null)
                {
                    var queued = queuedMove.Value;

                    // Axes are tried in order: right, left, down, up. Each needs a gap above 24
                    // pixels and a free tile ahead. For example, a target 100 pixels right and 50
                    // down with the right side open steps right. Within 24 pixels on both axes, or
                    // blocked on every needed axis, the move counts as stalled, which also ends a
                    // move that has arrived.
                    if (queued.X - Position.X > 24f && IsBlockedAhead(1f, 0f))
                    {
                        step = RightVector;
                    }
                    else if (queued.X - Position.X < -24f && IsBlockedAhead(-1f, 0f))
                    {
                        step = LeftVector;
                    }
                    else if (queued.Y - Position.Y > 24f && IsBlockedAhead(0f, 1f))
                    {
                        step = DownVector;
                    }
                    else if (queued.Y - Position.Y < -24f && IsBlockedAhead(0f, -1f))
                    {
                        step = UpVector;
                    }
                    else
                    {
                        if (!moveStalled)
                        {
                            moveStalled = true;
                            OnMoveStalled();
                        }
                    }
                }
                else if (moveTarget != null)
                {
                    var target = moveTarget.Value;
                    var current = Position;

                    // X uses an int cast and Y uses the helper when converting the target to a
                    // tile.
                    var tileX = tilePos.X;
                    var tileY = tilePos.Y;
                    var targetX = (int)(target.X) / 32;
                    var targetY = Helpers.FloatDivideTowardZero(target.Y, 32);
                    if (tileX != targetX || tileY != targetY)
                    {
                        var curTile = targetTile2;
                        // A new search, which keeps the target unchanged, starts when there is no
                        // next tile, when the unit already stands on it, or when it is more than
                        // one tile away by Manhattan distance.
                        if (curTile == null || (tileX == curTile.Value.Column && tileY == curTile.Value.Row) ||
                            Math.Abs(curTile.Value.Column - tileX) + Math.Abs(curTile.Value.Row - tileY) > 1)
                        {
                            FindPathAsync(target, false);
                        }

                        var nextTile = targetTile2;
                        if (nextTile != null)
                        {
                            step = GetStepDirection(nextTile.Value);
                        }
                    }
                    else if (target.X - current.X >= 4f)
                    {
                        step = RightVector;
                    }
                    else if (target.X - current.X <= -4f)
                    {
                        step = LeftVector;
                    }
                    else if (target.Y - current.Y >= 4f)
                    {
                        step = DownVector;
                    }
                    else if (target.Y - current.Y <= -4f)
                    {
                        step = UpVector;
                    }
                    else
                    {
                        ResetMoveState();
                    }
                }

                // Knockback overrides any chosen step and speed, even when no move was requested.
                // Stun only cancels steps.
                if (knockbackActive)
                {
                    step = knockbackVector;
                    speed = knockbackSpeed;
                }
                else if (stunned)
                {
                    step = null;
                }

                if (step != null)
                {
                    velocity.X = step.Value.X * speed;
                    velocity.Y = step.Value.Y * speed;

                    var newPos = new PointF(Position.X + velocity.X * deltaTime, Position.Y + velocity.Y * deltaTime);
                    // Only the tile containing the new position is checked. A blocked move zeroes
                    // velocity and, for queued moves only, triggers a single stall.
                    if (field != null && field.IsBlockedMirrored((int)newPos.X / 32, (int)newPos.Y / 32, passThroughBlocks, passThroughUnits))
                    {
                        step = null;
                        velocity.X = velocity.Y = 0f;

                        if (queuedMove != null && !moveStalled)
                        {
                            moveStalled = true;
                            OnMoveStalled();
                        }
                    }
                    else
                    {
                        Position = newPos;
                    }
                }
                else
                {
                    velocity.X = velocity.Y = 0f;
                }

                // Moving sets bit 1 of stateFlags through SetDirection. Not moving clears it and
                // also drops queuedMove.
                if (step != null)
                {
                    SetDirection(step.Value);
                }
                else
                {
                    StopMoving();
                }

                // A UnitMove goes out whenever velocity changes, and every 0.5 seconds while bit 1
                // is set. A unit walking steadily therefore sends about two packets per second,
                // and an idle unit sends none.
                syncTimer -= deltaTime;
                if (Math.Abs(lastSentVelocity.X - velocity.X) > float.Epsilon || Math.Abs(lastSentVelocity.Y - velocity.Y) > float.Epsilon || (stateFlags & 1) != 0 && syncTimer < 0f)
                {
                    lastSentVelocity = velocity;
                    syncTimer = 0.5f;
                    SendMovementUpdate(0);
                }
            }
        }

        /// <summary>
        /// Uses command 1, whereas changes detected in UpdateMovement send command 0.
        /// </summary>
        public void RequestMovementSync()
        {
            SendMovementUpdate(1);
        }

        protected void SendMovementUpdate(int command)
        {
            if (field == null)
            {
                return;
            }

            // The direction bits are: left 2, right 1, up 8, down 4. For example, facing (0,-1)
            // gives 8, and (1,1) gives 5. Near-zero components set no bit.
            var directionBits = 0;
            if (Direction.X < -float.Epsilon)
            {
                directionBits |= 2;
            }
            else if (Direction.X > float.Epsilon)
            {
                directionBits |= 1;
            }

            if (Direction.Y < -float.Epsilon)
            {
                directionBits |= 8;
            }
            else if (Direction.Y > float.Epsilon)
            {
                directionBits |= 4;
            }

            field?.Broadcast(PacketType.UnitMove, new UnitMove
            {
                unitID = Id,
                state = stateFlags,
                timestamp = GameManager.GetInstance().GetCurrentTime(),
                command = command,
                posX = (int)Position.X,
                posY = (int)Position.Y,
                velX = velocity.X,
                velY = velocity.Y,
                direction = directionBits
            }, null);
        }

        public void SetDirection(PointF direction)
        {
            SetDirectionXY(direction.X, direction.Y);
        }

        /// <summary>
        /// Ignored for units with no move speed. When bit 1 is already set and the direction is
        /// unchanged, nothing is written.
        /// </summary>
        public void SetDirectionXY(float x, float y)
        {
            if (MoveSpeed <= 0)
            {
                return;
            }

            if ((stateFlags & 1) != 0 && Math.Abs(Direction.X - x) < float.Epsilon && Math.Abs(Direction.Y - y) < float.Epsilon)
            {
                return;
            }

            Direction.X = x;
            Direction.Y = y;
            stateFlags |= 1;
        }

        /// <summary>
        /// Always drops the queued target. The flag is cleared only if it was set.
        /// </summary>
        public void StopMoving()
        {
            queuedMove = null;

            if ((stateFlags & 1) == 0)
            {
                return;
            }

            stateFlags &= ~1;
        }

        /// <summary>
        /// Targets the tile centre using the same Y offset rule as MoveToTile. An axis counts as
        /// done only when the unit is in the tile's column or row and within 4 pixels of the
        /// centre. X is resolved before Y. A fully aligned unit gets the zero vector, which moves
        /// it nowhere.
        /// </summary>
        private PointF GetStepDirection(TileKey tile)
        {
            var centerX = tile.Column * 32 + 16;
            var centerY = Context.data.dpadType == 2 ? tile.Row * 32 - 31.9f : tile.Row * 32 - 16;
            var position = Position;

            var current = tilePos;
            if (current.X != tile.Column || Math.Abs(centerX - position.X) > 4f)
            {
                if (centerX > position.X)
                {
                    return new PointF(1f, 0f);
                }
            }

            if (current.X != tile.Column || Math.Abs(centerX - position.X) > 4f)
            {
                if (centerX < position.X)
                {
                    return new PointF(-1f, 0f);
                }
            }

            if (current.Y != tile.Row || Math.Abs(centerY - position.Y) > 4f)
            {
                if (centerY > position.Y)
                {
                    return new PointF(0f, 1f);
                }
            }

            if (current.Y != tile.Row || Math.Abs(centerY - position.Y) > 4f)
            {
                if (centerY < position.Y)
                {
                    return new PointF(0f, -1f);
                }
            }

            return default(PointF);
        }

        /// <summary>
        /// The buff methods call this after a change when recalculate is true. The base does
        /// nothing.
        /// </summary>
        public virtual void OnTick()
        {
        }

        public virtual void RemoveFromField()
        {
            currentField?.RemoveUnit(this);
        }

        /// <summary>
        /// ApplyTraits compares this level against its minimum-level trait.
        /// </summary>
        public virtual int GetLevel()
        {
            return 1;
        }

        /// <summary>
        /// Class id compared by the include and exclude class-list traits in ApplyTraits.
        /// </summary>
        public virtual int GetClassId()
        {
            return -1;
        }

        /// <summary>
        /// For an item use or unequip, looks up the item's data by dataID and runs its traits with
        /// the event as trigger and no stat arrays. Unknown items and other event types are
        /// ignored.
        /// </summary>
        public virtual void HandleEvent(GameEvent gameEvent)
        {
            if (gameEvent.Type == PacketId.ItemUsed)
            {
                var item = gameEvent.Data as TItem;
                if (item == null)
                {
                    return;
                }

                var gameItem = Helpers.GetOrDefault(Context.data.items, item.dataID, (TGameItem)null);
                if (gameItem == null)
                {
                    return;
                }

                ApplyTraits(Context, this, gameItem.traits, gameEvent, null, null, null, null);
            }
            else if (gameEvent.Type == PacketId.ItemUnequipped)
            {
                var item = gameEvent.Data as TItem;
                if (item == null)
                {
                    return;
                }

                var gameItem = Helpers.GetOrDefault(Context.data.items, item.dataID, (TGameItem)null);
                if (gameItem == null)
                {
                    return;
                }

                ApplyTraits(Context, this, gameItem.traits, gameEvent, null, null, null, null);
            }
        }

        /// <summary>
        /// Runs the trait commands in order. It returns false as soon as a class or level
        /// requirement fails, leaving the remaining traits unrun while earlier ones stay applied.
        /// Otherwise it returns true. Trait kinds and argument keys are compared through
        /// StringTable lookups.
        /// </summary>
        public static bool ApplyTraits(GameInstance game, Unit unit, List<GameMapEventCommand> traits, GameEvent? trigger = null, float[] stats = null, float[] baseStats = null, float[] bonusStats = null, TItem item = null, bool recalculate = true, SkillCastInfo castInfo = null)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();

            // In the new stat system, a missing baseStats is cloned from stats, so percentages use
            // the values from before this call. In the old system baseStats is the same array as
            // stats, even if one was passed, so percentages compound with earlier traits in the
            // same call.
            if (game.data.useNewStatSystem)
            {
                if (baseStats == null)
                {
                    if (stats != null)
                    {
                        baseStats = stats.Clone() as float[];
                    }
                }
            }
            else
            {
                baseStats = stats;
            }

            foreach (var trait in traits)
            {
                var traitType = Helpers.GetArg(trait, StringTable.GetString18(), (string)null);

                // Stat traits apply only without a trigger, as in a passive recalculation. With an
                // item, its level must equal the trait's level unless that is 0.
                if (traitType == StringTable.GetString351() && !trigger.HasValue)
                {
                    var statName = Helpers.GetArg(trait, StringTable.GetString125(), (string)null);
                    var requiredLevel = Helpers.GetArg(trait, StringTable.GetString352(), 0);

                    var statIndex = StatCodes.ParseStatName(statName);
                    if (statIndex >= 0 && (item == null || item.level == requiredLevel || requiredLevel == 0))
                    {
                        if (stats != null)
                        {
                            var mode = Helpers.GetArg(trait, StringTable.GetString126(), 0);
                            if (mode == 0)
                            {
                                // Mode 0 adds a percentage of the base value. For example, base
                                // 200 with 15 adds 30. The result is truncated to an integer.
                                stats[statIndex] = (int)(stats[statIndex] + baseStats[statIndex] * Helpers.GetArg(trait, StringTable.GetString128(), 0f) / 100);
                            }
                            else if (mode == 1)
                            {
                                // Mode 1 treats the argument as a percent multiplier. For example,
                                // 120 on base 200 adds 200 × 0.2, which is 40.
                                stats[statIndex] = (int)(stats[statIndex] + (baseStats[statIndex] * (Helpers.GetArg(trait, StringTable.GetString353(), 0f) / 100f - 1)));
                            }
                            else if (mode == 2)
                            {
                                // Mode 2 adds a flat amount, which is also accumulated into
                                // bonusStats when that array is provided.
                                stats[statIndex] = (int)(stats[statIndex] + Helpers.GetArg(trait, StringTable.GetString129(), 0f));
                                if (bonusStats != null)
                                {
                                    bonusStats[statIndex] += Helpers.GetArg(trait, StringTable.GetString129(), 0f);
                                }
                            }
                            else if (mode == 3)
                            {
                                // Mode 3 treats the argument as a plain multiplier. For example,
                                // 1.5 on base 200 adds 100.
                                stats[statIndex] = (int)(stats[statIndex] + (baseStats[statIndex] * (Helpers.GetArg(trait, StringTable.GetString354(), 0f) - 1)));
                            }
                        }
                    }
                }
                else if (traitType == StringTable.GetString555())
                {
                    (unit as PlayerCharacter)?.session.LearnSkill(Helpers.GetArg(trait, StringTable.GetString574(), 0), 1, true, true);
                }
                else if (traitType == StringTable.GetString556())
                {
                    (unit as PlayerCharacter)?.session.ForgetSkill(Helpers.GetArg(trait, StringTable.GetString575(), 0), true);
                }
                else if (traitType == StringTable.GetString1565())
                {
                }
                else if (traitType == StringTable.GetString557())
                {
                    if (unit != null)
                    {
                        // Mode 0 restores a percentage of stat slot 6, so 10 on a value of 500
                        // adds 50. Mode 1 adds a flat amount. Any other mode does nothing.
                        // AddHealth clamps the result and broadcasts it.
                        var mode = Helpers.GetArg(trait, StringTable.GetString576(), 0);
                        if (mode == 0)
                        {
                            var amount = Helpers.GetArg(trait, StringTable.GetString577(), 0);
                            unit.AddHealth((long)(unit.GetStat(6) * amount / 100f), true);
                        }
                        else if (mode == 1)
                        {
                            var amount = Helpers.GetArg(trait, StringTable.GetString578(), 0);
                            unit.AddHealth((long)amount, true);
                        }
                    }
                }
                else if (traitType == StringTable.GetString558())
                {
                    if (unit != null)
                    {
                        // Same as the HP restore, but based on stat slot 7 and applied through
                        // AddMana.
                        var mode = Helpers.GetArg(trait, StringTable.GetString579(), 0);
                        if (mode == 0)
                        {
                            var amount = Helpers.GetArg(trait, StringTable.GetString580(), 0);
                            unit.AddMana((long)(unit.GetStat(7) * amount / 100f), true);
                        }
                        else if (mode == 1)
                        {
                            var amount = Helpers.GetArg(trait, StringTable.GetString581(), 0);
                            unit.AddMana((long)amount, true);
                        }
                    }
                }
                else if (traitType == StringTable.GetString559())
                {
                    // The argument is a percent chance. 25 adds the buff when
                    // Helpers.NextUnitDouble() is below 0.25.
                    if (Helpers.NextUnitDouble() < Helpers.GetArg(trait, StringTable.GetString583(), 0) / 100d)
                    {
                        unit?.AddBuff(Helpers.GetArg(trait, StringTable.GetString582(), 0), true, recalculate, null);
                    }
                }
                else if (traitType == StringTable.GetString560())
                {
                    // Same percent-chance test, here used to remove the buff.
                    if (Helpers.NextUnitDouble() < Helpers.GetArg(trait, StringTable.GetString585(), 0) / 100d)
                    {
                        unit?.RemoveBuff(Helpers.GetArg(trait, StringTable.GetString584(), 0), recalculate);
                    }
                }
                else if (traitType == StringTable.GetString563())
                {
                    // Runs for player units only, and only when the trigger is a kill.
                    if (trigger.HasValue && trigger.Value.Type == PacketId.UnitKilled)
                    {
                        (unit as PlayerCharacter)?.session.RunCommonEvent(Helpers.GetArg(trait, StringTable.GetString590(), 0), true, null);
                    }
                }
                else if (traitType == StringTable.GetString567())
                {
                    if (trigger.HasValue && trigger.Value.Type == PacketId.UnitKilled && !Helpers.GetArg(trait, StringTable.GetString591(), false))
                    {
                        // Borrows a script table, exposes this unit's ScriptUnit under a fixed
                        // key, runs the trait's script text, and returns the table in finally even
                        // if the script throws.
                        var table = game.scriptManager.CreateTable();
                        try
                        {
                            table[StringTable.GetString164()] = unit?.ScriptUnit;
                            game.scriptManager.DoString(Helpers.GetArg(trait, StringTable.GetString567(), (string)null), table);
                        }
                        finally
                        {
                            game.scriptManager.ReturnTable(table);
                        }
                    }
                }
                else if (traitType == StringTable.GetString561())
                {
                    // Item use runs the common event with true and no cast info. Skill use passes
                    // false together with the cast info.
                    if (trigger.HasValue && trigger.Value.Type == PacketId.ItemUsed)
                    {
                        (unit as PlayerCharacter)?.session.RunCommonEvent(Helpers.GetArg(trait, StringTable.GetString586(), 0), true, null);
                    }
                    else if (trigger.HasValue && trigger.Value.Type == PacketId.SkillUsed)
                    {
                        (unit as PlayerCharacter)?.session.RunCommonEvent(Helpers.GetArg(trait, StringTable.GetString586(), 0), false, castInfo);
                    }
                }
                else if (traitType == StringTable.GetString565())
                {
                    if (trigger.HasValue && trigger.Value.Type == PacketId.ItemUsed && !Helpers.GetArg(trait, StringTable.GetString587(), false))
                    {
                        var table = game.scriptManager.CreateTable();
                        try
                        {
                            table[StringTable.GetString164()] = unit?.ScriptUnit;
                            game.scriptManager.DoString(Helpers.GetArg(trait, StringTable.GetString565(), (string)null), table);
                        }
                        finally
                        {
                            game.scriptManager.ReturnTable(table);
                        }
                    }
                    else if (trigger.HasValue && trigger.Value.Type == PacketId.SkillUsed && !Helpers.GetArg(trait, StringTable.GetString587(), false))
                    {
                        var table = game.scriptManager.CreateTable();
                        try
                        {
                            table[StringTable.GetString164()] = unit?.ScriptUnit;
                            game.scriptManager.DoString(Helpers.GetArg(trait, StringTable.GetString565(), (string)null), table);
                        }
                        finally
                        {
                            game.scriptManager.ReturnTable(table);
                        }
                    }
                }
                else if (traitType == StringTable.GetString562())
                {
                    if (trigger.HasValue && trigger.Value.Type == PacketId.ItemUnequipped)
                    {
                        (unit as PlayerCharacter)?.session.RunCommonEvent(Helpers.GetArg(trait, StringTable.GetString588(), 0), true, null);
                    }
                }
                else if (traitType == StringTable.GetString566())
                {
                    if (trigger.HasValue && trigger.Value.Type == PacketId.ItemUnequipped && !Helpers.GetArg(trait, StringTable.GetString589(), false))
                    {
                        var table = game.scriptManager.CreateTable();
                        try
                        {
                            table[StringTable.GetString164()] = unit?.ScriptUnit;
                            game.scriptManager.DoString(Helpers.GetArg(trait, StringTable.GetString566(), (string)null), table);
                        }
                        finally
                        {
                            game.scriptManager.ReturnTable(table);
                        }
                    }
                }
                else if (traitType == StringTable.GetString19())
                {
                    // Exclusion list of comma-separated class ids. A match stops processing with
                    // false. Entries that fail to parse become -1, which matches the base
                    // GetClassId.
                    if (unit != null && Helpers.GetArg(trait, StringTable.GetString19(), StringTable.GetString34()).Split(",".ToCharArray()).Select(text => Helpers.ParseIntOrDefault(text, -1)).Contains(unit.GetClassId()))
                    {
                        return false;
                    }
                }
                else if (traitType == StringTable.GetString20())
                {
                    // Inclusion list: a unit whose class is not listed stops processing with
                    // false.
                    if (unit != null && !Helpers.GetArg(trait, StringTable.GetString20(), StringTable.GetString34()).Split(",".ToCharArray()).Select(text => Helpers.ParseIntOrDefault(text, -1)).Contains(unit.GetClassId()))
                    {
                        return false;
                    }
                }
                else if (traitType == StringTable.GetString564())
                {
                    // Minimum level: a lower GetLevel result stops processing with false.
                    if (unit != null && unit.GetLevel() < Helpers.GetArg(trait, StringTable.GetString564(), 0))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Adds one stack with duration 0 through AddBuffStacked and AddBuffFull.
        /// </summary>
        public Buff AddBuff(int buffId, bool sendUpdate = true, bool recalculate = true, Unit source = null)
        {
            return AddBuffStacked(buffId, 1, sendUpdate, recalculate, source);
        }

        public Buff AddBuffStacked(int buffId, int stacks, bool sendUpdate = true, bool recalculate = true, Unit source = null)
        {
            return AddBuffFull(buffId, stacks, 0L, sendUpdate, recalculate, source);
        }

        /// <summary>
        /// An unknown buff id returns null and changes nothing. A buff already present with the
        /// same dataID is refreshed with the new stacks and skips recalculation. Otherwise a new
        /// Buff is added. The lookup and the add happen under lock(Buffs).
        /// </summary>
        public Buff AddBuffFull(int buffId, int stacks, long duration, bool sendUpdate = true, bool recalculate = true, Unit source = null)
        {
            if (Helpers.GetOrDefault(Context.data.buffs, buffId, (GameBuff)null) == null)
            {
                return null;
            }

            Buff buff;

            lock (Buffs)
            {
                buff = Buffs.FirstOrDefault(existing => existing.dataID == buffId);
                if (buff != null)
                {
                    recalculate = false;
                    buff.Refresh(stacks);
                }
                else
                {
                    Buffs.Add(buff = new Buff(Context, this, buffId, stacks, duration, source));
                }
            }

            if (recalculate)
            {
                OnTick();
            }

            if (sendUpdate)
            {
                SendUnitUpdate(4u, false);
            }

            return buff;
        }

        public bool HasBuff(int buffId)
        {
            return Buffs.Any(existing => existing.dataID == buffId);
        }

        /// <summary>
        /// Removes the first buff with that dataID under the lock and calls Expire after releasing
        /// it. When no buff matches, nothing happens, not even a broadcast.
        /// </summary>
        public void RemoveBuff(int buffId, bool recalculate = true)
        {
            Buff buff;
            lock (Buffs)
            {
                buff = Buffs.FirstOrDefault(existing => existing.dataID == buffId);
                if (buff == null)
                {
                    return;
                }
                Buffs.Remove(buff);
            }

            buff.Expire();

            if (recalculate)
            {
                OnTick();
            }
            SendUnitUpdate(4u, false);
        }

        /// <summary>
        /// Each buff expires while the lock is held, then the collection is cleared. A buff-state
        /// snapshot is broadcast even when there were no buffs.
        /// </summary>
        public void RemoveAllBuffs(bool recalculate = true)
        {
            lock (Buffs)
            {
                foreach (var buff in Buffs)
                {
                    buff.Expire();
                }
                Buffs.Clear();
            }

            if (recalculate)
            {
                OnTick();
            }

            SendUnitUpdate(4u, false);
        }

        /// <summary>
        /// Leaves the field first, then marks the unit destroyed.
        /// </summary>
        public virtual void Destroy()
        {
            RemoveFromField();
            destroyed = true;
        }

        /// <summary>
        /// A new duration replaces the remaining stun rather than adding to it. A duration of 0 or
        /// less lifts the stun. OnStunApplied is not called from here.
        /// </summary>
        public virtual void SetStun(float duration)
        {
            stunTime = duration;
            stunned = duration > 0f;
        }

        public virtual void OnStunApplied(float duration)
        {
        }

        /// <summary>
        /// The push direction is the negated given direction, or the negated facing when none is
        /// given. Speed is distance divided by duration, so 64 over 0.5 seconds gives 128 per
        /// second.
        /// </summary>
        public virtual void ApplyKnockback(float distance, float duration, float? dirX = null, float? dirY = null)
        {
            knockbackTime = duration;
            knockbackActive = duration > 0f;

            if (duration > float.Epsilon)
            {
                knockbackVector.X = !dirX.HasValue ? -Direction.X : -dirX.Value;
                knockbackVector.Y = !dirY.HasValue ? -Direction.Y : -dirY.Value;

                knockbackSpeed = distance / duration;
            }
        }

        /// <summary>
        /// The direction is negated here and again in ApplyKnockback, so the push vector equals the
        /// normalised VectorBetween(source.Position, Position).
        /// </summary>
        public void ApplyKnockbackFrom(Unit source, float distance, float duration)
        {
            var direction = Helpers.Normalize(Helpers.VectorBetween(source.Position, Position));
            ApplyKnockback(distance, duration, -direction.X, -direction.Y);
        }

        /// <summary>
        /// The vector equals the normalised VectorBetween(Position, source.Position). The distance
        /// covered is the current gap minus the given distance, so a gap of 100 with distance 20
        /// covers 80 over 0.5 seconds, which is 160 per second.
        /// </summary>
        public void ApplyRecoilFrom(Unit source, float distance = 0f, float duration = 0.5f)
        {
            var direction = Helpers.Normalize(Helpers.VectorBetween(Position, source.Position));
            distance = Helpers.Distance(source.Position, Position) - distance;
            ApplyKnockback(distance, duration, -direction.X, -direction.Y);
        }
    }
}
