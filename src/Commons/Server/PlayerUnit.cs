/*
 * Runs one player's unit on a room server. It wraps a RoomPlayer, forwards sends and variable and
 * self-switch storage to that player, and handles the gameplay packets routed to it in
 * HandlePacket, from movement and attacks to items, trade, parties, storage and channels.
 * RefreshStats rebuilds stats from level, job, pet traits and buffs while keeping hp and mp at the
 * same fraction of their maxima. Event pages run in two interpreter lists, synchronous and
 * parallel. Each interpreter's destroy callback removes it from its list and from the player, and
 * leaving a field tears both lists down.
 */
using network;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Commons.Server
{
    /// <summary>
    /// Movable unit of type PLAYER whose state comes from the owning RoomPlayer. A MAIN unit reads
    /// level, job, saved hp and mp, and equipment from the player's data. A SUB unit uses level 1
    /// and job -1, and passes no player data to the stat calculation.
    /// </summary>
    public class PlayerUnit : MovableUnit
    {
        private static readonly log4net.ILog logger =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Character definition behind the data property. Assign it only through that property so
        /// dataID, image, speed and collision stay in step with it.
        /// </summary>
        private TGameCharacter _data;
        public readonly RoomPlayer player;

        /// <summary>
        /// Index of the current character in room.data.characters, or -1 when data is null. Sent to
        /// clients as dataCharID in GetTUnit.
        /// </summary>
        private int dataID;

        /// <summary>
        /// Pet owned by this unit. Its character and job traits feed into RefreshStats, it follows
        /// the unit into each joined field, and Destroy takes it down too.
        /// </summary>
        private PetUnit _pet;
        /// <summary>
        /// Countdown set by StartTimer and lowered by dt in Update until it reaches 0. Clients
        /// learn only the starting value, through the TimerUpdated packet.
        /// </summary>
        public float timer;

        /// <summary>
        /// MAIN marks the unit backed by the player's saved data. SUB units get fixed level and
        /// job, no saved hp or mp, and no clothes in GetTUnit.
        /// </summary>
        public enum PlayerUnitType
        {
            MAIN,
            SUB
        }

        private readonly PlayerUnitType playerUnitType;
        private int cloudAvatarID;
        /// <summary>
        /// Remaining idle time before Update turns autoMoveEnabled off. Update resets it to 1 on
        /// any tick that has a path pending or auto-move off.
        /// </summary>
        private float _disableAutoMoveTimer;

        /// <summary>
        /// Interpreters started for non-parallel pages. StartEvent destroys every running one
        /// before adding a new one. Writers lock the list object itself, while HandlePacket
        /// iterates it without a lock.
        /// </summary>
        private readonly CopyOnWriteArrayList<EventInterpreter> _syncEventInterpreters =
            new CopyOnWriteArrayList<EventInterpreter>();

        /// <summary>
        /// Interpreters started for parallel pages. New ones are added next to any that are still
        /// running, and they end only by their own destroy or by a field change.
        /// </summary>
        private readonly CopyOnWriteArrayList<EventInterpreter> _parallelEventInterpreters =
            new CopyOnWriteArrayList<EventInterpreter>();

        /// <summary>
        /// Starts from 100 hp and mp and collision tag 1, then assigns data, which takes speed,
        /// image and collision from the character. RefreshStats then rescales hp and mp to the
        /// computed maxima; both are full at that point, so they end up at the new maxima. For a
        /// MAIN unit with saved hp above 0, the saved values are clamped in afterwards. For
        /// example, saved hp 250 with maxHP 180 gives 180, and saved mp -5 gives 0. A saved hp of 0
        /// keeps the full values.
        /// </summary>
        public PlayerUnit(RoomPlayer player, int dataCharacterID, PlayerUnitType playerUnitType,
            uint teamTag = 1) :
            base(Type.PLAYER, player.room)
        {
            this.player = player;
            this.teamTag = teamTag;
            this.name = player.player.model.name;
            this.maxHP = this.hp = 100;
            this.maxMP = this.mp = 100;
            this.collisionTag = 1;
            this.playerUnitType = playerUnitType;
            this.data = Utility.GetCharacter(room.data, dataCharacterID);

            RefreshStats();

            if (playerUnitType == PlayerUnitType.MAIN && player.data.hp > 0)
            {
                hp = Math.Max(1, Math.Min(maxHP, player.data.hp)); // 0のまま保存されたらセーブコンバートミスなので1に設定
                mp = Math.Max(0, Math.Min(maxMP, player.data.mp));
            }
        }

        public void HandleExchangePacket(Packet packet)
        {
        }

        /// <summary>
        /// Party of the owning player, or null when the player is in none.
        /// </summary>
        public Party party
        {
            get { return player.party; }
        }

        /// <summary>
        /// Returns 0 when the player has no party, otherwise that party's id.
        /// </summary>
        public override long partyID
        {
            get
            {
                if (party == null) return 0;
                return party.id;
            }
        }

        /// <summary>
        /// Assigning the reference already held does nothing and sends no update. Otherwise dataID
        /// is reset to -1 and, for non-null data, recomputed by IndexOf. Image and speed are
        /// copied, a moveSpeed of 0 becomes 100, and collisionTag becomes 1 or 0 from the collision
        /// flag. Null data leaves image, speed and collision as they were. Each real change ends
        /// with SendUnitUpdated so clients see the new character.
        /// </summary>
        public TGameCharacter data
        {
            get => _data;
            set
            {
                if (_data == value) return;
                _data = value;
                dataID = -1;
                if (value != null)
                {
                    dataID = room.data.characters.IndexOf(data);
                    imageID = value.imageID;
                    moveSpeed = value.moveSpeed;
                    if (moveSpeed == 0) moveSpeed = 100;
                    if (value.collision) collisionTag = 1;
                    else collisionTag = 0;
                }

                SendUnitUpdated();
            }
        }

        /// <summary>
        /// Setting a pet spawns it at this unit's current field and position right away. Setting
        /// null only drops the reference and does not remove the previous pet from its field.
        /// </summary>
        public PetUnit pet
        {
            get => _pet;
            set
            {
                _pet = value;
                if (_pet != null) _pet.SpawnAt(field, position);
            }
        }

        /// <summary>
        /// Runs base death handling, shows the dead label, schedules the return home, and destroys
        /// every buff whose data has isRemoveBuff set. Other buffs stay on the dead unit.
        /// </summary>
        public override void HandleDead(MovableUnit attacker)
        {
            base.HandleDead(attacker);
            SendCenterLabel("System_Dead");
            // 3秒後にホームに帰す
            room.RunLater(() =>
            {
                // The dead check makes the delayed call do nothing if something revived the unit
                // during the wait.
                if (dead) SpawnAtHome();
            }, 3f);
            foreach (UnitBuff buff in buffs)
            {
                if (buff.data.isRemoveBuff) buff.Destroy();
            }
        }

        /// <summary>
        /// Revives a dead unit at full hp and mp; a living unit keeps its current values. It then
        /// joins the player's home map, falling back to the room's start map when homeMapID does
        /// not resolve. Tile coordinates become the centre of a 32-pixel tile with y negated: tile
        /// (3, 5) gives x = 3*32+16 = 112 and y = -5*32-31.9 = -191.9. Also runs when the client
        /// sends ResetPosition.
        /// </summary>
        public void SpawnAtHome()
        {
            if (dead)
            {
                this.dead = false;
                hp = maxHP;
                mp = maxMP;
            }
            TGameMapStub homeMap = Utility.GetMapRecursive(room.data, player.data.homeMapID);
            if (homeMap == null)
            {
                room.JoinFieldByDataID(this, room.data.startMapID, new PointF(room.data.startMapTileX * 32 + 16,
                    -room.data.startMapTileY * 32 - 31.9f));
            }
            else
            {
                room.JoinFieldByDataID(this, homeMap.id,
                    new PointF(player.data.homeMapTileX * 32 + 16, -player.data.homeMapTileY * 32 - 31.9f));
            }
        }

        /// <summary>
        /// Adds the character index, player id and party id to the base unit description. Only a
        /// MAIN unit with bit value 2 set in flags carries clothes. These are the player's
        /// equipment slots 0 to 9 in fixed order, plus an avatar item built from cloudAvatarID when
        /// the character uses a cloud character.
        /// </summary>
        public override TUnit GetTUnit(uint flags = 0)
        {
            var u = base.GetTUnit(flags);
            u.dataCharID = dataID;
            u.playerID = player.id;
            // Without a party, partyID keeps whatever value the base description gave it.
            if (party != null) u.partyID = party.id;
            if (playerUnitType == PlayerUnitType.MAIN && (flags & 2u) != 0)
            {
                u.clothes = new TUnitClothes();
                if (data.useCloudCharacter)
                    u.clothes.avatar = new TItem { dataID = cloudAvatarID };
                u.clothes.hat = player.GetEquipItem(0);
                u.clothes.armor = player.GetEquipItem(1);
                u.clothes.weapon = player.GetEquipItem(2);
                u.clothes.shield = player.GetEquipItem(3);
                u.clothes.shoes = player.GetEquipItem(4);
                u.clothes.ring1 = player.GetEquipItem(5);
                u.clothes.ring2 = player.GetEquipItem(6);
                u.clothes.acc1 = player.GetEquipItem(7);
                u.clothes.acc2 = player.GetEquipItem(8);
                u.clothes.wing = player.GetEquipItem(9);
            }

            return u;
        }

        /// <summary>
        /// Every send overload forwards to the owning player, so packets reach this player's own
        /// client. The typed overload passes 0 as the player's first argument.
        /// </summary>
        public override void SendPacket(Packet p)
        {
            player.SendPacket(p);
        }

        public override void SendPacket(PacketExtensible p)
        {
            player.SendPacket(p);
        }

        public override void SendPacket(byte[] bytes)
        {
            player.SendPacket(bytes);
        }

        public override void SendPacket(Packet.Type type, ProtoBuf.IExtensible ex)
        {
            player.SendPacket(0, type, ex);
        }

        /// <summary>
        /// After the base leave, sends the client a GotEventCommand holding one command of type -1.
        /// It also sets the player's disableTrade back to false, then destroys and clears both
        /// interpreter lists, each under its own lock.
        /// </summary>
        public override void LeaveField()
        {
            base.LeaveField();

            var gece = new GotEventCommand();
            gece.commands.Add(new TGameMapEventCommand { type = -1 });
            SendPacket(Packet.Type.GotEventCommand, gece);

            if (player != null) player.disableTrade = false;

            lock (_syncEventInterpreters)
            {
                foreach (var it in _syncEventInterpreters)
                {
                    it.Destroy();
                }

                // Clearing after the loop leaves the list empty even if an interpreter's destroy
                // callback did not remove it.
                _syncEventInterpreters.Clear();
            }

            lock (_parallelEventInterpreters)
            {
                foreach (var it in _parallelEventInterpreters)
                {
                    it.Destroy();
                }

                _parallelEventInterpreters.Clear();
            }
        }

        /// <summary>
        /// Moves the pet into the new field at this unit's position, and resends the state of any
        /// open trade so the client shows it again after the move.
        /// </summary>
        public override void HandleFieldJoined(Field field)
        {
            base.HandleFieldJoined(field);
            if (pet != null)
            {
                field.JoinUnit(pet, this.position);
            }

            if (player.trade != null) player.trade.SendRefresh();
        }

        /// <summary>
        /// Both interpreter lists are destroyed and cleared before base.HandleFieldLeft runs.
        /// Unlike LeaveField, any open trade is destroyed here instead of trading only being
        /// re-enabled.
        /// </summary>
        public override void HandleFieldLeft(Field field)
        {
            lock (_syncEventInterpreters)
            {
                foreach (var it in _syncEventInterpreters)
                {
                    it.Destroy();
                }

                _syncEventInterpreters.Clear();
            }

            lock (_parallelEventInterpreters)
            {
                foreach (var it in _parallelEventInterpreters)
                {
                    it.Destroy();
                }

                _parallelEventInterpreters.Clear();
            }

            if (player.trade != null) player.trade.Destroy();

            base.HandleFieldLeft(field);
        }

        /// <summary>
        /// Does nothing while auto-move is enabled or when page is null. A non-parallel page
        /// destroys every running synchronous interpreter and starts one new one; a parallel page
        /// adds one next to the existing parallel ones. Each new interpreter is added to its list
        /// before Start. Its destroy callback removes it from that list and from the player.
        /// </summary>
        public override void StartEvent(TGameMapEventPage page, EventUnit eventUnit = null, bool parallel = false)
        {
            if (autoMoveEnabled) return;
            if (page == null) return;
            if (!parallel)
            {
                lock (_syncEventInterpreters)
                {
                    foreach (var it in _syncEventInterpreters)
                    {
                        it.Destroy();
                    }

                    var ei = player.CreateEventInterpreter(room, field, this, page.commands, eventUnit);
                    // CreateEventInterpreter can return null, and then nothing starts. For a
                    // synchronous page the previous interpreters have already been destroyed by
                    // then.
                    if (ei != null)
                    {
                        ei.AddDestroyCallback(lastEI =>
                        {
                            _syncEventInterpreters.Remove(lastEI);
                            player.RemoveEventInterpreter(lastEI);
                        });
                        _syncEventInterpreters.Add(ei);
                        ei.Start();
                    }
                }
            }
            else
            {
                lock (_parallelEventInterpreters)
                {
                    var ei = player.CreateEventInterpreter(room, field, this, page.commands, eventUnit);
                    if (ei != null)
                    {
                        ei.AddDestroyCallback(lastEI =>
                        {
                            _parallelEventInterpreters.Remove(lastEI);
                            player.RemoveEventInterpreter(lastEI);
                        });
                        _parallelEventInterpreters.Add(ei);
                        ei.Start();
                    }
                }
            }
        }

        /// <summary>
        /// An empty selector returns a list with only this unit. Otherwise each room player is
        /// tested with IsInTeamSelector relative to this unit's player, and the unit of each match
        /// is collected. The result can be empty, and it includes this unit only when its own
        /// player matches.
        /// </summary>
        public List<PlayerUnit> GetTargetUnits(List<int> targetPlayerSelector)
        {
            var ret = new List<PlayerUnit>();
            if (targetPlayerSelector.Count == 0)
            {
                ret.Add(this);
                return ret;
            }

            foreach (var it in room.players)
            {
                if (it.IsInTeamSelector(this != null ? player : null, targetPlayerSelector))
                    ret.Add(it.unit);
            }

            return ret;
        }

        /// <summary>
        /// Performs the same steps as the synchronous branch of StartEvent, but without the
        /// auto-move check, the page null check or the list lock, so page must not be null.
        /// </summary>
        private void CreateSyncEventInterpreters(TGameMapEventPage page, EventUnit eventUnit = null)
        {
            foreach (var it in _syncEventInterpreters)
            {
                it.Destroy();
            }

            var ei = player.CreateEventInterpreter(room, field, this, page.commands, eventUnit);
            if (ei != null)
            {
                ei.AddDestroyCallback(lastEI =>
                {
                    _syncEventInterpreters.Remove(lastEI);
                    player.RemoveEventInterpreter(lastEI);
                });
                _syncEventInterpreters.Add(ei);
                ei.Start();
            }
        }

        /// <summary>
        /// Variables, string variables and self switches are all stored on the player, so MAIN and
        /// SUB units of the same player read and write the same values.
        /// </summary>
        public override long GetVar(int id)
        {
            return player.GetVar(id);
        }

        public override void SetVar(int id, long value)
        {
            player.SetVar(id, value);
        }

        public override string GetStringVar(int id)
        {
            return player.GetStringVar(id);
        }

        public override bool SetStringVar(int id, string value)
        {
            return player.SetStringVar(id, value);
        }

        public override bool GetSelfSwitch(string eventID, int selfSwitchID)
        {
            return player.GetSelfSwitch(eventID, selfSwitchID);
        }

        public override void SetSelfSwitch(string eventID, int selfSwitchID, bool value)
        {
            player.SetSelfSwitch(eventID, selfSwitchID, value);
        }

        /// <summary>
        /// Runs the base update, counts the timer down, and advances the player's interpreters once
        /// per tick. Auto-move switches off once it has stayed enabled with no current path, no
        /// queued paths and no loop paths for one second of accumulated dt. For example, with dt
        /// 0.25, four idle ticks bring the countdown from 1 to 0 and turn it off. Any busy tick, or
        /// a tick with auto-move off, resets the countdown to 1.
        /// </summary>
        public override void Update(float dt)
        {
            base.Update(dt);

            // The epsilon test skips the subtraction once the timer has already reached 0.
            if (timer > float.Epsilon)
            {
                timer -= dt;
                if (timer < 0) timer = 0;
            }

            if (player != null)
            {
                player.UpdateInterpreters(dt);
            }

            if (autoMoveEnabled && _currentMovePath == null && movePaths.IsEmpty && _loopMovePaths.Count == 0)
            {
                _disableAutoMoveTimer -= dt;
                if (_disableAutoMoveTimer <= 0)
                {
                    autoMoveEnabled = false;
                    return;
                }
            }
            else
            {
                _disableAutoMoveTimer = 1f;
            }
        }


        /// <summary>
        /// Forwards a label key and its format arguments to the player's client, as HandleDead does
        /// with System_Dead and the sell handler with System_SoldItem.
        /// </summary>
        public void SendCenterLabel(string text, params object[] arguments)
        {
            player.SendCenterLabel(text, arguments);
        }

        /// <summary>
        /// EnsureSufficientExecutionStack throws InsufficientExecutionStackException instead of
        /// letting deep recursion overflow the stack. Stats are then rebuilt in order: level and
        /// job (with player data only for MAIN), the pet's character and job traits, each buff, and
        /// a room event. After that, maxHP and maxMP come from stats[6] and stats[7], floored at 1,
        /// and hp and mp are restored at their old fraction.
        /// </summary>
        public override void RefreshStats()
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();

            base.RefreshStats();

            // HPMPは比率で復元
            for (int i = 0; i < stats.Length; i++) stats[i] = 0;
            // The divisor is floored at 1 so a maxHP or maxMP of 0 cannot divide by zero. For
            // example, hp 50 of 100 gives ratio 0.5, and a new maxHP of 180 then yields round(0.5
            // * 180) = 90. Clamp01 keeps an over-full hp from exceeding the new maximum.
            float hpRatio = (float) hp / Math.Max(1, maxHP);
            float mpRatio = (float) mp / Math.Max(1, maxMP);

            if (playerUnitType == PlayerUnitType.MAIN)
                StatCalculator.CalculatePlayerStats(room, GetLevel(), GetJob(), stats, ref baseStats, player.data,
                    this);
            else StatCalculator.CalculatePlayerStats(room, GetLevel(), GetJob(), stats, ref baseStats, null, this);

            // Pet traits apply only while a pet is set. Its character and job are looked up by the
            // pet's ids on every refresh.
            if (pet != null)
            {
                var petChar = Utility.GetCharacter(room.data, pet.data.characterID);
                var petJob = Utility.GetJob(room.data, pet.data.jobID);
                ApplyStats(room, this, petChar.traits, null, stats, baseStats, null, null, false, null);
                ApplyStats(room, this, petJob.traits, null, stats, baseStats, null, null, false, null);
            }

            foreach (var buff in buffs)
            {
                buff.RefreshStats();
            }

            // Dispatched before maxHP and maxMP are read from stats, so any change a listener
            // makes to stats during dispatch reaches the maxima.
            room.DispatchEvent(new SolsavikEvent(SolsavikEventType.ROOM_UNIT_REFRESH_STATS, this));

            maxHP = Math.Max(1, (long) stats[6]);
            maxMP = Math.Max(1, (long) stats[7]);

            hp = Math.Min(maxHP, (long) Math.Round(Utility.Clamp01(hpRatio) * maxHP));
            mp = Math.Min(maxMP, (long) Math.Round(Utility.Clamp01(mpRatio) * maxMP));
        }

        /// <summary>
        /// MAIN units use the saved player level. SUB units are always level 1.
        /// </summary>
        public override int GetLevel()
        {
            if (playerUnitType == PlayerUnitType.MAIN) return player.data.level;
            return 1;
        }

        /// <summary>
        /// MAIN units use the saved player job. SUB units return -1.
        /// </summary>
        public override int GetJob()
        {
            if (playerUnitType == PlayerUnitType.MAIN) return player.data.job;
            return -1;
        }

        /// <summary>
        /// On UNIT_DEAD events, after the base handling, runs the character's traits against the
        /// event. Nothing runs when the unit has no character data.
        /// </summary>
        public override void HandleEvent(SolsavikEvent e)
        {
            base.HandleEvent(e);


            if (e.type == SolsavikEventType.UNIT_DEAD)
            {
                #region traits

                if (_data == null)
                    return;
                ApplyStats(room, this, _data.traits, e, null, null, null, null, true);

                #endregion
            }
        }

        /// <summary>
        /// Returns 0 on success. It returns -10 when the item is missing, count is not positive, or
        /// removal fails. It returns -1 when the item is in a trade, has no database entry, cannot
        /// be dropped, or is equipped. On success a clone of the item gets a fresh id and the
        /// dropped count, and is placed on the field at this unit's position, built with this
        /// unit's id.
        /// </summary>
        public int DropItem(long id, int count)
        {
            var item = player.GetItem(id);
            if (item == null || count <= 0) return -10;
            if (item.inTrade) return -1;
            var dataItem = Utility.GetItem(room.data, item.dataID);
            if (dataItem == null) return -1;
            if (!dataItem.canDrop || player.IsEquippedItem(id)) return -1;

            // Removal happens first, so the dropped copy exists only if the inventory actually
            // gave up count items.
            if (player.RemoveItem(id, count))
            {
                var dropItem = Utility.Clone(item);
                dropItem.id = WorldManager.GenItemID();
                dropItem.count = count;
                field.JoinDropItem(new DropItem(room, this.id, dropItem), this.position);
                return 0;
            }

            return -10;
        }

        /// <summary>
        /// Picks only the first inventory entry with that dataID and applies DropItem's checks to
        /// it, so the count must be drawn from that entry alone.
        /// </summary>
        public int DropItemByDataID(int dataID, int count)
        {
            var item = player.data.items.FirstOrDefault(x => x.dataID == dataID);
            if (item == null || count <= 0) return -10;
            return DropItem(item.id, count);
        }

        /// <summary>
        /// Stun, stealth and knockback are only announced to this player's own client; these
        /// methods change no server-side state.
        /// </summary>
        public override void MakeSturn(float time)
        {
            SendPacket(Packet.Type.UnitSturned, new UnitSturned {time = time});
        }

        public override void MakeStealth(float time)
        {
            SendPacket(Packet.Type.SkillCommandType, new SkillCommandType
                {skillType = 4, skillTime = time});
        }

        /// <summary>
        /// The knockback direction takes each missing axis from the unit's current facing
        /// independently, so passing only dirX keeps direction.Y for the other axis.
        /// </summary>
        public override void MakeKnockback(float distance, float time, float? dirX = null, float? dirY = null)
        {
            SendPacket(Packet.Type.UnitKnockbacked, new UnitKnockbacked
            {
                time = time,
                distance = distance,
                distanceX = (dirX == null) ? direction.X : dirX.Value,
                distanceY = (dirY == null) ? direction.Y : dirY.Value
            });
        }

        /// <summary>
        /// Sets the server countdown that Update lowers and tells the client the starting value.
        /// </summary>
        public void StartTimer(float v)
        {
            timer = v;
            SendPacket(Packet.Type.TimerUpdated, new TimerUpdated {timer = v});
        }

        /// <summary>
        /// The pet is destroyed after the base destroy, and only when one is set.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
            pet?.Destroy();
        }

        public void HandleClanPacket(Packet packet)
        {
        }

        /// <summary>
        /// Every packet goes first to each synchronous and then each parallel interpreter, then to
        /// the clan and exchange hooks, and only then to the type switch. Interpreters therefore
        /// see packets the switch ignores. Most replies reuse the request's p.id so the client can
        /// match them. Status values are the codes chosen or returned in each case below.
        /// </summary>
        public override void HandlePacket(Packet p)
        {
            foreach (var it in _syncEventInterpreters)
            {
                it?.HandlePacket(p);
            }

            foreach (var it in _parallelEventInterpreters)
            {
                it?.HandlePacket(p);
            }

            HandleClanPacket(p);
            HandleExchangePacket(p);
            switch (p.type)
            {
                // Sends the unit back to its home map or the start map, reviving it first if it is
                // dead.
                case Packet.Type.ResetPosition:
                {
                    SpawnAtHome();
                    break;
                }
                // Ignored entirely while lockUpdatePosition is set. With flat buffers enabled and
                // raw data present, the raw packet is relayed to the field before decoding, and
                // position and direction are then set under lock(this). Otherwise the decoded
                // message gets this unit's id written in, position and direction are set, and it
                // is relayed afterwards. Both relays pass this unit to the field send.
                case Packet.Type.UnitMove:
                {
                    if (lockUpdatePosition) break;
                    if (Models.CommonModel.GetCached().enable_flat_buffer && p.data != null)
                    {
                        field?.SendPacket(p, this);
                        var bb = new FlatBuffers.ByteBuffer(p.data);
                        lock (this)
                        {
                            var um = FBUnitMove.GetRootAsFBUnitMove(bb);
                            position.X = um.PosX;
                            position.Y = um.PosY;
                            // Direction bits map to axes: bit 2 gives X -1, else bit 1 gives X 1,
                            // else X is 0; bit 8 gives Y -1, else bit 4 gives Y 1, else Y is 0.
                            // For example, direction 6 has bits 2 and 4, so X = -1 and Y = 1. When
                            // both X bits are set, bit 2 wins.
                            if ((um.Direction & 2) != 0) this.direction.X = -1;
                            else if ((um.Direction & 1) != 0) this.direction.X = 1;
                            else this.direction.X = 0;
                            if ((um.Direction & 8) != 0) this.direction.Y = -1;
                            else if ((um.Direction & 4) != 0) this.direction.Y = 1;
                            else this.direction.Y = 0;
                        }
                    }
                    else
                    {
                        var um = p.Get<UnitMove>();
                        // Overwriting unitID means the relayed move always names this unit,
                        // whatever the client put in the field.
                        um.unitID = id;
                        position.X = um.posX;
                        position.Y = um.posY;
                        if ((um.direction & 2) != 0) this.direction.X = -1;
                        else if ((um.direction & 1) != 0) this.direction.X = 1;
                        else this.direction.X = 0;
                        if ((um.direction & 8) != 0) this.direction.Y = -1;
                        else if ((um.direction & 4) != 0) this.direction.Y = 1;
                        else this.direction.Y = 0;
                        field?.SendPacket(Packet.Type.UnitMove, um, this);
                    }
                    break;
                }
                // Starts a global event through the player with the client-given common event id,
                // without checks here.
                case Packet.Type.PlayCommonEvent:
                {
                    var e = p.Get<PlayCommonEvent>();
                    player.StartGlobalEvent(e.commonEventID);
                    break;
                }
                // Works under lock(this) on the inventory list. An index out of range gives null
                // through GetSafe, and a null source ends the case with no update sent. A
                // destination of the same kind receives as much as fits under the database
                // maxCount. For example, destination 95 of max 99 and source 10 move 4, leaving 99
                // and 6. An item of a different kind swaps places with the source.
                case Packet.Type.SwapGameItem:
                {
                    lock (this)
                    {
                        var spr = p.Get<SwapGameItem>();
                        var @from = player.data.items;

                        var srcItem = Utility.GetSafe(from, spr.srcIndex, null);
                        var destItem = Utility.GetSafe(from, spr.destIndex, null);

                        if (srcItem == null) break;
                        if (destItem != null)
                        {
                            if (Utility.IsSameKindOfItem(destItem, srcItem))
                            {
                                var databaseItem = Utility.GetItem(room.data, destItem.dataID);
                                // A destination stack already at or above maxCount ends the case
                                // without merging or sending an update.
                                if (databaseItem.maxCount <= destItem.count) break;

                                var count = Math.Min(srcItem.count, databaseItem.maxCount - destItem.count);

                                destItem.count += count;
                                srcItem.count -= count;

                                if (srcItem.count <= 0)
                                {
                                    // A source emptied by the merge leaves the list, which shifts
                                    // the indexes of every later item down by one.
                                    from.Remove(srcItem);
                                }
                            }
                            else
                            {
                                from[spr.srcIndex] = destItem;
                                from[spr.destIndex] = srcItem;
                            }
                        }
                        else
                        {
                            // With no item at destIndex, the source is removed and appended at the
                            // end of the list, not placed at destIndex.
                            if (@from.Remove(srcItem)) @from.Add(srcItem);
                        }

                        player.SendRoomPlayerUpdated(4u);
                    }
                    break;
                }
                case Packet.Type.UseGameItem:
                {
                    // 所持品を装備したり使用したりする
                    var ugi = p.Get<UseGameItem>();
                    // Unknown items, items in a trade, and items without a database entry are
                    // ignored without any reply. Type 8 and 10 items are used, type 9 leaves
                    // HandlePacket at once, and any other type toggles its equipped state.
                    var srcItem = player.GetItem(ugi.id);
                    if (srcItem == null || srcItem.inTrade) break;

                    var dataItem = Utility.GetItem(player.room.data, srcItem.dataID);
                    if (dataItem == null) break;

                    if (dataItem.type == 8 || dataItem.type == 10)
                    {
                        // One unit is consumed before the effect runs, unless the item is marked
                        // notConsumed.
                        if (!dataItem.notConsumed) player.RemoveItem(srcItem.id, 1);
                        ShowAnimation(dataItem.animationID);
                        // The formula is run by the room's script manager as "return " followed by
                        // the formula text, with a bound to this unit's script object and level to
                        // the item level. The result is cast to int, and only values above 0 take
                        // effect. damageType 1 or below damages this unit with itself as attacker.
                        // Type 2 subtracts from mp and type 3 adds to hp, never below 1. Type 4
                        // adds to mp. For example, hp 40 of 100 with a result of 75 gives min(115,
                        // 100) = 100.
                        if (dataItem.damageType != 0 && !string.IsNullOrEmpty(dataItem.damageFormula))
                        {
                            var t = player.room.scriptManager.CreateTable();
                            try
                            {
                                t["a"] = scriptUnit;
                                t["level"] = srcItem.level;
                                var o =
                                    (int) field.room.scriptManager.DoStringToNumber(
                                        "return " + dataItem.damageFormula, t);
                                if (o > 0)
                                {
                                    if (dataItem.damageType <= 1)
                                    {
                                        AddDamage(this, o);
                                    }
                                    else if (dataItem.damageType == 2)
                                    {
                                        mp = Math.Max(0, Math.Min(mp - o, maxMP));
                                        SendUnitUpdated();
                                    }
                                    else if (dataItem.damageType == 3)
                                    {
                                        hp = Math.Max(1, Math.Min(hp + o, maxHP));
                                        SendUnitUpdated();
                                    }
                                    else if (dataItem.damageType == 4)
                                    {
                                        mp = Math.Max(0, Math.Min(mp + o, maxMP));
                                        SendUnitUpdated();
                                    }
                                }
                            }
                            finally
                            {
                                // The script table is handed back in finally, so a formula that
                                // throws does not keep it.
                                player.room.scriptManager.ReturnTable(t);
                            }
                        }

                        // Cooldowns under 20 are not recorded. At 20 or more, the item's dataID is
                        // marked until the current time plus coolTime.
                        if (dataItem.coolTime >= 20f)
                            player.MarkUseItem(srcItem.dataID, Utility.GetTime() + dataItem.coolTime);

                        // dispatch item use
                        DispatchEvent(SolsavikEventType.UNIT_USE_ITEM, srcItem);
                        // Item use is announced after the effect, both as a unit event and through
                        // the script onUseItem callback.
                        room.scriptManager.onUseItem.Call(scriptUnit, srcItem);
                    }
                    else if (dataItem.type == 9)
                    {
                        // Return instead of break skips the action broadcast below as well.
                        return;
                    }
                    else
                    {
                        if (player.IsEquippedItem(srcItem.id))
                            player.UnequipItem(srcItem.id);
                        else
                            player.EquipItem(srcItem.id);
                    }

                    if (!string.IsNullOrEmpty(dataItem.actionName))
                    {
                        // Before the broadcast, the item's dataID replaces the inventory item id,
                        // and this unit's id is written in.
                        ugi.id = srcItem.dataID;
                        ugi.unitID = id;
                        field.SendPacket(Packet.Type.UseGameItem, ugi);
                    }

                    break;
                }
                case Packet.Type.UnitAttacked:
                {
                    // A nonzero skillUniqueID turns the packet into a SKILL_COMMAND_HIT room event
                    // and nothing more. Otherwise, attackerID 0 means this unit. The attacker must
                    // exist and be alive, the target must exist in this unit's field and not be an
                    // event unit, and the skill id must resolve.
                    var ua = p.Get<UnitAttacked>();

                    if (ua.skillUniqueID != 0)
                    {
                        room?.DispatchEvent(SolsavikEventType.SKILL_COMMAND_HIT, new Component.Skill.SkillCommandHitData
                        {
                            uniqueId = ua.skillUniqueID,
                            targetId = ua.targetID
                        });
                        break;
                    }

                    var attacker = ua.attackerID == 0 ? this : field?.GetUnitByID(ua.attackerID);
                    if (attacker == null) break;
                    if (attacker.dead) break;
                    var target = field?.GetUnitByID(ua.targetID);
                    if (target == null) break;
                    if (target.type == Type.EVENT) break;
                    if (target.field != this.field) break;
                    var skill = Utility.GetSafe(field.room.data.skills, ua.dataSkillID);
                    if (skill == null) break;

                    // Damage stays 1 when the skill has no formula or damageType 0. For example, a
                    // damageType 0 skill calls AddDamage on the target with 1.
                    var damage = 1L;
                    var critical = false;
                    if (skill.hasCritical)
                    {
                        // The roll is compared against criticalPercent divided by 100, so 25
                        // becomes 0.25. The critical flag is set before the formula runs, so the
                        // formula can read it.
                        if (Utility.Random() < skill.criticalPercent / 100d)
                        {
                            critical = true;
                        }
                    }

                    if (skill.damageType != 0 && !string.IsNullOrEmpty(skill.damageFormula))
                    {
                        var luaTable = field.room.scriptManager.CreateTable();
                        try
                        {
                            luaTable["a"] = attacker.scriptUnit;
                            luaTable["b"] = target.scriptUnit;
                            luaTable["critical"] = critical;
                            luaTable["index"] = ua.index;
                            // The level bound here is this player's level in the skill, or 0 if
                            // the player lacks it, even when the attacker is another unit.
                            luaTable["level"] = player.GetSkill(ua.dataSkillID)?.level ?? 0;
                            damage = (long) room.scriptManager.DoStringToNumber("return " + skill.damageFormula,
                                luaTable);
                        }
                        finally
                        {
                            field.room.scriptManager.ReturnTable(luaTable);
                        }
                    }

                    // The branches mirror item use, but act on the target: type 1 or below calls
                    // AddDamage with attacker, skill and critical flag. Type 2 subtracts mp, type
                    // 3 adds hp with a floor of 1, and type 4 adds mp, each clamped to the
                    // target's maxima and followed by an update.
                    if (skill.damageType <= 1)
                    {
                        target.AddDamage(attacker, damage, ua.dataSkillID, critical);
                    }
                    else if (skill.damageType == 2)
                    {
                        target.mp = Math.Max(0, Math.Min(target.mp - damage, target.maxMP));
                        target.SendUnitUpdated();
                    }
                    else if (skill.damageType == 3)
                    {
                        target.hp = Math.Max(1, Math.Min(target.hp + damage, target.maxHP));
                        target.SendUnitUpdated();
                    }
                    else if (skill.damageType == 4)
                    {
                        target.mp = Math.Max(0, Math.Min(target.mp + damage, target.maxMP));
                        target.SendUnitUpdated();
                    }

                    // sturnTarget 1 stuns the target here, while sturnTarget 0 stuns the caster in
                    // UnitShotSkill.
                    if (skill.sturnEnable && skill.sturnTarget == 1)
                    {
                        target.MakeSturn(skill.sturnTime);
                    }

                    break;
                }
                case Packet.Type.GetDropItem:
                {
                    var gi = p.Get<GetDropItem>();
                    // Replies -1 when the drop item is not on this unit's field. Otherwise it
                    // calls Acquire and replies 0 whatever Acquire did.
                    var di = field?.GetDropItem(gi.dropItemID);
                    if (di == null)
                    {
                        player.SendPacket(p.id, Packet.Type.GetDropItemResult,
                            new GetDropItem.Result {status = -1});
                        break;
                    }

                    di.Acquire(this);
                    player.SendPacket(p.id, Packet.Type.GetDropItemResult,
                        new GetDropItem.Result {status = 0});
                    break;
                }
                case Packet.Type.DropBagItem:
                {
                    var dbi = p.Get<DropBagItem>();
                    var item = player.GetItem(dbi.itemID);
                    // A missing or in-trade item ends the case with no reply at all. Every other
                    // outcome replies with DropItem's code.
                    if (item == null || item.inTrade) break;
                    var result = DropItem(dbi.itemID, dbi.count);
                    player.SendPacket(p.id, Packet.Type.DropBagItemResult, new DropBagItem.Result {status = result});
                    break;
                }
                case Packet.Type.UnitTouched:
                {
                    // Replies -1 when the unit has no field or the target id is not found there. A
                    // direction of 0 keeps the current facing. The reply is 1 when the target's
                    // HandleTouched returns true, otherwise 0.
                    if (field == null)
                    {
                        player.SendPacket(p.id, Packet.Type.UnitTouchedResult,
                            new UnitTouchedResult {status = -1});
                        break;
                    }

                    var ut = p.Get<UnitTouched>();
                    var targetUnit = field.GetUnitByID(ut.targetID);
                    if (targetUnit == null)
                    {
                        player.SendPacket(p.id, Packet.Type.UnitTouchedResult,
                            new UnitTouchedResult {status = -1});
                        break;
                    }

                    if (ut.direction != 0)
                    {
                        GlobalConstants.GetDirectionFromInt(ut.direction, ref direction);
                    }

                    var r = targetUnit.HandleTouched(this, ut.click);
                    player.SendPacket(p.id, Packet.Type.UnitTouchedResult,
                        new UnitTouchedResult {status = r ? 1 : 0});
                    break;
                }
                case Packet.Type.TradeRequest:
                {
                    // Checks under lock(this) that neither side is trading or has trading
                    // disabled, and that the target player exists in the room. The only replies
                    // are say messages: an error colour on any failure, and a success colour
                    // naming the target once RequestTrade succeeds.
                    lock (this)
                    {
                        var tr = p.Get<TradeRequest>();
                        if (player.trade != null || player.disableTrade)
                        {
                            player.SendSay(player.GetString("Say_Trade_NotDoing"), 0xFFFF0000u);
                            break;
                        }

                        var targetPlayer = player.room.GetPlayerByID(tr.targetID);
                        if (targetPlayer == null)
                        {
                            player.SendSay(player.GetString("Say_Trade_NotFound"), 0xFFFF0000u);
                            break;
                        }

                        if (targetPlayer.trade != null || targetPlayer.disableTrade)
                        {
                            player.SendSay(player.GetString("Say_Trade_NotDoing_Target"),
                                0xFFFF0000u);
                            break;
                        }

                        var r = player.RequestTrade(targetPlayer);
                        if (StatusCode.IsSuccess(r))
                        {
                            player.SendSay(player.GetString("Say_Trade_SentRequest", targetPlayer.unit.name),
                                0xFF00FF00u);
                        }
                        else
                        {
                            player.SendSay(player.GetString(r), 0xFFFF0000u);
                        }
                    }
                    break;
                }
                case Packet.Type.TradeRequestReply:
                {
                    lock (this)
                    {
                        // Runs the same checks as TradeRequest. A busy requester gets only a say
                        // message. A missing or busy target also gets a Result with status -1.
                        // Otherwise the Result carries StartTrade's code, with a message only when
                        // that code is negative.
                        var trr = p.Get<TradeRequestReply>();
                        if (player.trade != null || player.disableTrade)
                        {
                            player.SendSay(player.GetString("Say_Trade_NotDoing"), 0xFFFF0000u);
                            break;
                        }

                        var targetPlayer = player.room.GetPlayerByID(trr.targetID);
                        if (targetPlayer == null)
                        {
                            player.SendPacket(p.id, Packet.Type.TradeRequestReplyResult,
                                new TradeRequestReply.Result {status = -1});
                            player.SendSay(player.GetString("Say_Trade_NotFound"), 0xFFFF0000u);
                            break;
                        }

                        if (targetPlayer.trade != null || targetPlayer.disableTrade)
                        {
                            player.SendPacket(p.id, Packet.Type.TradeRequestReplyResult,
                                new TradeRequestReply.Result {status = -1});
                            player.SendSay(player.GetString("Say_Trade_NotDoing_Target"),
                                0xFFFF0000u);
                            break;
                        }

                        var r = player.StartTrade(targetPlayer);
                        player.SendPacket(p.id, Packet.Type.TradeRequestReplyResult,
                            new TradeRequestReply.Result {status = r, message = r < 0 ? player.GetString(r) : ""});
                    }
                    break;
                }
                case Packet.Type.GetStats:
                {
                    var gs = p.Get<GetStats>();
                    var result = new GetStats.Result {status = 0};
                    // playerID 0 returns this unit's live stats, the 32 values of GetStat(101) to
                    // GetStat(132), and the equip slots. Any other id is recomputed from level,
                    // job and saved data, using the online player or else the stored model. That
                    // path leaves out pet and buff effects, so it can differ from live stats.
                    // Status is -8 when no data is found.
                    if (gs.playerID == 0)
                    {
                        result.stats.AddRange(stats);
                        for (int i = 0; i < 32; i++)
                        {
                            result.customStats.Add(GetStat(101 + i));
                        }

                        result.equipSlots.AddRange(player.data.equipSlots);
                    }
                    else
                    {
                        // Requesting one's own id still takes the recompute path, only with the
                        // live player's data.
                        var targetPlayer = gs.playerID == player.id ? player : room.GetPlayerByID(gs.playerID);
                        var targetData = targetPlayer?.data ?? Models.PlayerGameModel
                            .Get(gs.playerID, room.game.id)?.ExtractData();
                        if (targetData != null)
                        {
                            // Arrays of 133 cover the custom stat indexes read below: i = 31 reads
                            // 101 + 31 = 132, the last valid index.
                            var stats = new float[133];
                            var baseStats = new float[133];
                            StatCalculator.CalculatePlayerStats(room, targetData.level, targetData.job, stats,
                                ref baseStats, targetData);
                            result.stats.AddRange(stats);
                            for (int i = 0; i < 32; i++)
                            {
                                result.customStats.Add(Utility.GetSafe(stats, 101 + i, 0.0f));
                            }

                            result.equipSlots.AddRange(targetData.equipSlots);

                            result.player = new TPlayer
                            {
                                id = gs.playerID,
                                @public = new TPlayerPublic
                                {
                                    name = Models.PlayerModel.Get(gs.playerID).name
                                },
                                game = new TPlayerGame
                                {
                                    level = targetData.level,
                                    job = targetData.job
                                }
                            };
                        }
                        else
                        {
                            result.status = -8;
                        }
                    }

                    player.SendPacket(p.id, Packet.Type.GetStatsResult, result);
                    break;
                }
                case Packet.Type.UnitShotSkill:
                {
                    // The relayed packet gets this unit's id and is broadcast even when the skill
                    // id does not resolve. A known skill first pays its costs, with hp floored at
                    // 1 and mp at 0: hp 10 with consumeHP 30 gives max(1, -20) = 1. It then
                    // applies the skill's traits with a UNIT_SHOT_SKILL event and the shot target
                    // and position, records a cooldown of 20 or more, and stuns the caster when
                    // sturnTarget is 0.
                    var usk = p.Get<UnitShotSkill>();
                    usk.unitID = id;
                    var skill = Utility.GetSafe(player.room.data.skills, usk.dataSkillID);
                    if (skill != null)
                    {
                        hp = Math.Max(1, hp - skill.consumeHP);
                        mp = Math.Max(0, mp - skill.consumeMP);
                        ApplyStats(room, this, skill.traits, new SolsavikEvent(SolsavikEventType.UNIT_SHOT_SKILL, null), stats,
                            null, null, null, true, new Component.Skill.SkillCommandShotData
                            {
                                skillID = usk.dataSkillID,
                                targetId = usk.targetID,
                                shotPosX = usk.posX,
                                shotPosY = usk.posY
                            });
                        if (skill.coolTime >= 20f)
                            player.MarkUseSkill(usk.dataSkillID, Utility.GetTime() + skill.coolTime);

                        if (skill.sturnEnable && skill.sturnTarget == 0)
                        {
                            MakeSturn(skill.sturnTime);
                        }
                    }

                    field?.SendPacket(Packet.Type.UnitShotSkill, usk, this);
                    break;
                }
                case Packet.Type.SellNPCItem:
                {
                    var sni = p.Get<SellNPCItem>();
                    // Replies -10 with its message when the item is missing or cannot be removed
                    // in the requested count. It replies -1 when the item has no database entry,
                    // cannot be sold, or is equipped.
                    var srcItem = player.GetItem(sni.itemID);
                    if (srcItem == null)
                    {
                        player.SendPacket(p.id, Packet.Type.SellNPCItemResult,
                            new SellNPCItem.Result {status = -10, message = player.GetString(-10)});
                        break;
                    }

                    var dataItem = Utility.GetItem(player.room.data, srcItem.dataID);
                    if (dataItem == null || !dataItem.canSell || player.IsEquippedItem(srcItem.id))
                    {
                        player.SendPacket(p.id, Packet.Type.SellNPCItemResult,
                            new SellNPCItem.Result {status = -1, message = player.GetString(-1)});
                        break;
                    }

                    // Removal comes before payment, so money is only paid for items that actually
                    // left the inventory.
                    var r = player.RemoveItem(sni.itemID, sni.count);
                    if (!r)
                    {
                        player.SendPacket(p.id, Packet.Type.SellNPCItemResult,
                            new SellNPCItem.Result {status = -10, message = player.GetString(-10)});
                        break;
                    }

                    SendCenterLabel("System_SoldItem", dataItem.name, sni.count);
                    // The cast applies to sellerPrice before the multiplication, so the product is
                    // computed in long: price 1500 times count 2,000,000 is 3,000,000,000, which
                    // exceeds the int range but fits in long.
                    player.AddGameMoney((long) dataItem.sellerPrice * sni.count);
                    player.SendPacket(p.id, Packet.Type.SellNPCItemResult, new SellNPCItem.Result {status = 0});
                    room.scriptManager.onSellGameMoneyItem.Call(scriptUnit, srcItem.dataID, sni.count);
                    break;
                }
                case Packet.Type.SearchParty:
                {
                    var sp = p.Get<SearchParty>();
                    var result = new SearchParty.Result();
                    // Only joinable, non-temporary parties are listed. An empty name matches every
                    // party, otherwise the name is matched as a case-sensitive substring. Each
                    // match is inserted at the front, so the result is in reverse room order.
                    foreach (var it in player.room.parties)
                    {
                        if (!it.IsJoinable(player) || it.isTemporary) continue;
                        if (string.IsNullOrEmpty(sp.name) || it.name.Contains(sp.name))
                            result.party.Insert(0, it.GetTParty());
                    }

                    player.SendPacket(p.id, Packet.Type.SearchPartyResult, result);
                    break;
                }
                case Packet.Type.JoinParty:
                {
                    lock (this)
                    {
                        // Refuses with -1 while the player is in a temporary party, when the party
                        // id is unknown, or when the party has a secret and the given one differs.
                        // On success no reply is sent from here; the request id is handed to the
                        // party's JoinParty.
                        var jp = p.Get<JoinParty>();
                        if (player.party != null && player.party.isTemporary)
                        {
                            player.SendPacket(p.id, Packet.Type.JoinPartyResult,
                                new JoinParty.Result
                                    {status = -1, message = player.GetString(-1)});
                            break;
                        }

                        var party = player.room.GetPartyByID(jp.partyID);
                        if (party == null)
                        {
                            player.SendPacket(p.id, Packet.Type.JoinPartyResult,
                                new JoinParty.Result
                                    {status = -1, message = player.GetString(-1)});
                            break;
                        }

                        if (party.HasSecret() && party.secret != jp.secret)
                        {
                            player.SendPacket(p.id, Packet.Type.JoinPartyResult,
                                new JoinParty.Result
                                    {status = -1, message = player.GetString(-1)});
                            break;
                        }

                        var r = party.JoinParty(p.id, player);
                        if (!StatusCode.IsSuccess(r))
                        {
                            player.SendPacket(p.id, Packet.Type.JoinPartyResult,
                                new JoinParty.Result {status = r, message = player.GetString(r)});
                        }
                    }
                    break;
                }
                case Packet.Type.LeaveParty:
                {
                    lock (this)
                    {
                        // Leaving with no party does nothing and sends no reply. A temporary party
                        // refuses with -1, sent under the LeaveParty packet type rather than a
                        // separate result type.
                        p.Get<LeaveParty>();
                        if (player.party != null)
                        {
                            if (player.party.isTemporary)
                            {
                                player.SendPacket(p.id, Packet.Type.LeaveParty,
                                    new LeaveParty.Result
                                        {status = -1, message = player.GetString(-1)});
                                break;
                            }

                            player.party.LeaveParty(player);
                        }
                    }
                    break;
                }
                case Packet.Type.CreateParty:
                {
                    lock (this)
                    {
                        // A player already in a party may only edit it, must be its master, and
                        // the party must not be temporary. A player without a party may not edit
                        // and gets a new party. Every refusal replies -1.
                        var cp = p.Get<CreateParty>();
                        var party1 = player.party;
                        if (party1 != null)
                        {
                            if (party1.isTemporary)
                            {
                                player.SendPacket(p.id, Packet.Type.CreatePartyResult,
                                    new CreateParty.Result
                                        {status = -1, message = player.GetString(-1)});
                                break;
                            }

                            if (!cp.edit || party1.masterPlayer != player)
                            {
                                player.SendPacket(p.id, Packet.Type.CreatePartyResult,
                                    new CreateParty.Result
                                        {status = -1, message = player.GetString(-1)});
                                break;
                            }
                        }
                        else
                        {
                            if (cp.edit)
                            {
                                player.SendPacket(p.id, Packet.Type.CreatePartyResult,
                                    new CreateParty.Result
                                        {status = -1, message = player.GetString(-1)});
                                break;
                            }

                            party1 = player.room.CreateParty("");
                        }

                        // The name is stripped of formatting and trimmed. maxPlayers is clamped to
                        // 1 to 4, so 0 becomes 1 and 10 becomes 4.
                        party1.name = Utility.UnformatText(cp.party.name).Trim();
                        party1.maxPlayers = Math.Max(1, Math.Min(4, cp.party.maxPlayers));
                        party1.secret = cp.party.secret;


                        // If the join fails, the party is destroyed, even when it was an existing
                        // one being edited. If it succeeds, every member that no longer passes
                        // CheckJoinable under the new settings is removed. The reply carries the
                        // join code either way.
                        var r = party1.JoinParty(0, player);
                        if (!StatusCode.IsSuccess(r))
                        {
                            party1.Destroy();
                        }
                        else
                        {
                            foreach (var it in party1.players)
                            {
                                if (!StatusCode.IsSuccess(party1.CheckJoinable(it)))
                                {
                                    party1.LeaveParty(it);
                                }
                            }
                        }

                        player.SendPacket(p.id, Packet.Type.CreatePartyResult,
                            new CreateParty.Result {status = r, message = player.GetString(r)});
                    }
                    break;
                }
                case Packet.Type.CompleteCollection:
                {
                    var cc = p.Get<CompleteCollection>();
                    var dataCollection = Utility.GetSafe(room.data.collection, cc.collectionID);
                    // Replies -13 for an unknown collection or one that needs no items, -19 when
                    // the player already has it listed, and -10 when any required count is not
                    // owned. All four counts are checked before anything is removed.
                    if (dataCollection == null || (dataCollection.itemCount1 <= 0 && dataCollection.itemCount2 <= 0 &&
                                                   dataCollection.itemCount3 <= 0 && dataCollection.itemCount4 <= 0))
                    {
                        player.SendPacket(p.id, Packet.Type.CompleteCollectionResult,
                            new CompleteCollection.Result
                                {status = -13, message = player.GetString(-13)});
                        break;
                    }

                    if (player.data.collections.Exists(x => x.id == cc.collectionID))
                    {
                        player.SendPacket(p.id, Packet.Type.CompleteCollectionResult,
                            new CompleteCollection.Result
                                {status = -19, message = player.GetString(-19)});
                        break;
                    }

                    if ((dataCollection.itemCount1 > 0 && player.CountItem(dataCollection.itemID1) <
                                                       dataCollection.itemCount1)
                        || (dataCollection.itemCount2 > 0 && player.CountItem(dataCollection.itemID2) <
                            dataCollection.itemCount2)
                        || (dataCollection.itemCount3 > 0 && player.CountItem(dataCollection.itemID3) <
                            dataCollection.itemCount3)
                        || (dataCollection.itemCount4 > 0 && player.CountItem(dataCollection.itemID4) <
                            dataCollection.itemCount4)
                        )
                    {
                        player.SendPacket(p.id, Packet.Type.CompleteCollectionResult,
                            new CompleteCollection.Result
                                {status = -10, message = player.GetString(-10)});
                        break;
                    }

                    // Only slots with a positive count take part. Required items are removed
                    // first, then reward items are added and rewardGameMoney is paid.
                    if (dataCollection.itemCount1 > 0)
                        player.RemoveItemByDataID(dataCollection.itemID1, dataCollection.itemCount1);
                    if (dataCollection.itemCount2 > 0)
                        player.RemoveItemByDataID(dataCollection.itemID2, dataCollection.itemCount2);
                    if (dataCollection.itemCount3 > 0)
                        player.RemoveItemByDataID(dataCollection.itemID3, dataCollection.itemCount3);
                    if (dataCollection.itemCount4 > 0)
                        player.RemoveItemByDataID(dataCollection.itemID4, dataCollection.itemCount4);

                    if (dataCollection.rewardItemCount1 > 0)
                        player.AddItem(dataCollection.rewardItemID1, dataCollection.rewardItemCount1);
                    if (dataCollection.rewardItemCount2 > 0)
                        player.AddItem(dataCollection.rewardItemID2, dataCollection.rewardItemCount2);
                    player.AddGameMoney(dataCollection.rewardGameMoney);

                    // RefreshStats runs only when the entry is newly added, after it is in the
                    // list. The entry is then set to state 1000, the player update is sent, and
                    // the reply has status 2 with the entry.
                    var playerCollection = player.data.collections.FirstOrDefault(x => x.id == cc.collectionID);
                    if (playerCollection == null)
                    {
                        player.data.collections.Add(playerCollection = new TCollection {id = cc.collectionID});
                        RefreshStats();
                    }

                    playerCollection.state = 1000;
                    player.SendRoomPlayerUpdated(8u);

                    player.SendPacket(p.id, Packet.Type.CompleteCollectionResult,
                        new CompleteCollection.Result
                        {
                            status = 2,
                            collection = playerCollection
                        });
                    break;
                }
                case Packet.Type.GetStorage:
                {
                    // Loads storage with the id and capacity sent by the client and returns every
                    // slot's item as currently loaded.
                    var gs = p.Get<GetStorage>();
                    player.LoadStorage(gs.id, gs.capacity);

                    var gsr = new GetStorage.Result();
                    gsr.items.AddRange(player.storage.GetStorageData().items);
                    player.SendPacket(p.id, Packet.Type.GetStorageResult, gsr);
                    break;
                }
                case Packet.Type.PutStorage:
                {
                    lock (this)
                    {
                        // Under lock(this), replies -1 when no storage is loaded or the count is
                        // negative. It replies -10 when the item is missing or holds fewer than
                        // the count. It replies -1 when the slot index is out of range or the slot
                        // already holds an item with an id above 0.
                        var ps = p.Get<PutStorage>();
                        if (player.storage == null || ps.count < 0)
                        {
                            player.SendPacket(p.id, Packet.Type.PutStorageResult,
                                new PutStorage.Result
                                    {status = -1, message = player.GetString(-1)});
                            break;
                        }

                        var srcItem = player.GetItem(ps.itemID);
                        if (srcItem == null || srcItem.count < ps.count)
                        {
                            player.SendPacket(p.id, Packet.Type.PutStorageResult,
                                new PutStorage.Result
                                    {status = -10, message = player.GetString(-10)});
                            break;
                        }

                        var storage = player.storage.GetStorageData();
                        if (Utility.GetSafe(storage.items, ps.storageIndex, null) == null ||
                            Utility.GetSafe(storage.items, ps.storageIndex).id > 0)
                        {
                            player.SendPacket(p.id, Packet.Type.PutStorageResult,
                                new PutStorage.Result
                                    {status = -1, message = player.GetString(-1)});
                            break;
                        }

                        // The clone with the stored count is written into the slot before the same
                        // count is removed from the inventory. The reply follows, and then the
                        // storage is saved asynchronously.
                        var newItem = Utility.Clone(srcItem);
                        newItem.count = ps.count;
                        Utility.SetSafe(storage.items, ps.storageIndex, newItem);
                        player.RemoveItem(srcItem.id, ps.count);
                        player.SendPacket(p.id, Packet.Type.PutStorageResult,
                            new PutStorage.Result {status = 0});
                        player.storage.SaveAsync();
                    }

                    break;
                }
                case Packet.Type.TakeStorage:
                {
                    lock (this)
                    {
                        // Under lock(this), replies -1 when no storage is loaded, the count is
                        // negative, or the slot is empty (null or id 0). It replies -10 when more
                        // is asked than the slot holds or AddItem rejects the item, and in that
                        // case storage stays unchanged.
                        var ts = p.Get<TakeStorage>();
                        if (player.storage == null || ts.srcCount < 0)
                        {
                            player.SendPacket(p.id, Packet.Type.TakeStorageResult,
                                new TakeStorage.Result
                                    {status = -1, message = player.GetString(-1)});
                            break;
                        }

                        var storage = player.storage.GetStorageData();
                        var srcItem = Utility.GetSafe(storage.items, ts.storageIndex);
                        if (srcItem == null || srcItem.id == 0)
                        {
                            player.SendPacket(p.id, Packet.Type.TakeStorageResult,
                                new TakeStorage.Result
                                    {status = -1, message = player.GetString(-1)});
                            break;
                        }

                        if (ts.srcCount > srcItem.count)
                        {
                            player.SendPacket(p.id, Packet.Type.TakeStorageResult,
                                new TakeStorage.Result
                                    {status = -10, message = player.GetString(-10)});
                            break;
                        }

                        // The taken part becomes a clone with a fresh id and the requested count.
                        // After the inventory accepts it, the slot count drops, and an emptied
                        // slot is replaced by a blank TItem. For example, taking 5 of 5 resets the
                        // slot, and taking 3 of 5 leaves 2.
                        var newItem = Utility.Clone(srcItem);
                        newItem.count = ts.srcCount;
                        newItem.id = WorldManager.GenItemID();
                        if (!player.AddItem(newItem, true))
                        {
                            player.SendPacket(p.id, Packet.Type.TakeStorageResult,
                                new TakeStorage.Result
                                    {status = -10, message = player.GetString(-10)});
                            break;
                        }

                        srcItem.count -= ts.srcCount;
                        if (srcItem.count == 0)
                        {
                            Utility.SetSafe(storage.items, ts.storageIndex, new TItem());
                        }

                        var tsr = new TakeStorage.Result();
                        player.SendPacket(p.id, Packet.Type.TakeStorageResult, tsr);
                        player.storage.SaveAsync();
                    }

                    break;
                }
                case Packet.Type.SkillCommandEnd:
                {
                    var sce = p.Get<SkillCommandEnd>();
                    // A zero unique id is ignored. Otherwise the end is announced as a room event
                    // with the unique id and the sender id from the packet.
                    if (sce.skillUniqueID == 0) break;
                    room?.DispatchEvent(SolsavikEventType.SKILL_COMMAND_END, new Component.Skill.SkillCommandEndData
                    {
                        uniqueId = sce.skillUniqueID,
                        senderId = sce.senderID
                    });
                    break;
                }
                case Packet.Type.SkillCommandHitOut:
                {
                    var shi = p.Get<SkillCommandHitOut>();
                    // Announced as a room event only for a nonzero unique id, carrying the target
                    // id from the packet.
                    if (shi.skillUniqueID != 0)
                        room?.DispatchEvent(SolsavikEventType.SKILL_COMMAND_HIT_OUT, new Component.Skill.SkillCommandHitData
                        {
                            uniqueId = shi.skillUniqueID,
                            targetId = shi.targetID
                        });
                    break;
                }
                case Packet.Type.GetChannels:
                {
                    var gc = p.Get<GetChannels>();
                    var resp = new GetChannels.Result();
                    // An unknown map id returns an empty list. Otherwise at least one channel is
                    // listed even when channelCount is 0, so 0 gives one entry with id 0. A
                    // channel without an open field reports 0 players and the map's maxPlayers; an
                    // open one reports its live count and its own maximum.
                    var data = Utility.GetMapRecursive(room.data, gc.fieldDataID);
                    if (data != null)
                    {
                        var channels = Math.Max(1, data.channelCount);
                        for (var i = 0; i < channels; i++)
                        {
                            var channel = room.GetFieldByDataID(data.id, i);
                            resp.channels.Add(new TChannel
                            {
                                id = i,
                                players = (uint)(channel?.playerCount ?? 0),
                                maxPlayers = (uint)(channel != null ? (int)channel.maxPlayers : data.maxPlayers)
                            });
                        }
                    }

                    player.SendPacket(p.id, Packet.Type.GetChannelsResult, resp);
                    break;
                }
                case Packet.Type.JoinChannel:
                {
                    var jc = p.Get<JoinChannel>();
                    JoinChannel.Result jcr;
                    // Joins the given map, channel and position straight from the request. The
                    // reply is -43 with its message when the join fails, and 2 when it succeeds.
                    if (!room.JoinFieldByDataID(this, jc.fieldDataID, new PointF(jc.posX, jc.posY), jc.channelID))
                    {
                        jcr = new JoinChannel.Result
                        {
                            status = -43,
                            message = player.GetString(-43)
                        };
                    }
                    else
                    {
                        jcr = new JoinChannel.Result
                        {
                            status = 2,
                        };
                    }

                    player.SendPacket(p.id, Packet.Type.JoinChannelResult, jcr);
                    break;
                }
            }
        }
    }
}
