/*
 * Loads a map's collision and tag grids and defines a player-owned pet unit. NekoMapSimple
 * decompresses and deserializes a protobuf map, places events on a tile grid, and builds per-tile
 * solid flags and tags from the tileset across all layers. In rooms whose dpadType is 2, it also
 * merges horizontal runs of solid tiles into platformer spans. The World helpers take y as the
 * negated row index. PetUnit follows its master through a weak reference, derives its stats from
 * its job table at its current level, picks a scripted or normal AI state on joining a field, and
 * levels up by comparing accumulated EXP against cumulative job thresholds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Commons.Server;
using Commons.Server.Net;
using Commons.Server.Net.Protocol;
using common;
using common.cmd;
using common.game;
using Dapper;
using MoonSharp.Interpreter;
using Ookii.Dialogs;
using Neko;
using log4net;
using Timer = System.Windows.Forms.Timer;

namespace Commons.Server
{
public class NekoMapSimple
{
    public int id;
    /// <summary>
    /// Indexed [x,y]; only events with at least one page are placed, other cells stay null, and
    /// CleanupUnusedResources sets the whole grid to null.
    /// </summary>
    public network.TGameMapEvent[,] events { get; private set; }
    public network.TGameTileset tileSet { get; private set; }
	private Room _room;

    private static readonly ILog logger = LogManager.GetLogger("", MethodBase.GetCurrentMethod().DeclaringType);
	public network.TGameMap data;
	/// <summary>
	/// Indexed [x,y]; true means at least one layer holds a tile the tileset marks as not movable.
	/// </summary>
	private bool[,] solids;
	/// <summary>
	/// Indexed [x,y]; when several layers carry a non-zero tag at a tile, the last of those layers
	/// wins.
	/// </summary>
	private uint[,] tags;
	/// <summary>
	/// Filled only by Load in rooms with dpadType 2, so it stays empty elsewhere.
	/// </summary>
	public readonly List<NekoPlatformer> platformers = new List<NekoPlatformer>();

	public NekoMapSimple(Room room, int id)
	{
        _room = room;
		this.id = id;
	}

	/// <summary>
	/// 맵의 데이터만 로딩, 타일셋/타일 이미지까지는 로딩하지 않는다
	/// </summary>
	public bool Load(network.TGameProject project, string name)
	{
		// A read, decompress or deserialize failure is only logged; Load then returns false if
		// data is still null.
		try
		{
            using(var stream = new MemoryStream(Utility.Decompress(NekoFile.ReadAllBytes(name))))
            {
                data = ProtoBuf.Serializer.Deserialize<network.TGameMap>(stream);
            }
		}
		catch (Exception e)
		{
            logger.Warn("NekoMapSimple.Load", e);
		}

		if (data == null)
		{
			return false;
		}

		name = data.name;
		
		events = new network.TGameMapEvent[data.width, data.height];
		for (var i = 0; i < data.events.Count; i++)
		{
            var mapEvent = data.events[i];
            if(mapEvent.pages.Count > 0)
            {
			    // The flat event list maps index i to tile (i % width, i / width); with width 20,
			    // i = 45 lands on (5, 2).
			    events[i%data.width, i/data.width] = mapEvent;
            }
		}
		
		// A missing tileset makes Load return false before the solid and tag grids are built.
		tileSet = Utility.GetSafe(project.tilesets, data.tilesetID, (network.TGameTileset)null);
		if (tileSet == null)
		{
			logger.Warn("NekoMapSimple.Load: tileset not found " + data.tilesetID);
			return false;
		}
		
		// 이동 불가능한 타일을 체크
		solids = new bool[data.width, data.height];
		tags = new uint[data.width, data.height];
		for (var y=0; y<data.height; ++y)
		{
			for (var x=0; x<data.width; ++x)
			{
				solids[x,y] = false;
			}
		}
        var bools = tileSet.movables;
        for(var layerId = 0; layerId < data.layers.Count; ++layerId)
        {
            var layer = data.layers[layerId];
			for (var y=0; y<data.height; ++y)
			{
				for (var x=0; x<data.width; ++x)
				{
					// Layer tiles are stored row-major, so tile (x, y) sits at y * width + x.
					var tile = layer.tiles[y*data.width + x];
					// Tags and movable flags are looked up by tileset-local id; a missing tag
					// reads as 0 and a missing movable entry reads as true (walkable).
					var tag = Utility.GetSafe(tileSet.tag, GlobalConstants.GetTilesetTileID((int)tile.tileID), 0u);
					// A zero tag never clears a tag set by an earlier layer.
					if (tag != 0u)
						tags[x,y] = tag;
					// Solidity only accumulates: a later walkable layer cannot clear a solid cell.
					if (!Utility.GetSafe(bools, GlobalConstants.GetTilesetTileID((int)tile.tileID), true))
					{
						solids[x,y] = true;
					}
				}
			}
        }
		
		// 점프 레벨이면 platform 찾기
		if (_room.data.dpadType == 2)
		{
			for (var y=0; y<data.height; ++y)
			{
				for (var x=0; x<data.width; ++x)
				{
					// Each run of consecutive solid cells in a row becomes one span of height 1;
					// solid cells at x = 3, 4, 5 on row 2 give NekoPlatformer(3, 2, 3, 1). The x
					// -= 1 offsets the loop's ++x, so scanning resumes at the cell that ended the
					// run.
					if (_IsSolidLocal(x,y))
					{
						var xStart = x;
						x += 1;
						while (x<data.width && _IsSolidLocal(x,y))
						{
							x += 1;
						}
						platformers.Add(new NekoPlatformer(xStart,y, x-xStart,1));
						x -= 1;
					}
				}
			}
            // Adds a full-width floor span at row data.height, just below the map, where
            // _IsSolidLocal already reports solid.
            platformers.Add(new NekoPlatformer(0,data.height, data.width,1));
		}

		return true;
	}
	
	public void CleanupUnusedResources()
	{
		// Only the event grid and layer tiles are dropped; solids, tags and platformers remain, so
		// collision queries keep working.
		events = null;
		data.layers.Clear();
	}
	
	public NekoPlatformer GetNearestPlatformer(int x, int y)
	{
		// Walks down the rows from y and stops at the first solid cell; out-of-range cells count
		// as solid, so the scan stops by row data.height at the latest. Returns null if no
		// platformer contains that cell, for example when the list is empty.
		while (y <= data.height)
		{
			if (_IsSolidLocal(x, y))
			{
				return platformers.FirstOrDefault(p => p.Contains(x, y));
			}
            ++y;
		}
		return null;
	}

	public NekoPlatformer GetNearestPlatformerWorld(int x, int y)
	{
		// World y is the negated row, so world y = -3 reads row 3.
		y *= -1;
		return GetNearestPlatformer(x, y);
	}
	
	public uint GetTag(int x, int y)
	{
		// Outside the map, the tag is 0.
		if (x < 0 || y < 0 || x >= data.width || y >= data.height)
		{
			return 0;
		}
		return tags[x,y];
	}

	public bool _IsSolidLocal(int x, int y)
	{
		// Cells outside the map count as solid, so the map edges act as walls.
		if (x < 0 || y < 0 || x >= data.width || y >= data.height)
		{
			return true;
		}
		return solids[x,y];	
	}

	public bool _IsSolidWorld(int x, int y)
	{
		y *= -1;
		if (x < 0 || y < 0 || x >= data.width || y >= data.height)
		{
			return true;
		}
		return solids[x,y];	
	}
}

public class PetUnit : MovableUnit
{
    protected network.TOnlinePetData _data;
    protected network.TGameCharacter _characterData;
    public network.TOnlinePetData data { get { return _data; } }
    /// <summary>
    /// Stores the character's index in the room's list into data.characterID, which stays -1 for
    /// null or for a character not in the list. Copies the image, the move speed (0 becomes 100)
    /// and the collision flag, then broadcasts an update; assigning the same instance does nothing.
    /// </summary>
    public network.TGameCharacter characterData { get { return _characterData; }
        set
        {
            if (_characterData == value) return;
            _characterData = value;
            data.characterID = -1;
            if (value != null)
            {
                data.characterID = room.data.characters.IndexOf(_characterData);
				imageID = value.imageID;
				moveSpeed = value.moveSpeed;
                if (moveSpeed == 0)
                    moveSpeed = 100;
                if (value.collision)
                    collisionTag = 1;
                else
                    collisionTag = 0;
            }
            SendUnitUpdated(0);
        }
    }
    protected MovableUnit _target;
    public MovableUnit target { get { return _target; } set { _target = value; } }
    protected Field _initField;
    protected PointF _initPos;
    protected Commons.Server.AI.UnitAI _ai;

    /// <summary>
    /// Held weakly, so the pet does not keep its player alive; master returns null once the player
    /// is reclaimed.
    /// </summary>
    protected WeakReference _master;
    public PlayerUnit master { get { return _master.Target as PlayerUnit; } }

    private network.TGameMapEventCommand _spawnCommand;

    public PetUnit(Room room, PointF initPos, network.TOnlinePetData petData, PlayerUnit player)
        : base(Type.PET, room)
    {
	    nameColor = 0xFF42E9F6;
        _data = petData;
        _initPos = initPos;
        _ai = new Commons.Server.AI.UnitAI
        {
            Owner = this,
            ScriptManager = room.scriptManager,
        };
        // Both AI states are registered; NORMAL is active until HandleFieldJoined picks again.
        _ai.AddState<Commons.Server.AI.CustomPetAIState>((int)AIState.CUSTOM);
        _ai.AddState<Commons.Server.AI.PetAIState>((int)AIState.NORMAL);
        _ai.ChangeState((int)AIState.NORMAL, null);

        // Goes through the characterData setter, which already applies image, speed and collision;
        // the lines below repeat these values with the same 100 default.
        characterData = Utility.GetSafe(room.data.characters, _data.characterID, (network.TGameCharacter)null);
        
        name = player.player.name + "_" + _data.name.Replace("\\n", "\n");
		if (characterData != null)
			imageID = characterData.imageID;
        maxHP = hp = 100;
        maxMP = mp = 100;
        autoMoveEnabled = true;
		moveSpeed = characterData != null ? characterData.moveSpeed : 0;
        if (moveSpeed == 0)
            moveSpeed = 100;
        // Must be set before the teamTag line and master.pet, both of which read master.
        _master = new WeakReference(player);
        teamTag = master.teamTag;

        if (characterData != null && characterData.collision)
            collisionTag = 1;

        _target = null;

        // The pet registers itself on its player; RefreshStats then rescales HP and MP to the
        // job's maxima, starting from full.
        master.pet = this;
        RefreshStats();
    }

    protected override Commons.Server.Scripts.ScriptUnit CreateScriptUnit(Room room)
    {
        return new Commons.Server.Scripts.ScriptPetUnit(room.scriptManager, this);
    }

    public PetUnit(Room room, network.TGameMapEventCommand spawnCommand, PointF initPos, network.TOnlinePetData petData, PlayerUnit player)
        : this(room, initPos, petData, player)
    {
        _spawnCommand = spawnCommand;
    }

    public static PointF? GetSpawnPosition(Field field, network.TGameMapEventCommand c)
    {
        // positionType 0 copies the position of the event unit named by targetID, or gives null if
        // there is none. Type 1 converts a fixed tile to world space. Type 2 picks a random
        // non-solid tile in [startX, endX) × [startY, endY). Any other type gives null.
        PointF? pos = null;

        var spawnPositionType = Utility.GetArg(c, "positionType", 0);
        if (spawnPositionType == 0/* character tagged by speical id */)
        {
            var e = field.GetEventUnitByID(Utility.GetArg(c, "targetID", (string)null));
            if (e != null)
            {
                pos = e.position;
            }
        }
        else if (spawnPositionType == 1/* fixed position */)
        {
            var x = Utility.GetArg(c, "posX", 0);
            var y = Utility.GetArg(c, "posY", 0);
            // Tile to world: x = tx * 32 + 16 (tile centre) and y = -ty * 32 - 31.9; tile (2, 3)
            // gives (80, -127.9).
            pos = new PointF(x * 32 + 16, -y * 32 - (32 - 0.1f));
        }
        else if (spawnPositionType == 2/* random position */)
        {
            var xStart = Utility.GetArg(c, "startX", 0);
            var yStart = Utility.GetArg(c, "startY", 0);
            var xEnd = Utility.GetArg(c, "endX", 0);
            var yEnd = Utility.GetArg(c, "endY", 0);
            var positions = new List<int>();

            for (int y = yStart; y < yEnd; ++y)
            {
                for (int x = xStart; x < xEnd; ++x)
                {
                    if (field.IsSolidLocal(x, y, true, false))
                        continue;
                    // Packs the tile as y * 10000 + x, so (7, 12) becomes 120007; decoding by %
                    // and / 10000 holds only for x between 0 and 9999.
                    positions.Add(y * 10000 + x);
                }
            }

            if (positions.Count <= 0)
            {
                return null;
            }

            var index = (int)(positions.Count * Utility.Random());
            var v = positions[index];

            int posX = v % 10000;
            int posY = v / 10000;
            pos = new PointF(posX * 32 + 16, -posY * 32 - (32 - 0.1f));
        }
        return pos;
    }

	public override void RefreshStats()
	{
		base.RefreshStats();

		// state stat to sum
		for(var i=0;i<stats.Length;++i)
		{
			// Every stat is reset after base.RefreshStats, so only the job values below count.
			stats[i] = 0;
		}
		
		// get from job and sum
		var job = Utility.GetJob(room.data, _data.jobID);
		if (job != null)
		{
			// Job tables are indexed by level - 1, so level 1 reads entry 0; a missing entry adds
			// 0.
			stats[(int)TStatType.ATTACK] += Utility.GetSafe(job.attacks, data.level - 1, 0);
			stats[(int)TStatType.DEFENSE] += Utility.GetSafe(job.defenses, data.level - 1, 0);
			stats[(int)TStatType.MAGIC_ATTACK] += Utility.GetSafe(job.magicAttacks, data.level - 1, 0);
			stats[(int)TStatType.MAGIC_DEFENSE] += Utility.GetSafe(job.magicDefenses, data.level - 1, 0);
			stats[(int)TStatType.LUCKY] += Utility.GetSafe(job.luckies, data.level - 1, 0);
			stats[(int)TStatType.AGILITY] += Utility.GetSafe(job.agilities, data.level - 1, 0);
			stats[(int)TStatType.MAX_HP] += Utility.GetSafe(job.maxHPs, data.level - 1, 0);
			stats[(int)TStatType.MAX_MP] += Utility.GetSafe(job.maxMPs, data.level - 1, 0);
		}

		// HP and MP keep their ratio across a max change: 50 of 100 with a new max of 200 gives
		// 100. Math.Max(1, …) keeps each max at least 1 and avoids dividing by zero.
		var hpRatio = hp / (float)Math.Max(1, maxHP);
		var mpRatio = mp / (float)Math.Max(1, maxMP);
		maxHP = Math.Max(1, (long)stats[(int)TStatType.MAX_HP]);
        maxMP = Math.Max(1, (long)stats[(int)TStatType.MAX_MP]);
        hp = Math.Min(maxHP, (long)(Utility.Clamp01(hpRatio) * maxHP));
        mp = Math.Min(maxMP, (long)(Utility.Clamp01(mpRatio) * maxMP));
	}

	public override long HandleDamage(MovableUnit attacker, long damage, int skillDataID, ref bool critical, ref bool visible, int skillCommandStatType = -1)
    {
        // Damage from any attacker is ignored and reports 0; only attacker-less damage reaches the
        // base handler.
        if (attacker != null)
            return 0;
		
		return base.HandleDamage(attacker, damage, skillDataID, ref critical, ref visible, skillCommandStatType);
    }

    protected override void HandleAttacked(MovableUnit attacker, long damage, int skillDataID, bool critical)
    {
        base.HandleAttacked(attacker, damage, skillDataID, critical);

        // The AI state is told only about hits that have an attacker.
        if (attacker == null)
            return;

        _ai.current.HandleAttacked(damage, skillDataID, critical);
    }

	public override void HandleFieldJoined(Field field)
    {
		base.HandleFieldJoined(field);

        _initField = field;
        
        // If the script manager has a pet AI for this character id, the CUSTOM state runs it;
        // otherwise NORMAL is used. The target is cleared in both cases.
        var function = _ai.ScriptManager.GetPetAI(data.characterID);
        if (function != null)
        {
            _ai.ChangeState((int)AIState.CUSTOM, function);
            target = null;
        }
        else
        {
            _ai.ChangeState((int)AIState.NORMAL, null);
            target = null;
        }
    }

	public override void Update(float dt)
	{
		// Dead or destroyed pets skip both movement and AI.
		if (dead || destroyed)
		{
			return;
		}
		base.Update(dt);
		
        _ai.Update(dt);
	}

	public override network.TUnit GetTUnit(uint flags = 0)
	{
		var ret = base.GetTUnit(flags);

        // Clients receive the character index and the owning player's id.
        ret.dataCharID = data.characterID;
        ret.playerID = master.player.id;
		return ret;
	}
    
    public void SetJob(int jobID)
    {
        // Setting the current job does nothing; otherwise the master's stats are refreshed first,
        // then the pet's.
        if (data.jobID == jobID)
            return;
        data.jobID = jobID;
        master.RefreshStats();
        RefreshStats();
    }

    public override int GetJob()
    {
        return data.jobID;
    }

    public void SetCharacterID(int id)
    {
        var c = Utility.GetSafe(room.data.characters, id, (network.TGameCharacter)null);
        // Ids outside the room's character list are ignored.
        if (c == null)
            return;
        data.characterID = id;
        characterData = c;
    }
    
    public long GetBaseEXP()
    {
        var job = Utility.GetJob(room.data, data.jobID);
        if (job == null)
            return 0;
        // Returns the EXP at which the current level began, as the sum of the first level - 1
        // thresholds; with exps [10, 20, 30] and level 2 this is 10. Level 0 and levels at or
        // beyond the table length give 0.
        if (data.level >= job.exps.Count || data.level == 0)
            return 0;
        return job.exps.Select(x => (long)x).Take(data.level - 1).Sum();
    }

    public void AddEXP(long amount, bool send = true)
    {
        if (amount == 0)
            return;
        // Negative amounts lower EXP but never below the current level's base, so a level is never
        // lost; no level check follows.
        if (amount < 0)
        {
            data.exp = Math.Max(GetBaseEXP(), data.exp + amount);
            return;
        }
        else
            data.exp += amount;
            
        var job = Utility.GetJob(room.data, data.jobID);
        if (job == null)
            return;

        var cnt = 0;
        // Levels up while the cumulative sum of the first `level` thresholds is at most exp. With
        // exps [10, 20, 30], level 1 and exp 35: 35 ≥ 10 reaches level 2, 35 ≥ 30 reaches level 3,
        // and the loop stops because level equals the count. A zero threshold also stops it.
        while (data.level < job.exps.Count)
        {
            if (job.exps[Math.Max(0, data.level - 1)] == 0)
            {
                break;
            }
            if (data.exp < job.exps.Select(x => (long)x).Take(data.level).Sum())
            {
                break;
            }
            data.level += 1;
            ++cnt;
        }
        if (cnt > 0)
        {
            // After any level gain, stats are recomputed, HP and MP are refilled, the change is
            // broadcast and announced, and the player is saved.
            RefreshStats();
            master.RefreshStats();
            hp = maxHP;
            mp = maxMP;
            SendUnitUpdated(0);
            room.DispatchEvent(NekoEventType.ROOM_PET_LEVEL_UP, this);
            master.player.SendCenterLabel(1, "System_PetLevelUp", name, data.level);
            master.player.SendRoomPlayerUpdated(0);
            master.player.Save(false);
        }
    }

    public void ResetLevelEXP()
    {
        // HP and MP are not refilled here; RefreshStats keeps their ratio against the level-1
        // maxima.
        data.level = 1;
        data.exp = 0;
        RefreshStats();
        SendUnitUpdated(0);
        master.player.Save(false);
        master.player.SendRoomPlayerUpdated(0);
    }
}
}
