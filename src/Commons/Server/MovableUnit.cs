/*
 * Runs a server-side unit that moves across a field of 32-pixel tiles, takes damage, holds stats
 * and buffs, and broadcasts its state to its field. Each Update tick counts down knockback and
 * stun timers, steers through UpdateMove while auto-move is on, pulls scripted move-path nodes
 * from a queue and updates buffs. StartMoveTo runs path searches on a shared thread pool and
 * writes the result back under a lock on the unit, and UpdateMove reads it from there. Damage goes
 * from AddDamage through HandleDamage (buffs, then the room) into HP, packets and HandleDead. The
 * static ApplyStats walks trait lists to change stats, run events or scripts, or reject an action.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Atomics;
using Commons.Server.Component.Skill;
using Commons.Server.Scripts;
using MoonSharp.Interpreter;
using network;
using ProtoBuf;
using SimpleJSON;
using Amib.Threading;
using static NetworkConstants;

namespace Commons.Server
{
    /// <summary>
    /// Base for every unit kind. Many members are virtual no-ops or fixed defaults (packets,
    /// variables, self switches, level, job, stats refresh) that subclasses such as PlayerUnit
    /// replace.
    /// </summary>
    public class MovableUnit : NekoEventPublisher, NekoEventListener
    {
        /// <summary>
        /// Cast to int for TUnit.type. The first four take 0 to 3 in order, and UNKNOWN is pinned
        /// to -1.
        /// </summary>
        public enum Type
        {
            PLAYER,
            EVENT,
            ENEMY,
            PET,
            UNKNOWN = -1
        }

        /// <summary>
        /// Guards _IDGenerator so that units built on different threads each get a distinct id.
        /// </summary>
        private static readonly object _IDGeneratorLock = new object[] { };
        private static long _IDGenerator = 0;
        /// <summary>
        /// Bit flags tested by HasState and sent whole in UnitMove packets. Go sets bit 1 and Stop
        /// clears it, and while it is set UpdateMove resends movement at least every 0.5 seconds.
        /// </summary>
        protected int state = 0;
        /// <summary>
        /// Current stat values indexed by stat id. GetStat and SetStat check every index against
        /// this length. baseStats has the same length and is only handed out by GetBaseStats for a
        /// PlayerUnit.
        /// </summary>
        protected float[] stats = new float[133];
        protected float[] baseStats = new float[133];
        public readonly long id;
        public readonly Type type;
        public uint nameColor { get; set; } = uint.MaxValue;
        public string imageID;
        public Rectangle? imagePart = null;

        public readonly Room room;
        protected Field _field;
        public string name;
        public PointF position;
        /// <summary>
        /// Facing of the unit. It starts at (0, -1) and is replaced only by Go. HandleStateChanged
        /// turns it into direction bits, and MakeKnockback pushes against it when no direction is
        /// given.
        /// </summary>
        public PointF direction = new PointF(0, -1);
        public bool fixDirection = false;
        /// <summary>
        /// Pixels per second along the axis UpdateMove picks. Go ignores calls while it is zero or
        /// negative, and GetTUnit reports 0 for dead units.
        /// </summary>
        public int moveSpeed = 200;
        public float moveFrequency = 0;
        public uint collisionTag = 0;
        public bool idleAction;
        public bool walkAction = true;
        public bool collideWithUnits = false;
        public bool collideWithMap = true;

        public readonly ScriptUnit scriptUnit;
        /// <summary>
        /// Maps an attacker id to the total damage credited to it. Each hit adds at most the HP
        /// left at that moment, and HandleDead clears the map.
        /// </summary>
        protected ConcurrentDictionary<long, AtomicInteger> _attackers = new ConcurrentDictionary<long, AtomicInteger>();
        /// <summary>
        /// The move-path node being run by Update. It is replaced from movePaths only once Update
        /// on it returns false.
        /// </summary>
        protected MovePathNode _currentMovePath = null;
        /// <summary>
        /// Pixel position that path movement is heading for. StartMoveTo sets it, it is cleared
        /// when no path is found or the unit arrives, and UpdateMove reads it each tick.
        /// </summary>
        protected PointF? _finalMovePos;
        /// <summary>
        /// The next tile to step onto, taken from the latest path search or from
        /// StartMoveToNextTile. UpdateMove steers toward it through GetDirectionToTile.
        /// </summary>
        protected PathTile? _targetTile;
        /// <summary>
        /// The most recent path found. StartMoveTo reuses it, without a new search, when the unit's
        /// current tile lies on it.
        /// </summary>
        private LinkedList<PathTile> _lastPathList;
        private bool _autoMoveEnabled;
        public bool blockedByWall = false;
        public float mass { get; set; } = 1f;
        public int monsterID { get; protected set; } = -1;

        /// <summary>
        /// Straight-line chase target set by GoTarget. It takes priority over _finalMovePos in
        /// UpdateMove and is dropped by Stop, StopMoveTo and HandleBlockedByWall.
        /// </summary>
        protected PointF? _targetPos;
        /// <summary>
        /// Knockback state. While knockbackOn is set, UpdateMove moves along knockbackDir at
        /// knockbackSpeed whatever target it has, until knockbackTimer runs out in Update.
        /// </summary>
        protected bool knockbackOn = false;
        protected float knockbackTimer = 0;
        protected PointF knockbackDir;
        protected float knockbackSpeed;
        /// <summary>
        /// Stun state set by MakeSturn. While turnOn is set, UpdateMove drops any chosen direction,
        /// so the unit stands still until turnTimer runs out.
        /// </summary>
        protected bool turnOn = false;
        protected float turnTimer = 0;
        /// <summary>
        /// Nodes added with loop set. When movePaths runs dry, Update enqueues them all again so
        /// the route repeats.
        /// </summary>
        protected List<MovePathNode> _loopMovePaths = new List<MovePathNode>();
        /// <summary>
        /// Pending move-path nodes. Update dequeues them one at a time, and only while the field
        /// has players.
        /// </summary>
        public readonly ConcurrentQueue<MovePathNode> movePaths = new ConcurrentQueue<MovePathNode>();
        /// <summary>
        /// Active buffs. Add and remove take a lock on the list, and Update iterates a snapshot
        /// from AsArray, so buffs changing during a buff's Update do not break the loop.
        /// </summary>
        public readonly CopyOnWriteArrayList<UnitBuff> buffs = new CopyOnWriteArrayList<UnitBuff>();

        /// <summary>
        /// One pool shared by all units for path searches queued by StartMoveTo.
        /// </summary>
        private static SmartThreadPool _threadPathFinderPool;

        public bool lockUpdatePosition = false;
        /// <summary>
        /// Set while a path search is pending. StartMoveTo returns early during that time instead
        /// of queuing a second search, and the search clears it when done.
        /// </summary>
        private bool _searchingPath;

        static MovableUnit()
        {
            // Fixed at 8 threads, so at most 8 path searches run at once across all units and the
            // rest wait in the queue.
            _threadPathFinderPool = new SmartThreadPool();
            _threadPathFinderPool.MinThreads = 8;
            _threadPathFinderPool.MaxThreads = 8;
        }

        public MovableUnit(Type type, Room room)
        {
            // The unit passes itself to AddListener, which makes it a listener of its own
            // published events.
            AddListener(this);

            // Runs before type and room are assigned below, so an override of CreateScriptUnit
            // must use its room argument rather than this.room.
            scriptUnit = CreateScriptUnit(room);
            lock (_IDGeneratorLock)
            {
                // Ids start at 1 and rise by one for each unit constructed in the process.
                id = ++_IDGenerator;
            }

            this.type = type;
            this.room = room;
        }

        protected virtual ScriptUnit CreateScriptUnit(Room room)
        {
            return new ScriptUnit(room.scriptManager, this);
        }

        /// <summary>
        /// True only when every bit of x is set, so HasState(0) is always true and HasState(3)
        /// needs both bits 1 and 2.
        /// </summary>
        public bool HasState(int x)
        {
            return (state & x) == x;
        }

        public Point tilePos
        {
            // Converts the pixel position to tile coordinates using 32-pixel tiles. Movement and
            // path code compare tiles through this value.
            get { return new Point(Utility.PositiveDivide(position.X, 32), Utility.PositiveDivide(position.Y, 32)); }
        }

        /// <summary>
        /// 接下來開始的移動路徑
        /// </summary>
        public MovePathNode currentMovePath
        {
            get
            {
                return _currentMovePath;
            }
        }

        public Field field
        {
            get { return _field; }
        }

        public long hp { get; set; }
        public long mp { get; set; }
        public long maxHP { get; set; }
        public long maxMP { get; set; }
        public bool dead { get; set; }
        public MovableUnit owner { get; set; }
        public uint teamTag { get; set; }

        public virtual long partyID
        {
            get { return -1; }
        }

        public bool autoMoveEnabled
        {
            get { return _autoMoveEnabled; }
            // Acts only on a real change. It then sends both a full unit update and a movement
            // packet so clients learn the new autoMove flag and the current velocity together.
            set
            {
                if (_autoMoveEnabled == value)
                    return;

                _autoMoveEnabled = value;
                SendUnitUpdated();
                HandleStateChanged(0);
            }
        }

        /// <summary>
        /// 目前上層概略找到的工作移動路線
        /// </summary>
        public PathTile? targetTile
        {
            get { return _targetTile; }
        }

        /// <summary>
        /// 讀取數值
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public float GetStat(int type)
        {
            // Indexes outside 0 to stats.Length - 1 read as 0 instead of throwing.
            if (type >= 0 && type < (this.stats.Length))
            {
                return this.stats[type];
            }

            return 0;
        }

        /// <summary>
        /// 讀取完整的數值陣列
        /// </summary>
        /// <returns></returns>
        public float[] GetStats()
        {
            // Returns the live array, so changes made by a caller change this unit's stats
            // directly.
            return this.stats;
        }

        /// <summary>
        /// 讀取數值
        /// </summary>
        /// <returns></returns>
        public float[] GetBaseStats()
        {
            // Only a PlayerUnit exposes base stats. Every other unit kind gets null, so callers
            // must check for it.
            if (this is PlayerUnit)
            {
                return this.baseStats;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 設定數值
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public void SetStat(int type, float value)
        {
            // Writes outside the array bounds are silently ignored.
            if (type >= 0 && type < (this.stats.Length))
            {
                this.stats[type] = value;
            }
        }

        /// <summary>
        /// 傳送封包到前端（只有PlayerUnit會有反應）
        /// </summary>
        /// <param name="p"></param>
        public virtual void SendPacket(Packet p)
        {
        }

        public virtual void SendPacket(PacketExtensible p)
        {
        }

        public virtual void SendPacket(byte[] bytes)
        {
        }

        public virtual void SendPacket(Packet.Type type, IExtensible ex)
        {
        }

        /// <summary>
        /// Builds the wire snapshot of the unit. Long HP and MP values are cast to int, and a dead
        /// unit reports move speed 0. With flags 0 only the core fields go out, and the BASE and
        /// BUFF bits each add one optional section.
        /// </summary>
        public virtual TUnit GetTUnit(uint flags = 0)
        {
            TUnit tunit = new TUnit
            {
                id = this.id,
                type = (int)this.type,
                name = this.name,
                nameColor = this.nameColor,
                imageID = this.imageID,
                posX = this.position.X,
                posY = this.position.Y,
                dirX = this.direction.X,
                dirY = this.direction.Y,
                fixDirection = this.fixDirection,
                moveSpeed = this.dead ? 0 : this.moveSpeed,
                collisionTag = this.collisionTag,
                maxHP = (int)this.maxHP,
                maxMP = (int)this.maxMP,
                hp = (int)this.hp,
                mp = (int)this.mp,
                autoMove = this._autoMoveEnabled,
                walkAction = this.walkAction,
                idleAction = this.idleAction,
                teamTag = (uint)this.teamTag,
                dead = this.dead,
                level = this.GetLevel(),
            };

            // The image region is sent only when one is set, and each coordinate is cast to uint.
            if (this.imagePart != null)
            {
                tunit.imagePartX = (uint)this.imagePart.Value.X;
                tunit.imagePartY = (uint)this.imagePart.Value.Y;
                tunit.imagePartWidth = (uint)this.imagePart.Value.Width;
                tunit.imagePartHeight = (uint)this.imagePart.Value.Height;
            }

            // The BASE section carries mass.
            if ((flags & (uint)TUnit.Flag.BASE) != 0)
            {
                tunit.@base = new TUnitBase();
                tunit.@base.mass = this.mass;
            }

            // The BUFF section lists every current buff through GetTBuff. SendUnitUpdated asks for
            // it after buffs are added, removed or cleared.
            if ((flags & (uint)TUnit.Flag.BUFF) != 0)
            {
                tunit.buffs = new TUnitBuffs();
                foreach (var buff in buffs)
                {
                    tunit.buffs.buffs.Add(buff.GetTBuff());
                }
            }

            return tunit;
        }

        /// <summary>
        /// Records the field the unit now belongs to. Packets, movement and collision checks all go
        /// through this reference.
        /// </summary>
        public virtual void HandleFieldJoined(Field field)
        {
            this._field = field;
        }

        public virtual void HandleFieldLeft(Field field)
        {
            // A leave notice for some other field keeps the current _field. Queued and current
            // move paths are cleared either way.
            if (this._field == field)
            {
                this._field = null;
            }

            ClearPaths();
        }

        /// <summary>
        /// Sends a single show-animation event command, with this unit's id and the animation id,
        /// to everyone on the field. Without a field nothing is sent. StopAnimation and
        /// ClearBuffAnimations below follow the same pattern.
        /// </summary>
        public void ShowAnimation(int animationID)
        {
            // 播放動畫
            TGameMapEventCommand eventCommand = new TGameMapEventCommand
            {
                type = (int)EventCommandType.ShowAnimation
            };
            eventCommand.SetArg("unitID", this.id);
            eventCommand.SetArg("animationID", animationID);

            GotEventCommand gec = new GotEventCommand();
            gec.commands.Add(eventCommand);
            field?.SendPacket(Packet.Type.GotEventCommand, gec);
        }

        public void StopAnimation(int animationID)
        {
            // 停止動畫
            TGameMapEventCommand eventCommand = new TGameMapEventCommand
            {
                type = (int)EventCommandType.StopAnimation
            };
            eventCommand.SetArg("unitID", this.id);
            eventCommand.SetArg("animationID", animationID);

            GotEventCommand gec = new GotEventCommand();
            gec.commands.Add(eventCommand);
            field?.SendPacket(Packet.Type.GotEventCommand, gec);
        }

        /// <summary>
        /// Carries only the unit id, so clients clear every buff animation on this unit at once.
        /// </summary>
        public void ClearBuffAnimations()
        {
            // 清除Buff動畫
            TGameMapEventCommand eventCommand = new TGameMapEventCommand
            {
                type = (int)EventCommandType.ClearBuffAnimations,
            };
            eventCommand.SetArg("unitID", this.id);

            GotEventCommand gec = new GotEventCommand();
            gec.commands.Add(eventCommand);
            field?.SendPacket(Packet.Type.GotEventCommand, gec);
        }

        /// <summary>
        /// Clamps the result to 0..maxHP. For example, hp 90, maxHP 100 and amount 30 give 100, and
        /// amount -200 gives 0. An update is sent only when the value changed and send is true.
        /// </summary>
        public void AddHP(long amount, bool send = true)
        {
            long old = this.hp;
            this.hp = Math.Max(0, Math.Min(this.hp + amount, this.maxHP));
            if (old != this.hp)
            {
                if (send)
                {
                    SendUnitUpdated();
                }
            }
        }

        /// <summary>
        /// Same clamping as AddHP, against maxMP.
        /// </summary>
        public void AddMP(long amount, bool send = true)
        {
            long old = this.mp;
            this.mp = Math.Max(0, Math.Min(this.mp + amount, this.maxMP));
            if (old != this.mp)
            {
                if (send)
                {
                    SendUnitUpdated();
                }
            }
        }

        /// <summary>
        /// 處理遭受攻擊傷害
        /// </summary>
        /// <param name="attacker">攻擊者，若有</param>
        /// <param name="damage">傷害數值</param>
        /// <param name="skillDataID">技能的dataID</param>
        /// <param name="critical">是否爆擊</param>
        /// <param name="visible">傷害數值是否顯示</param>
        /// <param name="skillCommandStatType">EQUAL/MULTIPLY/ADD HP/MP</param>
        /// <returns>實際傷害（可能同個物件在不同環境下傷害不同）</returns>
        public virtual long HandleDamage(
            MovableUnit attacker, 
            long damage, 
            int skillDataID, 
            ref bool critical,
            ref bool visible,
            int skillCommandStatType = -1)
        {
            // 附在自己身上的Buff會有傷害減免的可能
            foreach (var buff in buffs)
            {
                // Each buff receives the damage left by the previous one, so reductions chain in
                // list order.
                damage = buff.HandleDamage(attacker, damage);
            }

            // 這個方法會觸發事件給觀察者，觀察者有可能會改變傷害值
            (damage, critical, visible) = room.HandleDamage(attacker, this, damage, skillDataID, critical, visible, skillCommandStatType);

            // The base version never returns a negative value.
            return Math.Max(0, damage);
        }

        /// <summary>
        /// Applies a hit: adjusts damage, credits the attacker, lowers HP, broadcasts UnitAttacked,
        /// calls HandleAttacked and, once HP reaches zero, HandleDead. Hits on a dead unit are
        /// ignored.
        /// </summary>
        public virtual void AddDamage(MovableUnit attacker, long damage, int skillDataID, bool critical, bool visible = true, int skillCommandStatType = -1)
        {
            if (this.dead)
                return;

            // Damage from a pet is credited to its master, both in _attackers and in the events.
            if (attacker is PetUnit)
            {
                attacker = ((PetUnit)attacker).master;
            }

            // 這個方法會觸發事件給觀察者，觀察者有可能會改變傷害值
            damage = HandleDamage(attacker, damage, skillDataID, ref critical, ref visible, skillCommandStatType);

            // 小於0不做任何事情，這可以當作免疫傷害
            if (damage < 0)
            {
                // The base HandleDamage clamps to 0, so only an override can make a hit a no-op
                // here. A zero-damage hit still sends a packet.
                return;
            }

            // Serialises HP changes and attacker credit for this unit across threads.
            lock (this)
            {
                // 記錄有誰來打過我，離開時算每個Player的攻略度
                if (attacker != null)
                {
                    AtomicInteger hurt;
                    // The first hit from an attacker creates its counter.
                    if (!_attackers.TryGetValue(attacker.id, out hurt))
                    {
                        _attackers[attacker.id] = hurt = new AtomicInteger(MemoryOrder.SeqCst);
                    }


                    // Credits only the HP that was left. For example, hp 30 and damage 50 credit
                    // 30, even though hp then falls to -20 before it is clamped below.
                    hurt.Store(hurt.Value + (int)Math.Min(this.hp, damage), MemoryOrder.SeqCst);
                }

                this.hp -= damage;

                // The int damage field saturates at int.MaxValue, and damageLong carries the full
                // value.
                IExtensible packet = new UnitAttacked
                {
                    targetID = this.id,
                    damage = (int)Math.Min(int.MaxValue, damage),
                    damageLong = damage,
                    dataSkillID = skillDataID,
                    critical = critical,
                    hp = (int)this.hp,
                    visible = visible
                };

                if (this.field != null)
                {
                    this.field.SendPacket(Packet.Type.UnitAttacked, packet);
                }

                HandleAttacked(attacker, damage, skillDataID, critical);

                if (this.hp <= 0)
                {
                    // Clamps negative HP from an overkill to zero before death handling and the
                    // update packet.
                    this.hp = 0;
                    HandleDead(attacker);

                    // 把0更新到客戶端防止因為一個沒更新到客戶端HP一直是0
                    SendUnitUpdated();
                }
            }
        }

        protected virtual void HandleAttacked(MovableUnit attacker, long damage, int skillDataID, bool critical)
        {
        }

        /// <summary>
        /// Marks the unit dead, forgets attackers and cancels path movement. The death event then
        /// goes to the unit's own listeners and to the room's listeners, each with the killer (or
        /// the pet's master).
        /// </summary>
        public virtual void HandleDead(MovableUnit attacker)
        {
            this.dead = true;
            _attackers.Clear();
            StopMoveTo();

            DispatchEvent(NekoEventType.UNIT_DEAD, new NekoEventUnitDead
            {
                target = this,
                attacker = attacker
            });
            room.DispatchEvent(NekoEventType.ROOM_UNIT_DEAD, new NekoEventUnitDead
            {
                target = this,
                attacker = attacker
            });
        }

        /// <summary>
        /// 觸碰到「自己」了
        /// </summary>
        public virtual bool HandleTouched(MovableUnit sender, bool click)
        {
            return false;
        }

        public virtual void StartEvent(TGameMapEventPage page, EventUnit eventUnit = null, bool parallel = false)
        {

        }

        public virtual void HandlePacket(Packet packet)
        {
        }

        /// <summary>
        /// Runs one server tick of length dt seconds.
        /// </summary>
        public virtual void Update(float dt)
        {
            // Knockback and stun timers tick only while active, so the flags stay set for at least
            // the tick in which they are started.
            if (knockbackOn)
            {
                knockbackTimer -= dt;
                if (knockbackTimer <= 0)
                {
                    knockbackOn = false;
                }
            }

            if (turnOn)
            {
                turnTimer -= dt;
                if (turnTimer <= 0)
                {
                    turnOn = false;
                }
            }

            if (_autoMoveEnabled)
            {
                // Steering runs before the move-path node so that a node which sets a target this
                // tick is first followed on the next tick.
                UpdateMove(dt);

                // A node stays current for as long as its Update returns true.
                if (_currentMovePath != null)
                {
                    // 只有當Update == true時才移除，代表還有工作
                    if (!_currentMovePath.Update(this, dt))
                        _currentMovePath = null;
                }
                else if (_field != null && _field.playerCount > 0)
                {
                    // New nodes start only while the field has players. When the queue is empty,
                    // the loop nodes are re-enqueued here and one is dequeued on the next tick.
                    if (!movePaths.IsEmpty && movePaths.TryDequeue(out _currentMovePath))
                    {
                        _currentMovePath.HandleBegin(this);
                    }
                    else if (_loopMovePaths.Count > 0)
                    {
                        foreach (var mpn in _loopMovePaths)
                        {
                            movePaths.Enqueue(mpn);
                        }
                    }
                }
            }

            if (buffs.Count > 0)
            {
                // Iterates a snapshot so buffs can add or remove buffs during their own Update.
                foreach (var buff in buffs.AsArray())
                {
                    buff.Update(dt);
                }
            }
        }

        /// <summary>
        /// 傳送唯一「必要更新」給效力範圍內的Player
        /// </summary>
        public void SendUnitUpdated(uint flags = 0u, bool fixPosition = false)
        {
            // Broadcasts a UnitUpdated snapshot to the field. fixPosition asks clients to snap to
            // the sent position. Without a field nothing is sent.
            if (_field != null)
            {
                IExtensible packet = new network.UnitUpdated
                {
                    unit = GetTUnit(flags),
                    fixPosition = fixPosition
                };

                _field.SendPacket(Packet.Type.UnitUpdated, packet);
            }
        }

        /// <summary>
        /// Moves instantly within the current field and tells clients to snap to the new position.
        /// </summary>
        public void SpawnAt(PointF pos)
        {
            this.position = pos;
            SendUnitUpdated(flags: 0u, fixPosition: true);
        }

        /// <summary>
        /// Pays the skill's cost, runs its traits for the shot event and broadcasts the shot. An
        /// unknown skill id costs nothing, but the packet is still sent.
        /// </summary>
        public void UseSkill(int skillDataID, PointF shootDir, PointF? pos = null)
        {
            TGameSkill gameSkill = room.data.skills.GetSafe(skillDataID);
            if (gameSkill != null)
            {
                // HP and MP floor at 0, and no unit update is sent for the cost here.
                this.hp = Math.Max(0, this.hp - gameSkill.consumeHP);
                this.mp = Math.Max(0, this.mp - gameSkill.consumeMP);
                // Because an event is passed, ApplyStats skips addStat traits and only runs
                // triggers such as whenUsing. skillCommandShot stays null on this path.
                ApplyStats(room, this, gameSkill.traits, new NekoEvent(NekoEventType.UNIT_SHOT_SKILL), stats);
            }
                
            // 某些狀況下Client無法主觀判斷是否有遭到攻擊，由Server告訴Client
            bool checkAttacked = true;

            // A random seed sent with the packet so that every client can use the same random
            // values for this shot.
            int randSeed = Utility.RandomBetween(0, 1 << 30);

            // The position falls back to the unit's own position, and direction components go out
            // as integer tenths. For example, (0.7, -0.7) becomes (7, -7).
            field?.SendPacket(Packet.Type.UnitShotSkill, new UnitShotSkill
            {
                unitID = this.id,
                dataSkillID = skillDataID,
                posX = pos == null ? (int)position.X : (int)pos.Value.X,
                posY = pos == null ? (int)position.Y : (int)pos.Value.Y,
                dirX = (int)(shootDir.X * 10),
                dirY = (int)(shootDir.Y * 10),
                checkAttacked = checkAttacked,
                randSeed = randSeed
            });
        }

        /// <summary>
        /// Joining a different field is handed to f.JoinUnit together with the position. Within the
        /// same field the unit just teleports.
        /// </summary>
        public void SpawnAt(Field f, PointF pos)
        {
            if (field != f)
            {
                f.JoinUnit(this, pos);
            }
            else
            {
                this.position = pos;
                SendUnitUpdated(flags: 0u, fixPosition: true);
            }
        }

        public void RespawnAt(Field f, PointF pos)
        {
            // HP and MP are refilled only when the unit was dead. A living unit keeps its current
            // values and is only moved.
            if (dead)
            {
                dead = false;

                this.hp = this.maxHP;
                this.mp = this.maxMP;
            }

            SpawnAt(f, pos);
        }

        // Commands
        public void Say(string text, uint color = uint.MaxValue)
        {
            // Broadcasts a chat line with the unit's id and name. Without a field it is dropped.
            if (this.field != null)
            {
                this.field.SendPacket(Packet.Type.Say, new network.Say
                {
                    unitID = this.id,
                    name = this.name,
                    text = text,
                    color = color
                });
            }
        }

        // Variables Start...

        /// <summary>
        /// 讀取Game Variables
        /// </summary>
        /// <param name="id">Variable ID</param>
        public virtual long GetVar(int id)
        {
            // These variable and self-switch defaults (-1, null, false, no-op) apply to every unit
            // kind that does not override them.
            return -1;
        }

        /// <summary>
        /// 設定Game Variables
        /// </summary>
        public virtual void SetVar(int id, long value)
        {
        }

        /// <summary>
        /// 讀取String Game Variables
        /// </summary>
        /// <param name="id">Variable ID</param>
        public virtual string GetStringVar(int id)
        {
            return null;
        }

        /// <summary>
        /// 設定String Game Variables
        /// </summary>
        public virtual bool SetStringVar(int id, string value)
        {
            return false;
        }

        /// <summary>
        /// 讀取Self Switch
        /// </summary>
        /// <param name="eventID">事件ID</param>
        /// <param name="selfSwitchID">Self Switch ID (0~3)</param>
        /// <returns></returns>
        public virtual bool GetSelfSwitch(string eventID, int selfSwitchID)
        {
            return false;
        }

        /// <summary>
        /// 設定Self Switch
        /// </summary>
        /// <param name="eventID">事件ID</param>
        /// <param name="selfSwitchID">Self Switch ID (0~3)</param>
        public virtual void SetSelfSwitch(string eventID, int selfSwitchID, bool value)
        {
        }

        // Variables End

        public virtual void ClearPaths()
        {
            // Drains the shared queue node by node, then drops the running node and the loop list,
            // so movement scripts stop at once.
            while (!movePaths.IsEmpty)
            {
                movePaths.TryDequeue(out var node);
            }

            _currentMovePath = null;
            _loopMovePaths.Clear();
        }

        /// <summary>
        /// Appends nodes after any already queued, replacing only the loop list. An empty array
        /// turns auto-move off, and any nodes turn it on.
        /// </summary>
        public void AddPaths(JSONArray paths, bool ignoreCantGo, bool loop, float moveFrequency)
        {
            // Only the loop list is reset, so earlier queued nodes still run before the new ones.
            _loopMovePaths.Clear();
            for (int i = 0; i < paths.Count; i += 1)
            {
                MovePathNode node = new MovePathNode(paths[i] as JSONClass, ignoreCantGo, moveFrequency);

                movePaths.Enqueue(node);
                if (loop)
                    _loopMovePaths.Add(node);
            }

            autoMoveEnabled = paths.Count > 0;
        }

        public void AddPaths(TGameMapEventCommand c)
        {
            // Reads the paths JSON and flags from an event command. Any exception is swallowed,
            // and nodes enqueued before the failure stay queued.
            try
            {
                JSONArray paths = JSON.Parse(c.GetArg<string>("paths")) as JSONArray;
                AddPaths(paths, ignoreCantGo: c.GetArg<bool>("ignoreCantGo", false), loop: c.GetArg<bool>("loop", false), moveFrequency: this.moveFrequency);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps event speed levels 0 to 4 to 10, 40, 70, 100 and 130 pixels per second. Every other
        /// value, negative ones included, gives 160.
        /// </summary>
        public static int CalcUnitMoveSpeed(int eventMoveSpeed)
        {
            switch (eventMoveSpeed)
            {
                case 0:
                    return 10;
                case 1:
                    return 40;
                case 2:
                    return 70;
                case 3:
                    return 100;
                case 4:
                    return 130;
            }

            return 160;
        }

        /// <summary>
        /// Maps event frequency levels 0 to 4 to 2, 1.5, 1, 0.25 and 0. Every other value gives
        /// 0.2.
        /// </summary>
        public static float CalcUnitMoveFrequency(int eventMoveFrequency)
        {
            switch (eventMoveFrequency)
            {
                case 0:
                    return 2;
                case 1:
                    return 1.5f;
                case 2:
                    return 1;
                case 3:
                    return 0.25f;
                case 4:
                    return 0;
            }
            return 0.2f;
        }

        /// <summary>
        /// Converts a tile to its target pixel. For tile (3, 5), X is 3*32+16 = 112, and Y is
        /// 5*32-16 = 144, or 5*32-31.9 = 128.1 when dpadType is 2.
        /// </summary>
        public bool StartMoveToTilePos(Point tilePos, bool init = true, bool proxyIfBlock = true, bool async = true)
        {
            if (this.room.data.dpadType == 2)
            {
                return StartMoveTo(
                    new PointF(
                        tilePos.X * 32 + 16,
                        tilePos.Y * 32 - 31.9f),
                    init,
                    proxyIfBlock,
                    async);
            }
            else
            {
                return StartMoveTo(
                    new PointF(
                        tilePos.X * 32 + 16,
                        tilePos.Y * 32 - 16),
                    init,
                    proxyIfBlock,
                    async);
            }
        }

        /// <summary>
        /// Sets a one-step path to a neighbouring tile without any search. It fails when there is
        /// no field or the tile is solid for this unit's collision settings.
        /// </summary>
        public bool StartMoveToNextTile(Point tilePos)
        {
            if (_field == null || _field?.IsSolidWorld(tilePos.X, tilePos.Y, collideWithMap, collideWithUnits) == true)
                return false;

            _lastPathList = new LinkedList<PathTile>();
            _lastPathList.AddLast((_targetTile = new PathTile(tilePos.X, tilePos.Y)).Value);

            if (this.room.data.dpadType == 2)
            {
                _finalMovePos = new PointF(
                    tilePos.X * 32 + 16,
                    tilePos.Y * 32 - 31.9f);
            }
            else
            {
                _finalMovePos = new PointF(
                    tilePos.X * 32 + 16,
                    tilePos.Y * 32 - 16);
            }

            return true;
        }

        /// <summary>
        /// Chases a unit's position. A new target id resets the follow level to 0, which means
        /// straight-line GoTarget. After the wall handler raises it, repeated calls for the same
        /// target use path finding when smart path finding is enabled.
        /// </summary>
        public bool StartQuickMoveTo(long targetID, PointF tagetPos)
        {
            if (_lastFollowTargetID != targetID)
            {
                _followLevel = 0;
            }

            _lastFollowTargetID = targetID;

            if (_followLevel == 0 || !TinyCache.Get().commons.enableSmartPathFinding)
            {
                GoTarget(tagetPos);
                return true;
            }
            else
            {
                return StartMoveTo(tagetPos);
            }
        }

        /// <summary>
        /// Starts path movement toward finalPos. It may accept at once on a repeat click, swap a
        /// blocked goal for a free tile nearby, reuse the last path, or queue an A-to-B search. It
        /// returns false only without a field or when the reused path has ended.
        /// </summary>
        public bool StartMoveTo(PointF finalPos, bool init = true, bool proxyIfBlock = true, bool async = true)
        {
            if (_field == null)
                return false;

            if (this.room.data.dpadType == 2)
            {
                // When dpadType is 2, Y snaps to the top of its tile plus 0.1. For example, 150
                // becomes floor(150/32)*32 + 0.1 = 128.1.
                finalPos.Y = ((float)(Math.Floor(finalPos.Y / 32f)) * 32) + 0.1f;
            }

            Point tilePos = this.tilePos;
            int finalTileX = Utility.PositiveDivide(finalPos.X, 32),
                finalTileY = Utility.PositiveDivide(finalPos.Y, 32);

            lock (this)
            {
                // init is false when UpdateMove re-plans. In that case the stored goal is kept and
                // only the search runs again.
                if (init)
                {
                    // 檢查有無重複頻繁呼叫 
                    if (_finalMovePos != null)
                    {
                        // A new goal in the same tile only updates the exact pixel and reuses the
                        // current path.
                        if (Utility.PositiveDivide(_finalMovePos.Value.X, 32) == finalTileX &&
                            Utility.PositiveDivide(_finalMovePos.Value.Y, 32) == finalTileY)
                        {
                            _finalMovePos = finalPos;
                            return true;
                        }
                    }

                    _finalMovePos = finalPos;
                }

                // 這方法目前是用在Player的點擊功能
                // 為了體驗較好 * 如果點擊到障礙物，則改尋找最近空格
                if (proxyIfBlock)
                {
                    // Scans rings of radius 1 to 3 around the blocked tile, column by column. The
                    // first free tile becomes the search goal and the stored pixel target. The
                    // target uses the -16 Y offset whatever the dpadType.
                    if (_field?.IsSolidWorld(finalTileX, finalTileY, collideWithMap, collideWithUnits) == true)
                    {
                        var done = false;
                        for (var radius = 1; radius <= 3; ++radius)
                        {
                            for (var x = finalTileX - radius; !done && x <= finalTileX + radius; ++x)
                            {
                                for (var y = finalTileY - radius; !done && y <= finalTileY + radius; ++y)
                                {
                                    if (_field.IsSolidWorld(x, y, collideWithMap, collideWithUnits))
                                        continue;

                                    finalTileX = x;
                                    finalTileY = y;
                                    _finalMovePos = new PointF(x * 32 + 16.0f, y * 32 - 16.0f);
                                    done = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // 如果點擊新的最終位置，實際上和前面相近，就只沿用旁邊走而已
                if (_lastPathList != null && _targetTile != null)
                {
                    // If the unit's current tile is on the last path, the next node becomes the
                    // target. If it was the last node, movement ends and false is returned.
                    for (var node = _lastPathList?.First; node != null; node = node.Next)
                    {
                        if (node.Value.x == tilePos.X && node.Value.y == tilePos.Y)
                        {
                            node = node.Next;
                            if (node != null)
                            {
                                _targetTile = node.Value;
                            }
                            else
                            {
                                _finalMovePos = null;
                                _targetTile = null;
                            }
                            return _targetTile != null;
                        }
                    }
                }

                // 上一個工作未做完就直接跳來跳去不是好方案，因此改在客戶端這做反應
                if (_searchingPath)
                    return true;
                // The flag and the cleared target are set inside the lock, so a concurrent call
                // sees a search already under way.
                _searchingPath = true;
                _targetTile = null;
            }

            // 這個演算法有效能問題，例如玩家瞬間要走很遠的距離
            // 因此會在這做排除，記得注意TargetTile
            var work = new WorkItemCallback((object o) =>
            {
                // The start and goal tiles are the values captured above. The result is stored
                // under the lock, and a null or empty path also clears the goal so UpdateMove
                // stops.
                var path = _field?.FindPathWorld(tilePos.X, tilePos.Y, finalTileX, finalTileY, collideWithMap, collideWithUnits);
                lock (this)
                {
                    _searchingPath = false;
                    _lastPathList = path;
                    _targetTile = _lastPathList?.FirstOrDefault();
                    if (_targetTile == null)
                        _finalMovePos = null;
                }
                return null;
            });
            // With async false the search runs on the calling thread, and its result is stored
            // before the method returns.
            if (async)
            {
                _threadPathFinderPool.QueueWorkItem(work);
            }
            else
            {
                work(null);
            }
            return true;
        }

        /// <summary>
        /// Clears every steering target, so UpdateMove picks no direction on the next tick unless
        /// knockback is active.
        /// </summary>
        public void StopMoveTo()
        {
            _targetTile = null;
            _targetPos = null;
            _finalMovePos = null;
        }

        /// <summary>
        /// Probes 4 pixels ahead, with Y shifted 12 pixels down to match the client's draw offset.
        /// For example, from (100, 100) moving +X it tests pixel (104, 112), which is tile (3, 3).
        /// </summary>
        protected bool CanGo(float dirX, float dirY)
        {
            PointF pos = position;
            pos.X += dirX * 4f;

            // 因為Client為了立體感把position.Y - 12
            // 這是為了配合Client才做的判斷
            pos.Y += 12f + dirY * 4f;

            return _field != null && false == _field.IsSolidWorld((int)pos.X / 32, (int)pos.Y / 32, collideWithMap, collideWithUnits);
        }

        #region GoTarget
        /// <summary>
        /// Sets a straight-line chase target and re-arms the wall handler so that it can fire
        /// again.
        /// </summary>
        public void GoTarget(PointF target)
        {
            _targetPos = target;
            blockedByWall = false;
        }
        #endregion

        /// <summary>
        /// Unit direction vectors. Positive Y is the one named up.
        /// </summary>
        private static readonly PointF dirLeft = new PointF(-1, 0),
            dirRight = new PointF(1, 0),
            dirUp = new PointF(0, 1),
            dirDown = new PointF(0, -1);

        /// <summary>
        /// Stops the chase and raises the follow level, so the next StartQuickMoveTo for the same
        /// target uses path finding.
        /// </summary>
        protected virtual void HandleBlockedByWall()
        {
            _targetPos = null;
            _followLevel = 1;
        }

        /// <summary>
        /// The velocity of this tick and the last velocity sent, plus a resend timer. Together they
        /// limit movement packets to changes and a 0.5 second heartbeat.
        /// </summary>
        private float _syncTimer = 0;
        private PointF _oldVelocity;
        private PointF _velocity;
        protected long _lastFollowTargetID;
        protected int _followLevel;

        /// <summary>
        /// Picks at most one axis direction per tick, lets knockback or stun override it, moves if
        /// the destination pixel is not solid, updates the state bit through Go or Stop, and sends
        /// movement when the velocity changes.
        /// </summary>
        protected void UpdateMove(float dt)
        {
            PointF? newDir = null;
            float moveSpd = moveSpeed;

            if (_targetPos != null)
            {
                var target = _targetPos.Value;
                // A straight chase stops steering on an axis within 24 pixels of the target, and X
                // is tried before Y. When no axis is open, the wall handler fires once.
                if (target.X - position.X > 24 && CanGo(1, 0))
                {
                    newDir = dirRight;
                }
                else if (target.X - position.X < -24 && CanGo(-1, 0))
                {
                    newDir = dirLeft;
                }
                else if (target.Y - position.Y > 24 && CanGo(0, 1))
                {
                    newDir = dirUp;
                }
                else if (target.Y - position.Y < -24 && CanGo(0, -1))
                {
                    newDir = dirDown;
                }
                else if (blockedByWall == false)
                {
                    blockedByWall = true;
                    HandleBlockedByWall();
                }
            }
            else if (_finalMovePos != null)
            {
                PointF mp = _finalMovePos.Value;
                PointF p = position;
                var tilePos = this.tilePos;
                // Path steering runs until the unit stands in the goal tile, and then switches to
                // fine steering toward the exact pixel.
                var finalTilePosX = (int)mp.X / 32;
                var finalTilePosY = Utility.PositiveDivide(mp.Y, 32);
                if (tilePos.X != finalTilePosX || tilePos.Y != finalTilePosY)
                {
                    var curTile = _targetTile;
                    // Re-plans when there is no target tile, when it has been reached, or when it
                    // is more than one step away by Manhattan distance.
                    if (curTile == null ||
                        (tilePos.X == curTile.Value.x && tilePos.Y == curTile.Value.y ||
                        Math.Abs(curTile.Value.x - tilePos.X) + Math.Abs(curTile.Value.y - tilePos.Y) > 1))
                    {
                        // Re-plans without init, so the goal stays and only the route is
                        // refreshed. With async the new tile may arrive on a later tick.
                        StartMoveTo(mp, false);
                    }
                    var nextTile = _targetTile;
                    if (nextTile != null)
                    {
                        newDir = GetDirectionToTile(nextTile.Value);
                    }
                }
                else
                {
                    // 已經在最終的Tile了所以走到最終位置
                    if (mp.X - p.X >= 4)
                    {
                        // Inside the goal tile the unit steps until it is within 4 pixels on both
                        // axes, X first, and then stops.
                        newDir = dirRight;
                    }
                    else if (mp.X - p.X <= -4)
                    {
                        newDir = dirLeft;
                    }
                    else if (mp.Y - p.Y >= 4)
                    {
                        newDir = dirUp;
                    }
                    else if (mp.Y - p.Y <= -4)
                    {
                        newDir = dirDown;
                    }
                    else
                    {
                        StopMoveTo();
                    }
                }
            }

            // Knockback replaces both the direction and the speed. A stun cancels movement, but
            // only when no knockback is active.
            if (knockbackOn)
            {
                newDir = knockbackDir;
                moveSpd = knockbackSpeed;
            }
            else if (turnOn)
            {
                newDir = null;
            }

            if (newDir != null)
            {
                _velocity.X = newDir.Value.X * moveSpd;
                _velocity.Y = newDir.Value.Y * moveSpd;

                // Only the destination pixel is tested. When it is solid the unit stays put for
                // this tick and its velocity is reported as zero.
                var moveTo = new PointF(position.X + _velocity.X * dt, position.Y + _velocity.Y * dt);
                if (_field != null && _field.IsSolidWorld((int)moveTo.X / 32, (int)moveTo.Y / 32, collideWithMap, collideWithUnits))
                {
                    newDir = null;
                    _velocity.X = _velocity.Y = 0;

                    // Hitting a wall during a straight chase fires the wall handler once, until
                    // GoTarget re-arms it.
                    if (_targetPos != null && blockedByWall == false)
                    {
                        blockedByWall = true;
                        HandleBlockedByWall();
                    }
                } 
                else
                {
                    position = moveTo;
                }
            }
            else
            {
                _velocity.X = _velocity.Y = 0;
            }

            // Stop also clears _targetPos, so any tick without a direction ends a straight chase.
            if (newDir != null)
            {
                Go(newDir.Value);
            }
            else
            {
                Stop();
            }

            // Sends movement when a velocity component changed, or at most every 0.5 seconds while
            // moving, so clients can correct drift.
            _syncTimer -= dt;
            if (Math.Abs(_oldVelocity.X - _velocity.X) > float.Epsilon ||
                Math.Abs(_oldVelocity.Y - _velocity.Y) > float.Epsilon ||
                ((state & 1) != 0 && _syncTimer < 0))
            {
                _oldVelocity = _velocity;
                _syncTimer = 0.5f;
                HandleStateChanged(0);
            }
        }

        public void Jump()
        {
            HandleStateChanged(1);
        }

        /// <summary>
        /// Broadcasts position, velocity, state and facing. Facing is packed as bits: 1 for +X, 2
        /// for -X, 4 for +Y, 8 for -Y. For example, direction (-1, 1) gives 2|4 = 6. The command is
        /// 0 for movement updates and 1 for Jump.
        /// </summary>
        protected void HandleStateChanged(int command)
        {
            if (_field == null)
                return;

            int direction = 0;
            if (this.direction.X < -float.Epsilon)
            {
                direction |= 2;
            }
            else if (this.direction.X > float.Epsilon)
            {
                direction |= 1;
            }

            if (this.direction.Y < -float.Epsilon)
            {
                direction |= 8;
            }
            else if (this.direction.Y > float.Epsilon)
            {
                direction |= 4;
            }

            _field?.SendPacket(Packet.Type.UnitMove, new UnitMove
            {
                unitID = this.id,
                state = this.state,
                timestamp = WorldManager.Get().GetTime(),
                command = command,
                posX = (int)position.X,
                posY = (int)position.Y,
                velX = _velocity.X,
                velY = _velocity.Y,
                direction = direction,
            });
        }

        public void Go(PointF dir)
        {
            Go(dir.X, dir.Y);
        }

        /// <summary>
        /// 移動（暫時未考慮撞牆問題）
        /// </summary>
        /// <param name="x">-1 ~ 1</param>
        /// <param name="y">-1 ~ 1</param>
        public void Go(float x, float y)
        {
            // A unit with no speed keeps its facing and state.
            if (moveSpeed <= 0)
                return;

            // Repeating the current direction while already moving changes nothing.
            if ((this.state & 1) != 0 &&
                Math.Abs(direction.X - x) < float.Epsilon &&
                Math.Abs(direction.Y - y) < float.Epsilon)
                return;

            this.direction.X = x;
            this.direction.Y = y;
            this.state |= 1;
        }

        /// <summary>
        /// Dropping the chase target happens on every call, even when the unit is already idle.
        /// </summary>
        public void Stop()
        {
            _targetPos = null;
            if ((this.state & 1) == 0)
                return;

            this.state &= ~1;
        }

        /// <summary>
        /// 取得與目標TILE的相對方向
        /// </summary>
        private PointF GetDirectionToTile(PathTile tile)
        {
            // Aims at the tile centre, or at Y*32-31.9 when dpadType is 2. It returns +X, -X, +Y
            // or -Y in that priority, and steers only on an axis where the unit is in another tile
            // or more than 4 pixels off.
            float tileX = tile.x * 32 + 16,
                tileY = room.data.dpadType == 2 ? tile.y * 32 - 31.9f : tile.y * 32 - 16,
                posX = position.X,
                posY = position.Y;

            var tilPos = this.tilePos;
            if (tilPos.X != tile.x || Math.Abs(tileX - position.X) > 4)
            {
                // 靠左邊
                if (tileX > posX)
                    return new PointF(1, 0);
            }

            if (tilPos.X != tile.x || Math.Abs(tileX - position.X) > 4)
            {
                // 靠右邊
                if (tileX < posX)
                    return new PointF(-1, 0);
            }

            if (tilPos.Y != tile.y || Math.Abs(tileY - position.Y) > 4)
            {
                // 靠上
                if (tileY > posY)
                    return new PointF(0, 1);
            }

            if (tilPos.Y != tile.y || Math.Abs(tileY - position.Y) > 4)
            {
                // 靠下
                if (tileY < posY)
                    return new PointF(0, -1);
            }

            // (0, 0) means the unit is already on the tile's target point.
            return new PointF(0, 0);
        }


        public virtual void RefreshStats()
        {
        }

        /// <summary>
        /// Removal from the field is handed to Field.LeaveUnit. Without a field this does nothing.
        /// </summary>
        public virtual void LeaveField()
        {
            if (_field != null)
            {
                _field.LeaveUnit(this);
            }
        }

        /// <summary>
        /// 取得等級（如果是Player，則是Player的等級，否則取出Monster的等級）
        /// * 在Client用來計算傷害用
        /// </summary>
        /// <returns></returns>
        public virtual int GetLevel()
        {
            return 1;
        }

        /// <summary>
        /// 取得工作
        /// </summary>
        /// <returns></returns>
        public virtual int GetJob()
        {
            return -1;
        }

        // 處理事件派送
        public virtual void HandleEvent(NekoEvent e)
        {
            // Using or unequipping an item runs the item's traits with the event attached. Because
            // of that, ApplyStats skips addStat and runs only triggers, heals, buffs and checks.
            // Missing item args or unknown item ids are ignored.
            if (e.type == NekoEventType.UNIT_USE_ITEM)
            {
                var titem = e.args as TItem;
                if (titem == null)
                    return;

                TGameItem gameItem = room.data.items.GetSafe(titem.dataID);
                if (gameItem == null)
                    return;

                ApplyStats(room, this, gameItem.traits, e);
            }
            else if (e.type == NekoEventType.UNIT_UNEQUIP_ITEM)
            {
                var titem = e.args as TItem;
                if (titem == null)
                    return;

                TGameItem gameItem = room.data.items.GetSafe(titem.dataID);
                if (gameItem == null)
                    return;

                ApplyStats(room, this, gameItem.traits, e);
            }
        }

        /// <summary>
        /// Runs traits in list order. It returns false at the first failed job or level check, and
        /// the traits before that one have already taken effect. addStat applies only when no event
        /// is given.
        /// </summary>
        public static bool ApplyStats(
            Room room,
            MovableUnit unit,
            List<TGameMapEventCommand> traits,
            NekoEvent? @event = null,
            float[] stats = null,
            float[] baseStats = null,
            float[] traitStats = null,
            TItem titem = null,
            bool refreshStats = true,
            SkillCommandShotData skillCommandShot = null)
        {
            // Throws InsufficientExecutionStackException instead of overflowing the stack when
            // nested calls go too deep.
            RuntimeHelpers.EnsureSufficientExecutionStack();

            // In the new system percentages use a copy of stats taken before this call. Two +10%
            // traits on 100 give 120. In the old system baseStats is stats itself, so the second
            // trait sees 110 and the result is 121.
            if (room.data.useNewStatSystem)
            {
                if (baseStats == null && stats != null)
                {
                    baseStats = (float[])stats.Clone();
                }
            }
            else
            {
                baseStats = stats;
            }
            
            foreach (TGameMapEventCommand trait in traits)
            {
                string type = trait.GetArg<string>("type");
                if (type == "addStat")
                {
                    // Stat changes need both no event and a valid stat name. With an item, the
                    // trait's item level must match, or be 0 to match any level.
                    if (!@event.HasValue)
                    {
                        string addStatType = trait.GetArg<string>("addStatType");
                        int addStatItemLevel = trait.GetArg<int>("addStatItemLevel");
                        int stat = NekoStats.FromString(addStatType);
                        if (stat >= 0)
                        {
                            if (titem == null || titem.level == addStatItemLevel || addStatItemLevel == 0)
                            {
                                // 只裝備物品的時候才進行數值計算
                                if (stats != null)
                                {
                                    int addStatMethod = trait.GetArg<int>("addStatMethod");
                                    // With base 100 and current 100: method 0 adds amount percent
                                    // (10 gives 110), method 1 scales by percent (120 gives 120),
                                    // method 2 adds a flat amount, and method 3 scales by a factor
                                    // (1.5 gives 150). Each result is truncated to an integer.
                                    if (addStatMethod == 0)
                                    {
                                        stats[stat] = (int)(stats[stat] + baseStats[stat] * trait.GetArg<float>("addStatAmount0") / 100f);
                                    }
                                    else if (addStatMethod == 1)
                                    {
                                        stats[stat] = (int)(stats[stat] + baseStats[stat] * (trait.GetArg<float>("addStatAmount1") / 100f - 1));
                                    }
                                    else if (addStatMethod == 2)
                                    {
                                        // Flat bonuses are also summed into traitStats when the
                                        // caller supplies it.
                                        stats[stat] = (int)(stats[stat] + trait.GetArg<float>("addStatAmount2"));
                                        if (traitStats != null)
                                        {
                                            traitStats[stat] = traitStats[stat] + trait.GetArg<float>("addStatAmount2");
                                        }
                                    }
                                    else if (addStatMethod == 3)
                                    {
                                        stats[stat] = (int)(stats[stat] + baseStats[stat] * (trait.GetArg<float>("addStatAmount3") - 1));
                                    }
                                }
                            }
                        }
                    }
                }
                else if (type == "addSkill")
                {
                    (unit as PlayerUnit)?.player.AddSkill(
                        trait.GetArg<int>("addSkillID"),
                        1,
                        notifyClient: true,
                        saveDatabase: true);
                }
                else if (type == "removeSkill")
                {
                    (unit as PlayerUnit)?.player.RemoveSkill(trait.GetArg<int>("removeSkillID"), saveDatabase: true);
                }
                else if (type == "weaponType")
                {
                    // 館別判斷，在Client那個當判斷
                }
                else if (type == "healHP")
                {
                    // Method 0 heals a percentage of the MAX_HP stat, method 1 a flat amount. Both
                    // go through AddHP, so the result is clamped and sent. The MP branch below
                    // works the same way.
                    if (unit != null)
                    {
                        int method = trait.GetArg<int>("healHPMethod");
                        if (method == 0)
                        {
                            int amount = trait.GetArg<int>("healHPAmount0");
                            // For example, a MAX_HP stat of 500 with amount 20 heals 100.
                            unit.AddHP((long)(unit.GetStat((int)NekoStats.Type.MAX_HP) * amount / 100f));
                        }
                        else if (method == 1)
                        {
                            int amount = trait.GetArg<int>("healHPAmount1");
                            unit.AddHP(amount);
                        }
                    }
                }
                else if (type == "healMP")
                {
                    if (unit != null)
                    {
                        int method = trait.GetArg<int>("healMPMethod");
                        if (method == 0)
                        {
                            int amount = trait.GetArg<int>("healMPAmount0");
                            unit.AddMP((long)(unit.GetStat((int)NekoStats.Type.MAX_MP) * amount / 100f));
                        }
                        else if (method == 1)
                        {
                            int amount = trait.GetArg<int>("healMPAmount1");
                            unit.AddMP(amount);
                        }
                    }
                }
                else if (type == "addStatus")
                {
                    // 機率
                    if (Utility.Random() < trait.GetArg<int>("addStatusPercent") / 100.0)
                    {
                        // A percent of 30 adds the buff when Utility.Random() falls below 0.3.
                        unit?.AddBuff(trait.GetArg<int>("addStatusID"), refreshStats: refreshStats);
                    }
                }
                else if (type == "removeStatus")
                {
                    // 機率
                    if (Utility.Random() < trait.GetArg<int>("removeStatusPercent") / 100.0)
                    {
                        unit?.RemoveBuff(trait.GetArg<int>("removeStatusID"), refreshStats: refreshStats);
                    }
                }
                else if (type == "whenDead")
                {
                    // whenDead traits fire only for UNIT_DEAD events, and only start a global
                    // event for a PlayerUnit.
                    if (@event.HasValue && @event.Value.type == NekoEventType.UNIT_DEAD)
                    {
                        (unit as PlayerUnit)?.player.StartGlobalEvent(
                            trait.GetArg<int>("whenDeadID"), 
                            notify: true);
                    }
                }else if (type == "whenDeadScript")
                {
                    // The server runs the script only when the trait is not marked as client-side,
                    // with the unit's script object bound to the name unit.
                    if (@event.HasValue && @event.Value.type == NekoEventType.UNIT_DEAD &&
                        trait.GetArg<bool>("whenDeadScriptClient") == false)
                    {
                        // The borrowed table is returned in finally, so a failing script still
                        // gives it back.
                        Table table = room.scriptManager.CreateTable();
                        try
                        {
                            table["unit"] = unit?.scriptUnit;
                            room.scriptManager.DoString(
                            trait.GetArg<string>("whenDeadScript"), table);
                        }
                        finally
                        {
                            room.scriptManager.ReturnTable(table);
                        }
                    }
                }
                else if (type == "whenUsing")
                {
                    // Item use starts the global event with notify on. A skill shot starts it with
                    // notify off and passes the shot data as args.
                    if (@event.HasValue && @event.Value.type == NekoEventType.UNIT_USE_ITEM)
                    {
                        (unit as PlayerUnit)?.player.StartGlobalEvent(
                            trait.GetArg<int>("whenUsingID"),
                            notify: true);
                    }
                    else if (@event.HasValue && @event.Value.type == NekoEventType.UNIT_SHOT_SKILL)
                    {
                        (unit as PlayerUnit)?.player.StartGlobalEvent(
                            trait.GetArg<int>("whenUsingID"),
                            notify: false,
                            args: skillCommandShot);

                    }
                }
                else if (type == "whenUsingScript")
                {
                    // Item use and skill shot run the same server-side script the same way.
                    if (@event.HasValue && @event.Value.type == NekoEventType.UNIT_USE_ITEM &&
                        trait.GetArg<bool>("whenUsingScriptClient") == false)
                    {
                        Table table = room.scriptManager.CreateTable();
                        try
                        {
                            table["unit"] = unit?.scriptUnit;
                            room.scriptManager.DoString(
                            trait.GetArg<string>("whenUsingScript"), table);
                        }
                        finally
                        {
                            room.scriptManager.ReturnTable(table);
                        }
                    }
                    else if (@event.HasValue && @event.Value.type == NekoEventType.UNIT_SHOT_SKILL &&
                        trait.GetArg<bool>("whenUsingScriptClient") == false)
                    {
                        Table table = room.scriptManager.CreateTable();
                        try
                        {
                            table["unit"] = unit?.scriptUnit;
                            room.scriptManager.DoString(
                            trait.GetArg<string>("whenUsingScript"), table);
                        }
                        finally
                        {
                            room.scriptManager.ReturnTable(table);
                        }
                    }
                }
                else if (type == "whenUnequip")
                {
                    // Runs only for UNIT_UNEQUIP_ITEM, with the same client-side flag rule as the
                    // other script triggers.
                    if (@event.HasValue && @event.Value.type == NekoEventType.UNIT_UNEQUIP_ITEM)
                    {
                        (unit as PlayerUnit)?.player.StartGlobalEvent(
                            trait.GetArg<int>("whenUnequipID"),
                            notify: true);
                    }
                }
                else if (type == "whenUnequipScript")
                {
                    if (@event.HasValue && @event.Value.type == NekoEventType.UNIT_UNEQUIP_ITEM &&
                        trait.GetArg<bool>("whenUnequipScriptClient") == false)
                    {
                        Table table = room.scriptManager.CreateTable();
                        try
                        {
                            table["unit"] = unit?.scriptUnit;
                            room.scriptManager.DoString(
                            trait.GetArg<string>("whenUnequipScript"), table);
                        }
                        finally
                        {
                            room.scriptManager.ReturnTable(table);
                        }
                    }
                }
                else if (type == "limitJobs")
                {
                    // Rejects when the unit's job is in the comma list. Empty or non-numeric
                    // entries parse to -1, which equals the base GetJob value.
                    if (unit != null)
                    {
                        if (trait.GetArg<string>("limitJobs", "")
                            .Split(',')
                            .Select(x => Utility.ParseIntSafe(x, -1))
                            .Contains(unit.GetJob()))
                            return false; // 職業不允許
                    }
                }
                else if (type == "allowJobs")
                {
                    // Rejects unless the unit's job appears in the comma list.
                    if (unit != null)
                    {
                        if (!trait.GetArg<string>("allowJobs", "")
                            .Split(',')
                            .Select(x => Utility.ParseIntSafe(x, -1))
                            .Contains(unit.GetJob()))
                            return false; // 職業不允許
                    }
                }
                else if (type == "limitLevel")
                {
                    if (unit != null)
                    {
                        // Rejects units whose level is below the limit.
                        int limitLevel = trait.GetArg<int>("limitLevel");
                        if (unit.GetLevel() < limitLevel)
                        {
                            return false;
                        }
                    }
                }
            }

            // Reached when no trait rejected the unit, including with an empty trait list.
            return true;
        }

        /// <summary>
        /// Starts the buff at level 1 with caster id 0.
        /// </summary>
        public UnitBuff AddBuff(int dataID, bool send = true, bool refreshStats = true, MovableUnit attacker = null)
        {
            return AddBuff(dataID, 1, send, refreshStats, attacker);
        }

        public UnitBuff AddBuff(int dataID, int level, bool send = true, bool refreshStats = true, MovableUnit attacker = null)
        {
            return AddBuff(dataID, level, 0, send, refreshStats, attacker);
        }

        /// <summary>
        /// Returns null for an unknown buff id. An existing buff with the same id is restarted at
        /// the new level instead of being added again, so each id appears at most once.
        /// </summary>
        public UnitBuff AddBuff(int dataID, int level, long casterID, bool send = true, bool refreshStats = true, MovableUnit attacker = null)
        {
            TGameBuff gameBuff = room.data.buffs.GetSafe(dataID);
            if (gameBuff == null)
            {
                return null;
            }

            UnitBuff buff;
            // The lookup and the add share one lock, so two threads cannot both add the same id.
            lock (buffs)
            {
                buff = buffs.FirstOrDefault(x => x.dataID == dataID);
                if (buff != null)
                {
                    // A restart keeps the existing buff object, so stats are not recomputed.
                    refreshStats = false;
                    buff.Restart(level);
                }
                else
                {
                    buffs.Add(buff = new UnitBuff(room, this, dataID, level, casterID, attacker));
                }
            }

            if (refreshStats)
            {
                this.RefreshStats();
            }

            // Clients get the full buff list, including restarts.
            if (send)
            {
                SendUnitUpdated(flags: (uint)TUnit.Flag.BUFF);
            }

            return buff;
        }

        public bool HasBuff(int dataID)
        {
            return buffs.Any(x => x.dataID == dataID);
        }

        /// <summary>
        /// Removes the first buff with this id and destroys it outside the lock. When none is found
        /// nothing is sent or refreshed. When one is removed the update is sent whatever
        /// refreshStats is.
        /// </summary>
        public void RemoveBuff(int dataID, bool refreshStats = true)
        {
            UnitBuff buff;
            lock (buffs)
            {
                buff = buffs.FirstOrDefault(x => x.dataID == dataID);
                if (buff == null)
                    return; // 只移除一個

                buffs.Remove(buff);
            }
            buff.Destroy();

            if (refreshStats)
            {
                this.RefreshStats();
            }

            SendUnitUpdated(flags: (uint)TUnit.Flag.BUFF);
        }

        /// <summary>
        /// Destroys every buff under the lock before emptying the list, then refreshes stats if
        /// asked and always sends the empty buff list.
        /// </summary>
        public void ClearAllBuffs(bool refreshStats = true)
        {
            lock (buffs)
            {
                foreach (var buff in buffs)
                {
                    buff.Destroy();
                }
                buffs.Clear();
            }

            if (refreshStats)
            {
                this.RefreshStats();
            }

            SendUnitUpdated(flags: (uint)TUnit.Flag.BUFF);
        }

        public bool destroyed { get; private set; }

        /// <summary>
        /// Leaves the field first, and only then marks the unit destroyed.
        /// </summary>
        public virtual void Destroy()
        {
            LeaveField();
            destroyed = true;
        }

        #region Sturn
        /// <summary>
        /// A time of zero or less cancels the stun at once. Otherwise Update counts it down.
        /// </summary>
        public virtual void MakeSturn(float time)
        {
            turnTimer = time;
            turnOn = time > 0;
        }
        #endregion

        #region Stealth
        public virtual void MakeStealth(float time)
        {
        }
        #endregion

        #region Knockback
        /// <summary>
        /// Speed is distance over time, so 64 pixels over 0.5 seconds moves at 128 pixels per
        /// second. A time of zero or less cancels knockback.
        /// </summary>
        public virtual void MakeKnockback(float distance, float time, float? dirX = null, float? dirY = null)
        {
            knockbackTimer = time;
            knockbackOn = time > 0;
            if (time > float.Epsilon)
            {
                // The direction given, or the facing when none is given, is negated, so the
                // default push is backwards from where the unit faces.
                knockbackDir.X = dirX == null ? -direction.X : -dirX.Value;
                knockbackDir.Y = dirY == null ? -direction.Y : -dirY.Value;
                knockbackSpeed = distance / time;
            }
        }

        /// <summary>
        /// Normalises the vector between the two positions and passes it negated. MakeKnockback
        /// negates it again before using it.
        /// </summary>
        public void KnockbackFromUnit(MovableUnit from, float distance, float time)
        {
            var dir = Utility.SubtractPointF(from.position, position);
            dir = Utility.Normalize(dir);
            MakeKnockback(distance, time, -dir.X, -dir.Y);
        }

        /// <summary>
        /// Travels the current gap minus distance. Units 100 pixels apart with distance 20 move 80
        /// pixels, at 160 pixels per second over the default 0.5 seconds.
        /// </summary>
        public void PullFromUnit(MovableUnit from, float distance = 0, float time = 0.5f)
        {
            var dir = Utility.SubtractPointF(this.position, from.position);
            dir = Utility.Normalize(dir);
            distance = Utility.DistanceF(from.position, this.position) - distance;
            MakeKnockback(distance, time, -dir.X, -dir.Y);
        }
        #endregion
    }
}
