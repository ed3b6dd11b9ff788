/*
 * Runs a player's unit, or a summon tied to a player session, on a map and turns that player's
 * packets into game actions. ProcessMessage first offers each packet to the running event
 * interpreters. It then dispatches by packet type to movement, items, combat, trading, parties,
 * collections, storage and channels, and most replies go out through the owning RoomPlayer
 * session. OnTick rebuilds stats from level, class, save data, pet traits and buffs, and keeps HP
 * and MP at the same fraction of their new maximums. Entering or leaving a field resets both
 * event-runner collections and syncs the pet and any open trade.
 */
using Actions;
using App.Sheets.Translation;
using Commons.Server.Models;
using Core;
using Dialogs;
using Game.Messages;
using GameData;
using GameMessages;
using Localization;
using log4net;
using network;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MapEvent = Actions.MapEvent;
using Party2 = Core.Party2;

namespace Game.Pets
{

/// <summary>
/// Much of this unit's state lives on the RoomPlayer session rather than on the unit: level, job,
/// inventory, variables, switches, party and trade are all read from or written to session.
/// </summary>
public class PlayerCharacter : Unit
{
    /* Definitions */

    //Enums
    public enum CharacterKind : int
    {
        /// <summary>
        /// Player units read level, job and save data for stats and can show equipment in
        /// snapshots.
        /// </summary>
        Player = 0,
        /// <summary>
        /// Summons get level 1, class -1, no save data in stat calculation and no clothes in
        /// snapshots.
        /// </summary>
        Summon = 1,
    }

    /* Field */

    private static readonly ILog Log = LogManager.GetLogger(StringTable.GetString34(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Backing field for CharacterData. Assign through the property so that characterIndex, image,
    /// move speed and collision stay in step with it.
    /// </summary>
    private GameCharacter characterData;
    /// <summary>
    /// The owning player connection. Nearly every handler reads or writes it, and every outgoing
    /// message is routed through it.
    /// </summary>
    public readonly RoomPlayer session;
    /// <summary>
    /// Interpreters started from non-permanent event pages. Starting another one resets these, and
    /// each is removed by its completion callback.
    /// </summary>
    private readonly BuffCollection<EventRunner> eventRunners = new BuffCollection<EventRunner>();
    /// <summary>
    /// Interpreters from permanent pages. New starts never reset them; they are only reset and
    /// cleared when the unit leaves or detaches from a field.
    /// </summary>
    private readonly BuffCollection<EventRunner> permanentEventRunners = new BuffCollection<EventRunner>();
    /// <summary>
    /// Position of CharacterData in Context.data.characters, or -1 when there is no data or IndexOf
    /// finds no match. It is sent to clients as dataCharID.
    /// </summary>
    private int characterIndex;
    private Pet pet;

    /// <summary>
    /// Seconds of stun left. Update counts it down to a floor of 0, and SetStunTimer sets it.
    /// </summary>
    public float stunTimer;
    private readonly CharacterKind characterKind;
    /// <summary>
    /// Sent as the avatar item's dataID in snapshots when the character data uses a cloud
    /// character.
    /// </summary>
    private int avatarDataId;
    /// <summary>
    /// Idle grace period, in seconds, before auto-move switches itself off. Update refills it to 1
    /// whenever there is still a path to follow.
    /// </summary>
    private float autoMoveIdleTime;

    /* Property */

    public Party2 party
    {
        // Reads straight through to the session, so it is null whenever the player is not in a
        // party.
        get { return session.party; }
    }

    public override long partyID
    {
        // Reports 0 rather than null when there is no party, so callers always get a number.
        get { return party == null ? 0 : party.id; }
    }

    public GameCharacter CharacterData
    {
        get 
        { 
            return characterData; 
        }
        set
        {
            // Assigning the same reference returns early, so no unit update is sent.
            if (characterData == value)
            {
                return;
            }

            characterData = value;
            // Reset before the lookup, so null data leaves the index at -1.
            characterIndex = -1;

            if (value != null)
            {
                // IndexOf returns -1 when the object is not in the list, which the snapshot then
                // sends as is.
                characterIndex = Context.data.characters.IndexOf(CharacterData);
                ImageId = value.imageID;
                MoveSpeed = value.moveSpeed;

                // A character with move speed 0 in data falls back to 100 instead of standing
                // still.
                if (MoveSpeed == 0)
                {
                    MoveSpeed = 100;
                }

                if (value.collision)
                {
                    // The collision flag in data maps to tag 1; no collision maps to tag 0.
                    CollisionTag = 1u;
                }
                else
                {
                    CollisionTag = 0u;
                }
            }

            //Update unit
            SendUnitUpdate(0u, false);
        }
    }

    public Pet Pet
    {
        get 
        { 
            return pet; 
        }
        set
        {
            pet = value;

            if (pet != null)
            {
                // Moves the new pet onto this unit's current field at the unit's position.
                // Assigning null only drops the reference.
                pet.WarpTo(@field, Position);
            }
        }
    }

    /* Constructor */

    public PlayerCharacter(RoomPlayer player, int characterId, CharacterKind kind, uint teamTag = 1u) : base(UnitKind.Player, player.RoomContext)
    {
        // Assigned first because OnTick below reads session.saveData for Player kind.
        session = player;

        this.teamTag = teamTag;

        Name = player.Client.model.name;
        // Starting HP and MP at 100 of 100 gives a ratio of 1, so the OnTick call below scales
        // both to full of the newly computed maximums.
        maxHP = Health = 100;
        maxMP = Mana = 100;
        CollisionTag = 1u;
        // Must be set before OnTick and before the CharacterData assignment, because stats, level
        // and class all branch on the kind.
        characterKind = kind;
        // FindCharacter may find nothing. The setter then keeps the index at -1 but still sends a
        // unit update.
        CharacterData = Helpers.FindCharacter(Context.data, characterId);

        //Update Effect
        OnTick();

        // Saved HP and MP are applied only to players with positive saved HP, and only after
        // OnTick has set the real maximums. For example, saved HP 250 with maxHP 180 becomes 180,
        // and saved MP -5 becomes 0. HP never drops below 1 here.
        if (kind == CharacterKind.Player && player.saveData.Hp > 0)
        {
            Health = Math.Max(1, Math.Min(maxHP, player.saveData.Hp));
            Mana = Math.Max(0, Math.Min(maxMP, player.saveData.Mp));
        }
    }

    /* Method */

    //Listener
    public void OnMessage2(Packet packet)
    {
    }

    public override void Kill(Unit killer)
    {
        // The base class handles the death first; the revive timer and buff cleanup come after it.
        base.Kill(killer);

        //Start 3 second revive countdown
        Notify(StringTable.rso());
        // ReviveIfDead runs three seconds later and respawns only if the unit is still dead. A
        // Respawn packet that arrives sooner makes the scheduled call do nothing.
        Context.ScheduleAction(ReviveIfDead, 3F);

        //Remove buffs flagged for removal
        foreach (var buff in Buffs)
        {
            // Only buffs whose data sets isRemoveBuff expire on death; all other buffs stay.
            if (buff.data.isRemoveBuff)
            {
                buff.Expire();
            }
        }
    }

    /// <summary>
    /// Revives a dead unit with full HP and MP, then always relocates it to the home map, or to the
    /// game start map when no home map is found.
    /// </summary>
    public void Respawn()
    {
        //Resurrection
        if (IsDead)
        {
            // A living unit keeps its current HP and MP and is only teleported.
            IsDead = false;
            Health = maxHP;
            Mana = maxMP;
        }

        var homeMap = Helpers.FindMap(Context.data, session.saveData.homeMapID, (List<MapNode>)null);

        // Tiles are 32 units wide, and the unit is placed near the tile's centre. Start tile (3,
        // 2) becomes x = 3*32+16 = 112 and y = -(2*32) - 31.9 = -95.9; y is negated. Channel 0 is
        // used.
        if (homeMap == null)
        {
            //Home map not found. Teleport to start location.
            Context.RelocatePlayer(this, Context.data.startMapID, new PointF(
                    Context.data.startMapTileX * 32 + 16,
                    -Context.data.startMapTileY * 32 - 31.9F), 0);
            return;
        }

        //Teleport to home location
        Context.RelocatePlayer(this, homeMap.id, new PointF(
            session.saveData.homeMapTileX * 32 + 16,
            -session.saveData.homeMapTileY * 32 - 31.9F), 0);
    }

    public override GameData.Unit ToSnapshot(uint flags = 0u)
    {
        var b = base.ToSnapshot(flags);

        // Index into game data character list, -1 when unknown.
        b.dataCharID = characterIndex;
        b.playerID = session.id;

        // The party id is set only when a party exists; otherwise it keeps whatever the base
        // snapshot set.
        if (party != null)
        {
            b.partyID = party.id;
        }

        //Show Equipment
        if (characterKind == CharacterKind.Player && (flags & 2u) != 0u)
        {
            // Clothes are added only for Player kind and only when flag bit 2u is requested;
            // summons and other snapshots carry none.
            b.clothes = new UnitClothes();

            // The avatar slot is filled only for cloud characters, using avatarDataId.
            if (CharacterData.useCloudCharacter)
            {
                b.clothes.avatar = new TItem
                {
                    dataID = avatarDataId,
                };
            }

            // Equipment slots 0 to 9 map in order to hat, armor, weapon, shield, shoes, ring1,
            // ring2, acc1, acc2 and wing.
            b.clothes.hat = session.GetEquippedItem(0);
            b.clothes.armor = session.GetEquippedItem(1);
            b.clothes.weapon = session.GetEquippedItem(2);
            b.clothes.shield = session.GetEquippedItem(3);
            b.clothes.shoes = session.GetEquippedItem(4);
            b.clothes.ring1 = session.GetEquippedItem(5);
            b.clothes.ring2 = session.GetEquippedItem(6);
            b.clothes.acc1 = session.GetEquippedItem(7);
            b.clothes.acc2 = session.GetEquippedItem(8);
            b.clothes.wing = session.GetEquippedItem(9);
        }

        return b;
    }

    /// <summary>
    /// This handler and the three below forward outgoing packets, envelopes, raw bytes and protocol
    /// messages unchanged to the owning session.
    /// </summary>
    public override void OnMessage(Packet packet)
    {
        session.SendPacket(packet);
    }

    public override void OnNetMessage(NetMessage message)
    {
        session.SendEnvelope(message);
    }

    public override void OnRawData(byte[] bytes)
    {
        session.SendBytes(bytes);
    }

    public override void OnProtocolMessage(Packet.PacketType type, IExtensible message)
    {
        // Sent with target id 0 through the session's typed packet sender.
        session.SendPacketTo(0ul, type, message);
    }

    public override void RemoveFromField()
    {
        base.RemoveFromField();

        // After base removal, the client receives a GotEventCommand holding one
        // GameMapEventCommand of type -1.
        var command = new GotEventCommand();
        command.commands.Add(new GameMapEventCommand { type = -1 });
        OnProtocolMessage(Packet.PacketType.GotEventCommand, command);

        if (session != null)
        {
            // Clearing the busy flag lets TradeRequest and TradeRequestReply accept this player
            // again.
            session.isBusy = false;
        }

        // Each runner is reset before the collection is emptied, under the same lock that
        // HandleAction uses when it adds runners.
        lock (eventRunners)
        {
            foreach (var runner in eventRunners)
            {
                runner.ResetState();
            }

            eventRunners.Clear();
        }

        lock (permanentEventRunners)
        {
            foreach (var runner in permanentEventRunners)
            {
                runner.ResetState();
            }

            permanentEventRunners.Clear();
        }
    }

    public override void AttachToField(MapInstance map)
    {
        base.AttachToField(map);

        //Update pet position
        if (Pet != null)
        {
            // The pet follows onto the new map at the player's position.
            map.AddUnit(Pet, Position);
        }

        if (session.trade != null)
        {
            // An open trade re-sends its state after the map change.
            session.trade.SendTradeState();
        }
    }

    public override void DetachFromField(MapInstance map)
    {
        // Both runner collections are reset and cleared before base detach, matching
        // RemoveFromField.
        lock (eventRunners)
        {
            foreach (var runner in eventRunners)
            {
                runner.ResetState();
            }

            eventRunners.Clear();
        }

        lock (permanentEventRunners)
        {
            foreach (var runner in permanentEventRunners)
            {
                runner.ResetState();
            }

            permanentEventRunners.Clear();
        }

        if (session.trade != null)
        {
            // Leaving a map cancels any open trade.
            session.trade.CancelTrade();
        }
        base.DetachFromField(map);
    }

    public override void HandleAction(MapEventPage page, MapEvent mapEvent = null, bool permanent = false)
    {
        // Event pages are ignored entirely while auto-move is on.
        if (autoMoveEnabled)
        {
            return;
        }

        // A null page starts nothing.
        if (page == null)
        {
            return;
        }

        //Normal
        if (!permanent)
        {
            lock (eventRunners)
            {
                foreach (var runner in eventRunners)
                {
                    // Non-permanent pages reset every running normal runner. The runners stay in
                    // the collection until their completion callbacks remove them.
                    runner.ResetState();
                }

                // The session builds the interpreter from the page's commands and may return null,
                // in which case nothing is queued.
                var interpreter = session.CreateEventInterpreter(Context, @field, this, page.commands, mapEvent, null, -1);

                if (interpreter != null)
                {
                    // The completion callback is queued and the runner added before Start. If the
                    // runner finishes at once, the callback then finds and removes it.
                    interpreter.QueueCompletion(OnEventRunnerFinished);
                    eventRunners.Add(interpreter);
                    interpreter.Start();
                }
            }
        }
        //Permanent
        else
        {
            lock (permanentEventRunners)
            {
                // Permanent pages start alongside existing permanent runners without resetting
                // them.
                var interpreter = session.CreateEventInterpreter(Context, @field, this, page.commands, mapEvent, null, -1);

                if (interpreter != null)
                {
                    interpreter.QueueCompletion(OnPermanentEventRunnerFinished);
                    permanentEventRunners.Add(interpreter);
                    interpreter.Start();
                }
            }
        }
    }

    public List<PlayerCharacter> FindPlayers(List<int> teamTags)
    {
        var characters = new List<PlayerCharacter>();

        // An empty tag list targets only this unit.
        if (teamTags.Count == 0)
        {
            characters.Add(this);
        }
        else
        {
            foreach (var player in Context.players)
            {
                if (player.MatchesTargetFilter(session, teamTags))
                {
                    // The list holds each matching player's Avatar; this unit is included when its
                    // own player matches the filter.
                    characters.Add(player.Avatar);
                }
            }
        }

        return characters;
    }

    /// <summary>
    /// Same flow as the non-permanent branch of HandleAction, but it uses the queued completion
    /// callback.
    /// </summary>
    private void RunTemporaryEvent(MapEventPage page, MapEvent mapEvent = null)
    {
        //Clear queue
        foreach (var runner in eventRunners)
        {
            runner.ResetState();
        }

        var interpreter = session.CreateEventInterpreter(Context, @field, this, page.commands, mapEvent, null, -1);

        if (interpreter != null)
        {
            interpreter.QueueCompletion(OnQueuedEventRunnerFinished);
            eventRunners.Add(interpreter);
            interpreter.Start();
        }
    }

    /// <summary>
    /// This method and the five below store variables, text slots and self switches on the session
    /// by index (and key for switches).
    /// </summary>
    public override long GetCustomValue(int index)
    {
        return session.GetVariable(index);
    }

    public override void SetCustomValue(int index, long value)
    {
        session.SetVariable(index, value);
    }

    public override string GetCustomText(int index)
    {
        return session.GetDataStore(index);
    }

    public override bool TrySetCustomText(int index, string value)
    {
        return session.SetDataStore(index, value);
    }

    public override bool TryCheckCondition(string key, int index)
    {
        return session.GetSelfSwitch(key, index);
    }

    public override void OnCustomEvent(string key, int index, bool value)
    {
        session.SetSelfSwitch(key, index, value);
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);

        //Stun timer
        if (stunTimer > float.Epsilon)
        {
            // The timer counts down by frame time and stops at zero. For example, 0.3 left with a
            // delta of 0.5 gives -0.2, which is clamped to 0.
            stunTimer -= deltaTime;

            if (stunTimer < 0F)
            {
                stunTimer = 0F;
            }
        }

        if (session != null)
        {
            // Session interpreters advance every frame while a session exists.
            session.TickInterpreters(deltaTime);
        }

        // The unit counts as idle only when it has no current path, an empty path queue and no
        // path nodes. With a 0.25 second delta, four idle frames use up the one-second grace and
        // turn auto-move off.
        if (autoMoveEnabled && currentPath == null
            && pathQueue.IsEmpty
            && pathNodes.Count == 0)
        {
            this.autoMoveIdleTime -= deltaTime;

            if (autoMoveIdleTime <= 0F)
            {
                autoMoveEnabled = false;
            }
        }
        else
        {
            // Any pending movement refills the grace to one second.
            this.autoMoveIdleTime = 1F;
        }
    }

    public void Notify(string key, params object[] arguments)
    {
        // Sends a localized message key and its format arguments to this player only.
        session.SendMessage(key, arguments);
    }

    public override void OnTick()
    {
        // Throws InsufficientExecutionStackException if the stack is nearly exhausted, rather than
        // risking a stack overflow.
        System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();

        base.OnTick();

        //Reset effects
        for (var i = 0; i < stats.Length; i++)
        {
            // Every stat slot is zeroed first, so the contributions below are rebuilt rather than
            // added to last tick's values.
            stats[i] = 0F;
        }

        // HP and MP ratios are captured before the maximums change. Dividing by Math.Max(1, ...)
        // avoids division by zero.
        var hpRatio = (float)Health / Math.Max(1, maxHP);
        var mpRatio = (float)Mana / Math.Max(1, maxMP);

        //Player effect
        if (characterKind == CharacterKind.Player)
        {
            // Players pass their save data into the stat calculation.
            StatCalculator.ApplyStats(Context, GetLevel(), GetClassId(), stats, ref baseStats, session.saveData, this);
        }
        //Summon effect
        else
        {
            // Summons pass no save data.
            StatCalculator.ApplyStats(Context, GetLevel(), GetClassId(), stats, ref baseStats, null, this);
        }

        //Pet effect
        if (Pet != null)
        {
            // A pet adds the traits of its character and of its job on top of the base stats.
            var petData = Helpers.FindCharacter(Context.data, Pet.data.characterID);
            var jobData = Helpers.FindJob(Context.data, Pet.data.jobID);

            ApplyTraits(Context, this, petData.traits, null, stats, baseStats, null, null, false, null);
            ApplyTraits(Context, this, jobData.traits, null, stats, baseStats, null, null, false, null);
        }

        foreach (var buff in Buffs)
        {
            // Buff effects are applied after base stats and trait bonuses.
            buff.ApplyEffect();
        }

        Context.DispatchEvent(new GameEvent(PacketId.StatsRecalculated, this));

        // Stat slots 6 and 7 become the new maximum HP and MP, truncated to whole numbers and at
        // least 1.
        maxHP = Math.Max(1, (long)stats[6]);
        maxMP = Math.Max(1, (long)stats[7]);

        // HP and MP keep their old fraction of the new maximum. For example, 50 of 100 with a new
        // maximum of 120 becomes round(0.5*120) = 60. Clamp01 keeps the ratio within 0 to 1.
        Health = Math.Min(maxHP, (long)Math.Round(Helpers.Clamp01(hpRatio) * maxHP));
        Mana = Math.Min(maxMP, (long)Math.Round(Helpers.Clamp01(mpRatio) * maxMP));
    }

    //Level
    public override int GetLevel()
    {
        //Player
        if (characterKind == CharacterKind.Player)
        {
            // Player level comes from save data.
            return session.saveData.level;
        }

        //Summon
        return 1;
    }

    //Job
    public override int GetClassId()
    {
        //Player
        if (characterKind == CharacterKind.Player)
        {
            // Player job comes from save data.
            return session.saveData.Job;
        }

        //Summon
        return -1;
    }

    //Handle attacked event
    public override void HandleEvent(GameEvent gameEvent)
    {
        base.HandleEvent(gameEvent);

        // Only Attacked events trigger the character's own traits, with the event passed through.
        // Units without character data skip this.
        if (gameEvent.type == PacketId.Attacked)
        {
            if (characterData == null)
            {
                return;
            }

            //Update Effect
            ApplyTraits(Context, this, characterData.traits, gameEvent, null, null, null, null, true, null);
        }
    }

    //Drop item
    public int DropItem(long itemId, int count)
    {
        // Returns 0 on success. It returns -10 for a missing item, a count of zero or less, or a
        // failed removal, and -1 for an item in trade, unknown item data, an item that cannot be
        // dropped, or an equipped item.
        var item = session.FindItem(itemId, false);

        if (item == null || count <= 0)
        {
            return -10;
        }

        // Items that are part of a trade cannot be dropped.
        if (item.inTrade)
        {
            return -1;
        }

        //Item data
        var itemData = Helpers.FindItem(Context.data, item.dataID);

        // Unknown data, items marked as not droppable, and equipped items are rejected before any
        // removal.
        if (itemData == null
            || !itemData.canDrop
            || session.HasEquipItemId(itemId))
        {
            return -1;
        }

        //Remove from inventory
        if (session.RemoveItemById(itemId, count, false, true, false))
        {
            //Copy item
            var dropItem = Helpers.DeepCloneMessage(item);
            // The dropped copy gets a fresh item id and the requested count, so it is separate
            // from any stack left in the inventory.
            dropItem.id = GameManager.NextItemId();
            dropItem.count = count;
            // The drop is placed at this unit's position and tagged with this unit's Id.
            field.AddDropItem(new DroppedItem(Context, Id, dropItem), Position);
            return 0;
        }
        else
        {
            // A failed removal drops nothing.
            return -10;
        }
    }

    //Drop item
    public int DropItemById(int dataId, int count)
    {
        // Picks the first inventory stack with this dataID, so the count is checked against that
        // one stack only.
        var item = session.saveData.items.FirstOrDefault(entry => entry.dataID == dataId);

        if (item == null || count <= 0)
        {
            return -10;
        }

        return DropItem(item.id, count);
    }

    public override void SetStun(float duration)
    {
        // Only sends UnitSturned to this client; stunTimer is not changed here.
        OnProtocolMessage(Packet.PacketType.UnitSturned, new UnitSturned { time = duration });
    }

    public override void OnStunApplied(float duration)
    {
        // Sends this client a SkillCommandType with skillType 4 and the duration.
        OnProtocolMessage(Packet.PacketType.SkillCommandType, new SkillCommandType { skillType = 4, skillTime = duration });
    }

    public override void ApplyKnockback(float distance, float time, float? directionX = null, float? directionY = null)
    {
        // When no direction is given, knockback uses the unit's current facing.
        OnProtocolMessage(Packet.PacketType.UnitKnockbacked, new UnitKnockbacked
        {
            time = time,
            distance = distance,
            distanceX = directionX ?? Direction.X,
            distanceY = directionY ?? Direction.Y,
        });
    }

    public void SetStunTimer(float duration)
    {
        // Sets the server-side timer and sends the same value to the client.
        this.stunTimer = duration;
        OnProtocolMessage(Packet.PacketType.TimerUpdated, new TimerUpdated { timer = duration });
    }

    public override void Destroy()
    {
        // The pet is destroyed together with its owner.
        base.Destroy();

        //Destroy pet
        Pet?.Destroy();
    }

    //Listeners
    public void OnUnhandledMessage(Packet packet)
    {
    }

    /// <summary>
    /// Every packet is first offered to each normal and permanent runner, then to the two listener
    /// hooks, and then handled by type. Most handlers reply with packet.id so the client can match
    /// the response to its request.
    /// </summary>
    public override void ProcessMessage(Packet packet)
    {
        //Send to events
        foreach (var runner in eventRunners)
        {
            // Null entries are skipped.
            if (runner == null)
            {
                continue;
            }

            runner.HandlePacket(packet);
        }

        foreach (var runner in permanentEventRunners)
        {
            if (runner == null)
            {
                continue;
            }

            runner.HandlePacket(packet);
        }

        // Both listener hooks run for every packet before the type switch.
        OnUnhandledMessage(packet);

        //Listener
        OnMessage2(packet);

        switch (packet.type)
        {
            case Packet.PacketType.UnitMove:
                // Hidden units ignore movement: their position is not updated and nothing is
                // broadcast.
                if (isHidden)
                {
                    return;
                }

                //Object position updated
                if (CommonModel.GetCached().enable_flat_buffer && packet.data != null)
                {
                    // In the flat-buffer path the raw packet is broadcast first, with this unit as
                    // sender, and decoded afterwards.
                    field?.Broadcast(packet, this);

                    //Object position updated using flatbuffer
                    var reader = new ByteReader(packet.data);
                    // Position and Direction are updated under the unit's lock.
                    lock (this)
                    {
                        var snapshot = UnitSnapshot.GetRootAs(reader);

                        Position.X = snapshot.PosX;
                        Position.Y = snapshot.PosY;
                        // Direction is a bit mask. For X, bit 2 gives -1 and beats bit 1, which
                        // gives 1. For Y, bit 8 gives -1 and beats bit 4, which gives 1. A value
                        // of 6 (2 and 4) gives X -1 and Y 1.
                        if ((snapshot.Direction & 2) != 0)
                        {
                            Direction.X = -1;
                        }
                        else if ((snapshot.Direction & 1) != 0)
                        {
                            Direction.X = 1;
                        }
                        else
                        {
                            Direction.X = 0;
                        }

                        // Y-axis
                        if ((snapshot.Direction & 8) != 0)
                        {
                            Direction.Y = -1;
                        }
                        else if ((snapshot.Direction & 4) != 0)
                        {
                            Direction.Y = 1;
                        }
                        else
                        {
                            Direction.Y = 0;
                        }
                    }
                }
                else
                {
                    //Object has been broadcasted
                    var move = Helpers.GetExtensionValue<UnitMove>(packet);

                    // The unit id is overwritten with this unit's Id, so the rebroadcast always
                    // describes this unit whatever id the client sent.
                    move.unitID = Id;
                    Position.X = move.posX;
                    Position.Y = move.posY;

                    //X-axis
                    if ((move.direction & 2) != 0)
                    {
                        Direction.X = -1;
                    }
                    else if ((move.direction & 1) != 0)
                    {
                        Direction.X = 1;
                    }
                    else
                    {
                        Direction.X = 0;
                    }

                    //Y-axis
                    if ((move.direction & 8) != 0)
                    {
                        Direction.Y = -1;
                    }
                    else if ((move.direction & 4) != 0)
                    {
                        Direction.Y = 1;
                    }
                    else
                    {
                        Direction.Y = 0;
                    }

                    // The updated move is rebroadcast to the field with this unit as sender.
                    field?.Broadcast(Packet.PacketType.UnitMove, move, this);
                }
                break;

            case Packet.PacketType.Respawn:
                Respawn();
                break;

            case Packet.PacketType.PlayCommonEvent:
                {
                    //Trigger common event
                    var request = Helpers.GetExtensionValue<PlayCommonEvent>(packet);

                    // The client asks the session to start a common event by its id.
                    session.StartCommonEvent(request.commonEventID, false, null);
                }
                break;

            case Packet.PacketType.SwapGameItem:

                // The inventory rearrangement runs under the unit's lock.
                lock (this)
                {
                    //Switch items
                    var swap = Helpers.GetExtensionValue<SwapGameItem>(packet);
                    var items = session.saveData.items;
                    // Indexes out of range give null instead of throwing.
                    var source = Helpers.GetAtOrDefault(items, swap.srcIndex, null);
                    var destination = Helpers.GetAtOrDefault(items, swap.destIndex, null);

                    if (source == null)
                    {
                        // Without a source item nothing changes and no player info is sent.
                        return;
                    }

                    if (destination != null)
                    {
                        //Merge items
                        if (Helpers.IsSameItem(destination, source))
                        {
                            var destinationData = Helpers.FindItem(Context.data, destination.dataID);

                            // A destination stack that is already full stops the merge with no
                            // change.
                            if (destinationData.maxCount <= destination.count)
                            {
                                return;
                            }

                            // Moves as much as fits. With maxCount 99, a destination of 90 and a
                            // source of 20, 9 move: the destination becomes 99 and the source 11.
                            var transferQ = Math.Min(source.count, destinationData.maxCount - destination.count);

                            destination.count += transferQ;
                            source.count -= transferQ;

                            if (source.count <= 0)
                            {
                                // A source emptied by the merge is removed from the list.
                                items.Remove(source);
                            }
                        }
                        //Swap items
                        else
                        {
                            // Different items simply trade places in the list.
                            items[swap.srcIndex] = destination;
                            items[swap.destIndex] = source;
                        }
                    }
                    //Move item to the end
                    else
                    {
                        // An empty destination slot moves the source to the end of the list.
                        if (items.Remove(source))
                        {
                            items.Add(source);
                        }
                    }

                    // The inventory is sent back to the client after any change.
                    session.SendPlayerInfo(4u);
                }

                break;

            case Packet.PacketType.UseGameItem:
                {
                    //Use item
                    var use = Helpers.GetExtensionValue<UseGameItem>(packet);

                    var item = session.FindItem(use.id, false);

                    // Missing items and items in trade are ignored without a reply.
                    if (item == null || item.inTrade)
                    {
                        return;
                    }

                    var itemData = Helpers.FindItem(session.RoomContext.data, item.dataID);

                    if (itemData == null)
                    {
                        return;
                    }

                    //Use usable item
                    if (itemData.type == 8 || itemData.type == 10)
                    {
                        // One unit is consumed unless the item is marked as not consumed.
                        if (!itemData.notConsumed)
                        {
                            session.RemoveItemById(item.id, 1, true, true, false);
                        }

                        //Update action
                        SendTargetedCommand(itemData.animationID);

                        //Item effect
                        if (itemData.damageType != 0 && !string.IsNullOrEmpty(itemData.damageFormula))
                        {
                            // The script table comes from a pool; the finally block returns it
                            // even if the formula throws.
                            var vars = session.RoomContext.scriptManager.CreateTable();
                            try
                            {
                                vars[StringTable.pvu()] = ScriptUnit;
                                vars[StringTable.GetString225()] = item.level;

                                // The damage formula is prefixed with a fixed script string,
                                // evaluated with the user and item level bound, and truncated to
                                // int.
                                var amount = (int)field.room.scriptManager.DoStringToNumber(StringTable.GetString166() + itemData.damageFormula, vars);

                                // Results of zero or below have no effect.
                                if (amount > 0)
                                {
                                    //HP damage
                                    if (itemData.damageType <= 1)
                                    {
                                        // Damage types 0 and 1 make this unit damage itself
                                        // through TakeDamage.
                                        this.TakeDamage(this, amount, -1, false, true, -1);
                                    }
                                    //MP damage
                                    else if (itemData.damageType == 2)
                                    {
                                        // Type 2 lowers MP, kept within 0 to maxMP.
                                        Mana = Math.Max(0, Math.Min(Mana - amount, maxMP));
                                        SendUnitUpdate(0u, false);
                                    }
                                    //HP recovery
                                    else if (itemData.damageType == 3)
                                    {
                                        // Type 3 heals, kept within 1 to maxHP.
                                        Health = Math.Max(1, Math.Min(Health + amount, maxHP));
                                        SendUnitUpdate(0u, false);
                                    }
                                    //MP recovery
                                    else if (itemData.damageType == 4)
                                    {
                                        Mana = Math.Max(0, Math.Min(Mana + amount, maxMP));
                                        SendUnitUpdate(0u, false);
                                    }
                                }
                            }
                            finally
                            {
                                session.RoomContext.scriptManager.ReturnTable(vars);
                            }
                        }

                        //Set in cool down
                        if (itemData.coolTime >= 20F)
                        {
                            // Only cooldowns of 20 or more are recorded. For example, coolTime 10
                            // sets nothing, while 30 sets the item's cooldown to now + 30.
                            session.SetItemCoolTime(item.dataID, Helpers.UnixTimeNow() + itemData.coolTime);
                        }

                        DispatchEvent(PacketId.ItemUsed, item);

                        //On use an item
                        Context.scriptManager.onUseItem.Call(ScriptUnit, item);
                    }
                    //Use gear type item
                    else
                    {
                        // Type 9 items do nothing here and skip the action broadcast as well.
                        if (itemData.type == 9)
                        {
                            return;
                        }

                        //Currently equipped
                        if (session.HasEquipItemId(item.id))
                        {
                            // Other types toggle equipment: an equipped item is removed, otherwise
                            // it is equipped.
                            session.UnequipItem(item.id);
                        }
                        else
                        {
                            session.EquipItem(item.id, false);
                        }
                    }

                    //Play item action
                    if (string.IsNullOrEmpty(itemData.actionName))
                    {
                        // Items with no action name end here without a broadcast.
                        return;
                    }

                    // The broadcast replaces the instance id with the item's dataID and this
                    // unit's Id.
                    use.id = item.dataID;
                    use.unitID = Id;

                    field.Broadcast(Packet.PacketType.UseGameItem, use, null);
                }
                break;

            case Packet.PacketType.UnitAttacked:
                {
                    //Attack to target
                    var attack = Helpers.GetExtensionValue<UnitAttacked>(packet);

                    // Hits from a running skill instance only raise SkillHit and skip the damage
                    // calculation below.
                    if (attack.skillUniqueID != 0)
                    {
                        Context?.DispatchEvent(PacketId.SkillHit, new TargetEvent { uniqueId = attack.skillUniqueID, targetId = attack.targetID });

                        return;
                    }

                    // Attacker id 0 means this unit; otherwise the attacker is looked up on the
                    // field and must be alive.
                    var skillUser = attack.attackerID == 0 ? this : (field?.FindUnit(attack.attackerID));

                    if (skillUser == null || skillUser.IsDead)
                    {
                        return;
                    }

                    var skillTarget = field?.FindUnit(attack.targetID);

                    // The target must exist, must not be an NPC and must be on this unit's field.
                    if (skillTarget == null || skillTarget.Kind == UnitKind.Npc || skillTarget.field != field)
                    {
                        return;
                    }

                    //Skill property
                    var battleSkill = Helpers.GetAtOrDefault(field.room.data.skills, attack.dataSkillID, null);
                    // An unknown skill index ends the attack.
                    if (battleSkill == null)
                    {
                        return;
                    }

                    //Damage
                    long c = 1;
                    // The base damage is 1 when the skill has no formula. Crits roll against
                    // criticalPercent, so 25 gives a 0.25 chance.
                    var critical = false;

                    //Critical
                    if (battleSkill.hasCritical && Helpers.NextUnitDouble() < battleSkill.criticalPercent / 100.0)
                    {
                        critical = true;
                    }

                    //Battle formula
                    if (battleSkill.damageType != 0
                        && !string.IsNullOrEmpty(battleSkill.damageFormula))
                    {
                        // Pooled table, returned in finally even on script failure.
                        var vars = field.room.scriptManager.CreateTable();
                        try
                        {
                            vars[StringTable.pvu()] = skillUser.ScriptUnit;
                            vars[StringTable.pvv()] = skillTarget.ScriptUnit;
                            vars[StringTable.oha()] = critical;
                            vars[StringTable.nvo()] = attack.index;
                            // The skill level is that of the skill in this player's session, or 0
                            // when the player has not learned it, even when another unit is the
                            // attacker.
                            vars[StringTable.GetString225()] = session.FindSkill(attack.dataSkillID)?.level ?? 0;

                            // The formula result is truncated to long and replaces the base damage
                            // of 1.
                            c = (long)Context.scriptManager.DoStringToNumber(StringTable.GetString166() + battleSkill.damageFormula, vars);
                        }
                        finally
                        {
                            field.room.scriptManager.ReturnTable(vars);
                        }
                    }

                    //Attack (HP type)
                    if (battleSkill.damageType <= 1)
                    {
                        // Types 0 and 1 deal HP damage through TakeDamage, with the attacker,
                        // skill id and crit flag.
                        skillTarget.TakeDamage(skillUser, c, attack.dataSkillID, critical, true, -1);
                    }
                    //Decrease MP
                    else if (battleSkill.damageType == 2)
                    {
                        // Type 2 drains the target's MP within 0 to maxMP.
                        skillTarget.Mana = Math.Max(0, Math.Min(skillTarget.Mana - c, skillTarget.maxMP));
                        skillTarget.SendUnitUpdate(0u, false);
                    }
                    //Recover HP
                    else if (battleSkill.damageType == 3)
                    {
                        // Type 3 heals the target within 1 to maxHP.
                        skillTarget.Health = Math.Max(1, Math.Min(skillTarget.Health + c, skillTarget.maxHP));
                        skillTarget.SendUnitUpdate(0u, false);
                    }
                    //Recover MP
                    else if (battleSkill.damageType == 4)
                    {
                        // Type 4 restores the target's MP within 0 to maxMP.
                        skillTarget.Mana = Math.Max(0, Math.Min(skillTarget.Mana + c, skillTarget.maxMP));
                        skillTarget.SendUnitUpdate(0u, false);
                    }

                    //Inflict status to the target
                    if (battleSkill.sturnEnable && battleSkill.sturnTarget == 1)
                    {
                        // sturnTarget 1 stuns the target. UnitShotSkill handles sturnTarget 0,
                        // which stuns the user.
                        skillTarget.SetStun(battleSkill.sturnTime);
                    }
                }
                break;

            case Packet.PacketType.GetDropItemRequest:
                {
                    //Collect item
                    var request = Helpers.GetExtensionValue<GetDropItemRequest>(packet);
                    // The drop is looked up on the current field; no field counts as not found.
                    var item = field?.FindDropItem(request.dropItemID);

                    if (item == null)
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.GetDropItemResult, new GetDropItemRequest.GetDropItemResult { status = -1 });
                        return;
                    }

                    // After PickUp the reply is always status 0.
                    item.PickUp(this);
                    session.SendPacketTo(packet.id, Packet.PacketType.GetDropItemResult, new GetDropItemRequest.GetDropItemResult { status = 0 });
                }
                break;

            case Packet.PacketType.DropBagItem:
                {
                    //Drop item
                    var request = Helpers.GetExtensionValue<DropBagItem>(packet);
                    var item = session.FindItem(request.itemID, false);

                    if (item == null || item.inTrade)
                    {
                        // Missing items and items in trade are ignored without a reply; DropItem
                        // repeats its own checks.
                        return;
                    }

                    //Drop item
                    var status = DropItem(request.itemID, request.count);

                    // DropItem's status code is passed to the client unchanged.
                    session.SendPacketTo(packet.id, Packet.PacketType.DropBagItemResult, new DropBagItem.DropBagItemResult { status = status });
                }
                break;

            case Packet.PacketType.UnitTouched:
                {
                    //Touch target
                    var touch = Helpers.GetExtensionValue<UnitTouched>(packet);

                    if (field == null)
                    {
                        // With no field there is nothing to touch, so the reply is status -1.
                        session.SendPacketTo(packet.id, Packet.PacketType.UnitTouchedResult, new UnitTouchedResult { status = -1 });
                        return;
                    }

                    var destinationChar = field.FindUnit(touch.targetID);

                    if (destinationChar == null)
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.UnitTouchedResult, new UnitTouchedResult { status = -1 });
                        return;
                    }

                    if (touch.direction != 0)
                    {
                        // A non-zero direction turns this unit before the check.
                        GridMath.ApplyDirection(touch.direction, ref Direction);
                    }

                    //Touch target
                    var status = destinationChar.CanBeAttackedBy(this, touch.click);

                    // Replies 1 if the target can be attacked by this unit with the given click,
                    // otherwise 0.
                    session.SendPacketTo(packet.id, Packet.PacketType.UnitTouchedResult, new UnitTouchedResult { status = status ? 1 : 0 });
                }
                break;

            case Packet.PacketType.TradeRequest:
                // The trade request runs under the unit's lock.
                lock (this)
                {
                    //Send trade request
                    var request = Helpers.GetExtensionValue<TradeRequest>(packet);

                    // The requester must have no open trade and must not be busy.
                    if (session.trade != null || session.isBusy)
                    {
                        session.SendSystemMessage(session.GetFormattedText(StringTable.rsp()), 0xffff0000);
                        return;
                    }

                    // The target player must be in the same room context.
                    var tradePlayer = session.RoomContext.FindPlayer(request.targetID);

                    if (tradePlayer == null)
                    {
                        session.SendSystemMessage(session.GetFormattedText(StringTable.rsq()), 0xffff0000);
                        return;
                    }

                    // A target that is already trading or busy is refused with a message.
                    if (tradePlayer.trade != null || tradePlayer.isBusy)
                    {
                        session.SendSystemMessage(session.GetFormattedText(StringTable.rsr()), 0xffff0000);
                        return;
                    }

                    // The outcome is reported only through a system message; no result packet is
                    // sent.
                    var result = session.RequestTrade(tradePlayer);

                    if (ResultCode.IsSuccess(result))
                    {
                        // On success the message includes the target avatar's name.
                        session.SendSystemMessage(session.GetFormattedText(StringTable.rss(), tradePlayer.Avatar.Name), 0xff00ff00);
                    }
                    else
                    {
                        session.SendSystemMessage(session.GetMessage(result), 0xffff0000);
                    }
                }

                break;

            case Packet.PacketType.TradeRequestReply:
                lock (this)
                {
                    //Reply to trade request
                    var reply = Helpers.GetExtensionValue<TradeRequestReply>(packet);

                    // The replying player must have no open trade and must not be busy; this
                    // failure sends only a message.
                    if (session.trade != null || session.isBusy)
                    {
                        session.SendSystemMessage(session.GetFormattedText(StringTable.rsp()), 0xffff0000);
                        return;
                    }

                    var requestPlayer = session.RoomContext.FindPlayer(reply.targetID);

                    if (requestPlayer == null)
                    {
                        // An unknown requester gets both a status -1 packet and a system message.
                        session.SendPacketTo(packet.id, Packet.PacketType.TradeRequestReplyResult, new TradeRequestReply.TradeRequestReplyResult { status = -1 });
                        session.SendSystemMessage(session.GetFormattedText(StringTable.rsq()), 0xffff0000);
                        return;
                    }

                    if (requestPlayer.trade != null || requestPlayer.isBusy)
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.TradeRequestReplyResult, new TradeRequestReply.TradeRequestReplyResult { status = -1 });
                        session.SendSystemMessage(session.GetFormattedText(StringTable.rsr()), 0xffff0000);
                        return;
                    }

                    // StartTrade returns a status code; negative codes also carry the session's
                    // text for that code.
                    var stat = session.StartTrade(requestPlayer);

                    session.SendPacketTo(packet.id, Packet.PacketType.TradeRequestReplyResult, new TradeRequestReply.TradeRequestReplyResult { status = stat, message = stat < 0 ? session.GetMessage(stat) : StringTable.GetString34() });
                }

                break;

            case Packet.PacketType.GetStats:
                {
                    //Inspect
                    var request = Helpers.GetExtensionValue<GetStats>(packet);

                    var response = new GetStats.GetStatsResult { status = 0 };

                    // playerID 0 means this unit's live stats, its 32 custom stats and its equip
                    // slots.
                    if (request.playerID == 0)
                    {
                        response.stats.AddRange(stats);

                        // The custom stats are slots 101 to 132, read through GetStat.
                        for (int i = 0; i < 32; i++)
                        {
                            response.customStats.Add(GetStat(101 + i));
                        }

                        response.equipSlots.AddRange(session.saveData.equipSlots);
                    }
                    else
                    {
                        //Check online
                        var currentPlayer = request.playerID == session.id ? session : Context.FindPlayer(request.playerID);

                        //Offline
                        var playerData = currentPlayer?.saveData ?? PlayerGameModel.Get(request.playerID, Context.game.id)?.ExtractData();

                        // Other ids, including this player's own id, are recalculated from save
                        // data: first from an online session, otherwise from the stored game
                        // model.
                        if (playerData != null)
                        {
                            // Fresh arrays of 133 slots, so custom slots 101 to 132 always fit.
                            var playerStats = new float[133];
                            var playerBaseStats = new float[133];

                            // No unit is passed, so only level, job and save data feed the result.
                            StatCalculator.ApplyStats(Context, playerData.level, playerData.Job, playerStats, ref playerBaseStats, playerData, null);

                            //Stats
                            response.stats.AddRange(playerStats);

                            for (var i = 0; i < 32; i++)
                            {
                                response.customStats.Add(Helpers.GetAtOrDefault(playerStats, 101 + i, 0f));
                            }

                            response.equipSlots.AddRange(playerData.equipSlots);

                            response.player = new Player2
                            {
                                id = request.playerID,
                                @public = new PlayerPublic { name = PlayerModel.Get(request.playerID).name },
                                game = new PlayerGame { level = playerData.level, job = playerData.Job }
                            };
                        }
                        else
                        {
                            // An unknown player returns status -8 with no stats.
                            response.status = -8;
                        }
                    }

                    session.SendPacketTo(packet.id, Packet.PacketType.GetStatsResult, response);
                }

                break;

            case Packet.PacketType.UnitShotSkill:
                {
                    //Use skill
                    var sd = Helpers.GetExtensionValue<UnitShotSkill>(packet);

                    // The broadcast always carries this unit's Id.
                    sd.unitID = Id;

                    var skill = Helpers.GetAtOrDefault(session.RoomContext.data.skills, sd.dataSkillID, null);

                    // Unknown skills still broadcast but cost nothing and apply nothing. HP costs
                    // leave at least 1: 10 HP with consumeHP 15 becomes 1.
                    if (skill != null)
                    {
                        //Apply consumption
                        Health = Math.Max(1, Health - skill.consumeHP);
                        // MP costs stop at 0.
                        Mana = Math.Max(0, Mana - skill.consumeMP);

                        //Skill effect
                        ApplyTraits(Context, this, skill.traits,
                            new GameEvent(PacketId.SkillUsed, null),
                            stats,
                            null,
                            null,
                            null,
                            true,
                            new SkillCastInfo
                            {
                                skillID = sd.dataSkillID,
                                targetId = sd.targetID,
                                shotPosX = sd.posX,
                                shotPosY = sd.posY,
                            });

                        //Set in cool down
                        if (skill.coolTime >= 20F)
                        {
                            // Like item cooldowns, only coolTime of 20 or more is recorded.
                            session.SetSkillCoolTime(sd.dataSkillID, Helpers.UnixTimeNow() + skill.coolTime);
                        }

                        //Inflict status
                        if (skill.sturnEnable && skill.sturnTarget == 0)
                        {
                            // sturnTarget 0 stuns the user itself.
                            SetStun(skill.sturnTime);
                        }
                    }

                    //Use skill
                    field?.Broadcast(Packet.PacketType.UnitShotSkill, sd, this);
                }
                break;

            case Packet.PacketType.SellNpcItem:
                {
                    //Sell a item
                    var sell = Helpers.GetExtensionValue<SellNpcItem>(packet);

                    var item = session.FindItem(sell.itemID, false);

                    if (item == null)
                    {
                        // A missing item replies -10 with its message.
                        session.SendPacketTo(packet.id, Packet.PacketType.SellNpcItemResult, new SellNpcItem.SellNpcItemResult { status = -10, message = session.GetMessage(-10) });
                        return;
                    }

                    //Item info
                    var itemData = Helpers.FindItem(session.RoomContext.data, item.dataID);

                    // Items that cannot be sold, unknown data and equipped items reply -1.
                    if (itemData == null
                        || !itemData.canSell
                        || session.HasEquipItemId(item.id))
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.SellNpcItemResult, new SellNpcItem.SellNpcItemResult { status = -1, message = session.GetMessage(-1) });
                        return;
                    }

                    // A failed removal replies -10 and pays nothing.
                    if (!session.RemoveItemById(sell.itemID, sell.count, false, true, false))
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.SellNpcItemResult, new SellNpcItem.SellNpcItemResult { status = -10, message = session.GetMessage(-10) });
                        return;
                    }

                    Notify(StringTable.rst(), itemData.name, sell.count);

                    // The price is widened to long before multiplying, so large totals do not
                    // overflow int. For example, 100000 times 50000 is 5,000,000,000.
                    session.AddGameMoney((long)itemData.sellerPrice * sell.count, true);

                    session.SendPacketTo(packet.id, Packet.PacketType.SellNpcItemResult, new SellNpcItem.SellNpcItemResult { status = 0 });

                    // A script hook runs after the reply with the sold item's data id and count.
                    Context.scriptManager.onSellGameMoneyItem.Call(ScriptUnit, item.dataID, sell.count);
                }

                break;

            case Packet.PacketType.SearchParty:
                {
                    //Found party request (Find)
                    var request = Helpers.GetExtensionValue<SearchParty>(packet);
                    var response = new SearchParty.SearchPartyResult();

                    foreach (var p in session.RoomContext.parties)
                    {
                        // Only non-temporary parties with room for this player are listed.
                        if (p.HasRoomFor(session) && !p.isTemporary)
                        {
                            // An empty name lists every such party; otherwise the name must
                            // contain the text (case-sensitive).
                            if (string.IsNullOrEmpty(request.name) || p.name.Contains(request.name))
                            {
                                // Inserting at index 0 lists the parties in reverse order of
                                // iteration.
                                response.party.Insert(0, p.BuildPartyInfo());
                            }
                        }
                    }

                    session.SendPacketTo(packet.id, Packet.PacketType.SearchPartyResult, response);
                }

                break;

            case Packet.PacketType.JoinParty:
                lock (this)
                {
                    //Join Party
                    var request = Helpers.GetExtensionValue<JoinParty>(packet);

                    // Members of a temporary party cannot join another one.
                    if (session.party != null && session.party.isTemporary)
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.JoinPartyResult, new JoinParty.JoinPartyResult { status = -1, message = session.GetMessage(-1) });
                        return;
                    }

                    var targetParty = session.RoomContext.FindParty(request.partyID);

                    if (targetParty == null)
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.JoinPartyResult, new JoinParty.JoinPartyResult { status = -1, message = session.GetMessage(-1) });
                        return;
                    }

                    // Parties with a secret require an exact match.
                    if (targetParty.HasSecret() && targetParty.secret != request.secret)
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.JoinPartyResult, new JoinParty.JoinPartyResult { status = -1, message = session.GetMessage(-1) });
                        return;
                    }

                    var status = targetParty.AddPlayer(packet.id, session);

                    // Only failures are answered here; a successful join replies nowhere in this
                    // handler.
                    if (ResultCode.IsSuccess(status) == false)
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.JoinPartyResult, new JoinParty.JoinPartyResult { status = status, message = session.GetMessage(status) });
                    }
                }

                break;

            case Packet.PacketType.LeaveParty:
                lock (this)
                {
                    //Leave Party
                    Helpers.GetExtensionValue<LeaveParty>(packet);

                    // Leaving sends nothing when the player is in no party.
                    if (session.party != null)
                    {
                        if (session.party.isTemporary)
                        {
                            // A temporary party cannot be left; the refusal is sent as LeaveParty
                            // with status -1.
                            session.SendPacketTo(packet.id, Packet.PacketType.LeaveParty, new LeaveParty.LeavePartyResult { status = -1, message = session.GetMessage(-1) });
                            return;
                        }

                        session.party.RemovePlayer(session);
                    }
                }

                break;

            case Packet.PacketType.CreateParty:
                lock (this)
                {
                    //Change party info
                    var request = Helpers.GetExtensionValue<CreateParty>(packet);
                    // Editing is allowed only in the player's current, non-temporary party, when
                    // request.edit is set and the player is its master.
                    var editParty = session.party;

                    if (editParty != null)
                    {
                        if (editParty.isTemporary)
                        {
                            session.SendPacketTo(packet.id, Packet.PacketType.CreatePartyResult, new CreateParty.CreatePartyResult { status = -1, message = session.GetMessage(-1) });
                            return;
                        }

                        //Cannot modify if it is not leader or no permission
                        if (!request.edit || editParty.masterPlayer != session)
                        {
                            session.SendPacketTo(packet.id, Packet.PacketType.CreatePartyResult, new CreateParty.CreatePartyResult { status = -1, message = session.GetMessage(-1) });
                            return;
                        }
                    }
                    else
                    {
                        //No permission to create
                        if (request.edit)
                        {
                            // A player with no party cannot send an edit request.
                            session.SendPacketTo(packet.id, Packet.PacketType.CreatePartyResult, new CreateParty.CreatePartyResult { status = -1, message = session.GetMessage(-1) });
                            return;
                        }

                        // A new party is created with a maximum of four before the requested
                        // settings are applied.
                        editParty = session.RoomContext.CreateParty(StringTable.GetString34(), 4);
                    }

                    // The name is sanitized and trimmed before it is stored.
                    editParty.name = Helpers.SanitizeText(request.party.Name).Trim();
                    // The requested size is clamped to 1 through 4, so 10 becomes 4 and 0 becomes
                    // 1.
                    editParty.maxPlayers = Math.Max(1, Math.Min(4, request.party.maxPlayers));
                    editParty.secret = request.party.secret;

                    // The requester is added with request id 0; joining fails when the player is
                    // already in it.
                    var status = editParty.AddPlayer(0, session);

                    if (ResultCode.IsSuccess(status) == false)
                    {
                        // A failed add disbands the party, including an existing one being edited.
                        editParty.Disband();
                        session.SendPacketTo(packet.id, Packet.PacketType.CreatePartyResult, new CreateParty.CreatePartyResult { status = status, message = session.GetMessage(status) });
                        return;
                    }

                    foreach (var player in editParty.players)
                    {
                        // Members who fail CanJoin under the new settings are removed.
                        if (!ResultCode.IsSuccess(editParty.CanJoin(player, true)))
                        {
                            editParty.RemovePlayer(player);
                        }
                    }

                    session.SendPacketTo(packet.id, Packet.PacketType.CreatePartyResult, new CreateParty.CreatePartyResult { status = status, message = session.GetMessage(status) });
                }

                break;

            case Packet.PacketType.CompleteCollection:
                {
                    //Complete collection
                    var request = Helpers.GetExtensionValue<CompleteCollection>(packet);
                    var collection = Helpers.GetAtOrDefault(Context.data.collection, request.collectionID, null);

                    // Unknown collections, and collections whose four required counts are all zero
                    // or less, reply -13.
                    if (collection == null
                        || (collection.itemCount1 <= 0 && collection.itemCount2 <= 0 && collection.itemCount3 <= 0 && collection.itemCount4 <= 0))
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.CompleteCollectionResult, new CompleteCollection.CompleteCollectionResult { status = -13, message = session.GetMessage(-13) });

                        return;
                    }

                    //Check if already finished
                    if (session.saveData.collections.Exists(record => record.Id == request.collectionID))
                    {
                        // A collection that is already recorded replies -19.
                        session.SendPacketTo(packet.id, Packet.PacketType.CompleteCollectionResult, new CompleteCollection.CompleteCollectionResult { status = -19, message = session.GetMessage(-19) });
                        return;
                    }

                    //Check item availability
                    if (collection.itemCount1 > 0 && session.CountItems(collection.itemID1) < collection.itemCount1
                        || collection.itemCount2 > 0 && session.CountItems(collection.itemID2) < collection.itemCount2
                        || collection.itemCount3 > 0 && session.CountItems(collection.itemID3) < collection.itemCount3
                        || collection.itemCount4 > 0 && session.CountItems(collection.itemID4) < collection.itemCount4)
                    {
                        // Every required item with a positive count must be fully held, otherwise
                        // -10. && binds tighter than ||, so each count check pairs with its own
                        // item.
                        session.SendPacketTo(packet.id, Packet.PacketType.CompleteCollectionResult, new CompleteCollection.CompleteCollectionResult { status = -10, message = session.GetMessage(-10) });
                        return;
                    }

                    //Remove items
                    if (collection.itemCount1 > 0)
                    {
                        // Required items are removed only after all checks pass.
                        session.RemoveItemsByData(collection.itemID1, collection.itemCount1, false, true, false);
                    }

                    if (collection.itemCount2 > 0)
                    {
                        session.RemoveItemsByData(collection.itemID2, collection.itemCount2, false, true, false);
                    }

                    if (collection.itemCount3 > 0)
                    {
                        session.RemoveItemsByData(collection.itemID3, collection.itemCount3, false, true, false);
                    }

                    if (collection.itemCount4 > 0)
                    {
                        session.RemoveItemsByData(collection.itemID4, collection.itemCount4, false, true, false);
                    }

                    //Gain reward items
                    if (collection.rewardItemCount1 > 0)
                    {
                        // Up to two reward item stacks are granted, skipping counts of zero or
                        // less.
                        session.AddItemsByData(collection.rewardItemID1, collection.rewardItemCount1, true, true);
                    }

                    if (collection.rewardItemCount2 > 0)
                    {
                        session.AddItemsByData(collection.rewardItemID2, collection.rewardItemCount2, true, true);
                    }

                    //Gain reward GameMoney
                    session.AddGameMoney((long)collection.rewardGameMoney, true);

                    //Save the collection record
                    var playerCollection = session.saveData.collections.FirstOrDefault(record => record.Id == request.collectionID);

                    if (playerCollection == null)
                    {
                        // The new record is added before stats are recalculated, so the record is
                        // in the save data the recalculation reads.
                        session.saveData.collections.Add(playerCollection = new CollectionRecord
                        {
                            Id = request.collectionID
                        });

                        OnTick();
                    }

                    // State 1000 marks the record.
                    playerCollection.state = 1000;

                    //Update character info
                    session.SendPlayerInfo(8u);

                    // Success replies with status 2 and the record.
                    session.SendPacketTo(packet.id, Packet.PacketType.CompleteCollectionResult, new CompleteCollection.CompleteCollectionResult { status = 2, collection = playerCollection });
                }
                break;

            case Packet.PacketType.GetStorage:
                {
                    //Get storage
                    var request = Helpers.GetExtensionValue<GetStorage>(packet);

                    // The session loads or creates storage for the requested id and capacity
                    // before its items are read.
                    session.GetStorageWithSize(request.id, request.capacity);

                    var storage = new GetStorage.GetStorageResult();

                    storage.items.AddRange(session.storage.GetStorageData().items);

                    session.SendPacketTo(packet.id, Packet.PacketType.GetStorageResult, storage);
                }
                break;

            case Packet.PacketType.PutStorage:
                lock (this)
                {
                    //Store item
                    var request = Helpers.GetExtensionValue<PutStorage>(packet);

                    // Requires loaded storage and a non-negative count, otherwise -1.
                    if (session.storage == null || request.count < 0)
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.PutStorageResult, new PutStorage.PutStorageResult { status = -1, message = session.GetMessage(-1) });
                        return;
                    }

                    var inventoryItem = session.FindItem(request.itemID, false);

                    // The inventory stack must hold at least the requested count, otherwise -10.
                    if (inventoryItem == null || inventoryItem.count < request.count)
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.PutStorageResult, new PutStorage.PutStorageResult { status = -10, message = session.GetMessage(-10) });
                        return;
                    }

                    var storageData = session.storage.GetStorageData();

                    // The target slot must exist and be empty (id 0 or less), otherwise -1.
                    if (Helpers.GetAtOrDefault(storageData.items, request.storageIndex, null) == null
                        || Helpers.GetAtOrDefault(storageData.items, request.storageIndex, null).id > 0)
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.PutStorageResult, new PutStorage.PutStorageResult { status = -1, message = session.GetMessage(-1) });
                        return;
                    }

                    // The stored copy keeps the inventory item's id and carries the requested
                    // count.
                    var destinationItemCopy = Helpers.DeepCloneMessage(inventoryItem);

                    destinationItemCopy.count = request.count;

                    Helpers.SetAtIfInRange(storageData.items, request.storageIndex, destinationItemCopy);

                    // The inventory is reduced after the copy is placed.
                    session.RemoveItemById(inventoryItem.id, request.count, false, true, false);
                    session.SendPacketTo(packet.id, Packet.PacketType.PutStorageResult, new PutStorage.PutStorageResult { status = 0 });
                    // Storage is saved asynchronously after the reply.
                    session.storage.SaveAsync();
                }

                break;

            case Packet.PacketType.TakeStorage:
                lock (this)
                {
                    //Take item
                    var storageItem = Helpers.GetExtensionValue<TakeStorage>(packet);

                    // Requires loaded storage and a non-negative count, otherwise -1.
                    if (session.storage == null || storageItem.srcCount < 0)
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.TakeStorageResult, new TakeStorage.TakeStorageResult { status = -1, message = session.GetMessage(-1) });
                        return;
                    }

                    var storageData = session.storage.GetStorageData();

                    var sourceItem = Helpers.GetAtOrDefault(storageData.items, storageItem.storageIndex, null);

                    // Missing or empty slots (id 0) reply -1.
                    if (sourceItem == null || sourceItem.id == 0)
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.TakeStorageResult, new TakeStorage.TakeStorageResult { status = -1, message = session.GetMessage(-1) });
                        return;
                    }

                    // Asking for more than the slot holds replies -10.
                    if (storageItem.srcCount > sourceItem.count)
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.TakeStorageResult, new TakeStorage.TakeStorageResult { status = -10, message = session.GetMessage(-10) });
                        return;
                    }

                    //Copy item
                    var transferItem = Helpers.DeepCloneMessage(sourceItem);

                    transferItem.count = storageItem.srcCount;
                    // The copy gets a fresh id so it does not clash with the stored stack.
                    transferItem.id = GameManager.NextItemId();

                    // If the inventory refuses the item, storage stays unchanged and -10 is
                    // returned.
                    if (!session.AddItem(transferItem, true, false))
                    {
                        session.SendPacketTo(packet.id, Packet.PacketType.TakeStorageResult, new TakeStorage.TakeStorageResult { status = -10, message = session.GetMessage(-10) });
                        return;
                    }

                    // The stored count drops only after the inventory accepted the item.
                    sourceItem.count -= storageItem.srcCount;

                    if (sourceItem.count == 0)
                    {
                        // An emptied slot becomes a default item with id 0, which PutStorage
                        // treats as free.
                        Helpers.SetAtIfInRange(storageData.items, storageItem.storageIndex, new TItem());
                    }

                    var response = new TakeStorage.TakeStorageResult();

                    session.SendPacketTo(packet.id, Packet.PacketType.TakeStorageResult, response);
                    // Storage is saved asynchronously after the reply.
                    session.storage.SaveAsync();
                }
                break;

            case Packet.PacketType.GetChannelsRequest:
                {
                    //Channel list
                    var request = Helpers.GetExtensionValue<GetChannelsRequest>(packet);
                    var response = new GetChannelsRequest.GetChannelsResult();
                    // An unknown map returns an empty channel list.
                    var map = Helpers.FindMap(Context.data, request.fieldDataID, (List<MapNode>)null);

                    if (map != null)
                    {
                        // Maps with a channel count of 0 still list one channel.
                        var channelCount = Math.Max(1, map.channelCount);

                        for (var i = 0; i < channelCount; i++)
                        {
                            var channel = Context.FindField(map.id, i);

                            // Channels with no running field report 0 players and the map's
                            // maxPlayers as their limit.
                            response.channels.Add(new ChannelInfo
                            {
                                id = i,
                                players = (uint)(channel != null ? channel.playerCount : 0),
                                maxPlayers = (uint)(channel != null ? (int)channel.PlayerLimit : map.maxPlayers),
                            });
                        }
                    }

                    session.SendPacketTo(packet.id, Packet.PacketType.GetChannelsResult, response);
                }
                break;

            case Packet.PacketType.JoinChannel:
                {
                    //Move to channel
                    var request = Helpers.GetExtensionValue<JoinChannel>(packet);
                    JoinChannel.JoinChannelResult result;

                    if (!Context.RelocatePlayer(this, request.fieldDataID, new PointF(request.posX, request.posY), request.channelID))
                    {
                        // A failed relocation replies -43.
                        result = new JoinChannel.JoinChannelResult { status = -43, message = session.GetMessage(-43) };
                    }
                    else
                    {
                        // A successful move replies status 2.
                        result = new JoinChannel.JoinChannelResult { status = 2 };
                    }

                    session.SendPacketTo(packet.id, Packet.PacketType.JoinChannelResult, result);
                }
                break;

            case Packet.PacketType.SkillCommandEnd:
                {
                    //End skill
                    var end = Helpers.GetExtensionValue<SkillCommandEnd>(packet);

                    if (end.skillUniqueID != 0)
                    {
                        // Only skill instances with a non-zero id raise SkillEnd.
                        Context?.DispatchEvent(PacketId.SkillEnd, new SenderEvent { uniqueId = end.skillUniqueID, senderId = end.senderID });
                    }
                }

                break;

            case Packet.PacketType.SkillCommandHitOut:
                {
                    //Stop Skill
                    var cancel = Helpers.GetExtensionValue<SkillCommandHitOut>(packet);

                    if (cancel.skillUniqueID != 0)
                    {
                        // Only skill instances with a non-zero id raise SkillHitOut.
                        Context?.DispatchEvent(PacketId.SkillHitOut, new TargetEvent { uniqueId = cancel.skillUniqueID, targetId = cancel.targetID });
                    }
                }

                break;
        }
    }

    private void ReviveIfDead()
    {
        // Does nothing when the unit was already revived before the timer fired.
        if (IsDead)
        {
            Respawn();
        }
    }

    /// <summary>
    /// Drops the finished runner from the normal collection and from the session's interpreter
    /// list.
    /// </summary>
    private void OnEventRunnerFinished(EventRunner runner)
    {
        eventRunners.Remove(runner);
        session.RemoveInterpreter(runner);
    }

    /// <summary>
    /// Same as OnEventRunnerFinished, but for the permanent collection.
    /// </summary>
    private void OnPermanentEventRunnerFinished(EventRunner runner)
    {
        permanentEventRunners.Remove(runner);
        session.RemoveInterpreter(runner);
    }

    /// <summary>
    /// Used by RunTemporaryEvent; it removes the runner from the normal collection just as
    /// OnEventRunnerFinished does.
    /// </summary>
    private void OnQueuedEventRunnerFinished(EventRunner runner)
    {
        eventRunners.Remove(runner);
        session.RemoveInterpreter(runner);
    }
}
}
