using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Timers;

using Commons.Server.Models;
using Commons.Server.Scripts;

using GameData;
using Core;

using ProtoBuf;

using log4net;

using GameMessages;
using Game.Messages;
using MoonSharp.Interpreter;
using Localization;
using Game.Pets;
using Actions;
using Dialogs;
using MapEvent = Actions.MapEvent;
using Party2 = Core.Party2;
using TScript = network.TScript;
using JoinRoom = network.JoinRoom;
using PlayerJoined = network.PlayerJoined;
using PlayerLeft = network.PlayerLeft;

namespace Game
{
	/// <summary>
	/// Represents a live game instance.
	/// </summary>
	public class GameInstance : EventEmitter
	{
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(StringTable.GetString34(), MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Lock used when assigning instance IDs.
		/// </summary>
		public static object stateLock = new object[0];
		/// <summary>
		/// Used for assigning IDs to new games
		/// </summary>
		public static long nextInstanceId = 1L;

		/// <summary>
		/// Accumulates time for the once-per-second background events.
		/// </summary>
		private float eventTimer;
		/// <summary>
		/// ID of this game instance on this server.
		/// </summary>
		private long instanceId;
		/// <summary>
		/// String ID on the website database.
		/// </summary>
		private string gameUniqueId;
		/// <summary>
		/// Used for loading the game data, officially or beta.
		/// </summary>
		private string gameTypeName;
		private long mapRoomId;
		/// <summary>
		/// Denotes if this is destroyed or not.
		/// </summary>
		private bool isDestroyed;
		/// <summary>
		/// Used to control the update/send loop.
		/// </summary>
		private Thread updateThread;
		private int frameDuration;
		private System.Timers.Timer rankingTimer;
		private bool scoreboardVisible;
		public readonly ScoreUpdater gameTimer;
		private RoomData roomData;
		private bool roomDataChanged;
		/// <summary>
		/// Directory the game data was loaded from.
		/// </summary>
		public string dataDirectory;
		private Thread countdownThread;
		private GameModel gameModel;
		private GameProject project;
		private ScriptServer scriptServer;
		/// <summary>
		/// Remaining time is in seconds. Update counts it down and stops at 0.
		/// </summary>
		public float remainingTime;
		/// <summary>
		/// Denotes if the scoreboard should draw on the client's screen.
		/// </summary>
		public bool showScoreboard
		{
			get
			{
				return scoreboardVisible;
			}
			set
			{
				// Clients are only notified when the value changes.
				if (scoreboardVisible == value)
					return;
				scoreboardVisible = value;
				GotEventCommand dc = new GotEventCommand();
				GameMapEventCommand dd = Helpers.SetArg(new GameMapEventCommand() { type = 98 }, StringTable.pve(), scoreboardVisible);
				dc.commands.Add(dd);
				BroadcastCommand(Packet.PacketType.GotEventCommand, dc);
			}
		}

		/// <summary>
		/// List of all active/loaded fields.
		/// It loads temporary fields that can be destroyed when
		/// the players have left.
		/// </summary>
		private BuffCollection<MapInstance> fieldList = new BuffCollection<MapInstance>();
		private BuffCollection<UpdateLoop> updateLoops = new BuffCollection<UpdateLoop>();
		/// <summary>
		/// Active parties in this instance of the game server.
		/// </summary>
		private IDictionary<long, Party2> partyMap = new ConcurrentDictionary<long, Party2>();
		/// <summary>
		/// Scripts sent to players when they join.
		/// </summary>
		private readonly List<TScript> startupScripts = new List<TScript>();
		/// <summary>
		/// All players bounded to this server
		/// </summary>
		private readonly IDictionary<RoomPlayer, byte> playerMap = new ConcurrentDictionary<RoomPlayer, byte>();
		/// <summary>
		/// All event runners active in this game.
		/// </summary>
		private readonly IDictionary<EventRunner, byte> eventRunners = new ConcurrentDictionary<EventRunner, byte>();
		/// <summary>
		/// Actions scheduled to run after a delay.
		/// </summary>
		private readonly IDictionary<TimedAction, byte> timedActions = new ConcurrentDictionary<TimedAction, byte>();
		private bool monetizationEnabled = true;

		/// <summary>
		/// Represents true if this game server has monetization.
		/// </summary>
		public bool isMonetizationEnabled
		{
			get
			{
				return monetizationEnabled;
			}
		}

		public static bool IsDevelopmentRun()
		{
			string path = Environment.GetEnvironmentVariable(StringTable.pvf());
			// All three conditions must hold: the variable is set, contains the marker and names
			// an existing directory.
			if (!string.IsNullOrEmpty(path) && path.Contains(StringTable.oef()) && Directory.Exists(path))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Whether this game has been destroyed.
		/// </summary>
		public bool destroyed
		{
			get
			{
				return isDestroyed;
			}
			private set
			{
				isDestroyed = value;
			}
		}

		/// <summary>
		/// Find the shared field by a field type ID.
		/// </summary>
		public MapInstance FindField(int a, int b = -1)
		{
			foreach (MapInstance x in fieldList)
			{
				if (x.DataId == a)
				{
					// A negative b matches any channel.
					if (b < 0 || b == x.channelID)
						return x;
				}
			}
			return null;
		}

		/// <summary>
		/// Retrieves the game version
		/// </summary>
		public int GetVersion()
		{
			if (gameTypeName == StringTable.mvs())
				return gameModel.version;
			return gameModel.beta_version;
		}

		public ICollection<MapInstance> fields { get { return fieldList; } }
		public long id { get { return instanceId; } }
		public string gameID { get { return gameUniqueId; } }
		public string gameType { get { return gameTypeName; } }
		public GameProject data { get { return project; } }
		public GameModel game { get { return gameModel; } }
		public ScriptServer scriptManager { get { return scriptServer; } }
		public long useMapRoomID { get { return mapRoomId; } }
		/// <summary>
		/// This returns a snapshot. Changes to membership are not reflected in it.
		/// </summary>
		public RoomPlayer[] players { get { return playerMap.Keys.ToArray(); } }

		/// <summary>
		/// Instantiates this game from the server
		/// </summary>
		public GameInstance(string gameId, string type, long useMapRoomId, string directory = null)
		{
			// IDs are unique per process only because they are incremented under stateLock.
			lock (stateLock)
				instanceId = nextInstanceId++;
			gameUniqueId = gameId;
			gameTypeName = type;
			mapRoomId = useMapRoomId;
			ServerConfig.GameStatus = SolsavikGameStatus.Live;
			dataDirectory = directory;
			if (NetworkServer.Instance2().localServer)
			{
				// A local server creates a default model at version 1000 when none exists.
				// Otherwise a missing model throws.
				gameModel = GameModel.Get(gameUniqueId);
				if (gameModel == null)
				{
					gameModel = new GameModel();

					gameModel.unique_id = gameUniqueId;
					gameModel.name = StringTable.GetString34();
					gameModel.desc = StringTable.GetString34();
					gameModel.version = 1000;

					gameModel.InsertLocal();
				}
			}
			else
			{
				gameModel = GameModel.Get(gameUniqueId);
				if (gameModel == null)
					throw new ArgumentException();
				ServerConfig.GameStatus = gameModel.status;
			}

			using (var stream = new MemoryStream(Helpers.Decompress(EncryptedFileReader.ReadDecrypted(Path.Combine(directory, StringTable.mvu())))))
			{
				project = TeamBalancer.LoadLobby(stream);
			}

			if (string.IsNullOrEmpty(gameModel.name))
				gameModel.name = project.name;

			roomData = gameModel.ExtractData();
			if (roomData == null)
			{
				roomData = new RoomData();
			}
			// World variables are resized to the project's count, so data-defined indices stay in
			// range after loading saved state.
			Helpers.Resize(roomData.worldVariables, data.worldVariables.Count);

			scriptServer = new ScriptServer(this);
			scriptServer.Start();


			gameTimer = new ScoreUpdater(this);//has to be spawned after the creator scripts

			try
			{
				if (Directory.Exists(Path.Combine(directory, StringTable.oem())))
				{
					// Scripts are ordered by path so clients run them in a fixed order. A read
					// failure only logs and leaves the list partial.
					foreach (var file in Directory.GetFiles(Path.Combine(directory, StringTable.oem()), StringTable.pvg()).Where(a => a.ToLower().EndsWith(StringTable.oeh()) || a.ToLower().EndsWith(StringTable.rsk())).OrderBy(a => a))
					{
						startupScripts.Add(new TScript() { name = Path.GetFileName(file), data = Helpers.Compress(File.ReadAllBytes(file), -1, Ionic.Zlib.CompressionLevel.BestCompression) });
					}
				}
			}
			catch (Exception ex)
			{
				log.Warn(StringTable.GetString34(), ex);
			}
		}

		/// <summary>
		/// Used to ban this account on this game.
		/// </summary>
		/// <param name="userID"></param>
		/// <param name="banTimer"></param>
		/// <param name="banMessage"></param>
		public bool BanPlayer(long userID, int banTimer, string banMessage = null, bool removePermanently = false)
		{
			var a = PlayerGameModel.Get(userID, game.id);
			if (a == null)
			{
				return false;
			}
			DateTime? ban_at = a.ban_until_at;
			// An active ban is left as it is and not extended. The player is still removed from
			// the game below.
			if (!ban_at.HasValue || ban_at.Value < DateTime.UtcNow)
			{
				if (banTimer < 0)
				{
					// A negative duration means 365 days, which is 31,536,000 seconds.
					banTimer = 365 * 86400;
				}
				a.UpdateBanUntilAt(banTimer, banMessage);
			}
			var player = FindPlayer(userID);
			if (player != null)
			{
				LeaveGame(player.Client);
				player.Client.SendStartupMessage();
			}
			return true;
		}

		/// <summary>
		/// Used to unban this account on this game.
		/// </summary>
		/// <param name="userID"></param>
		public bool UnbanPlayer(long userID)
		{
			var a = PlayerGameModel.Get(userID, game.id);
			if (a == null)
			{
				return false;
			}
			a.UpdateBanUntilAt(0);
			return true;
		}

		/// <summary>
		/// Used to add actions that play on a given timer.
		/// </summary>
		/// <param name="func"></param>
		/// <param name="timerFloat"></param>
		public void ScheduleAction(Action func, float timerFloat)
		{
			// The dictionary is used as a concurrent set, and the value 1 is ignored.
			timedActions[new TimedAction(func, timerFloat)] = 1;
		}

		/// <summary>
		/// Starts the update loop and the hourly ranking timer.
		/// </summary>
		public void Start()
		{
			// Calling Start a second time does nothing.
			if (updateThread != null)
				return;
			updateThread = new Thread(RunUpdateLoop);
			updateThread.Start();

			// The ranking interval is 3.6e6 ms, one hour. Rankings are also computed once right
			// away.
			rankingTimer = new System.Timers.Timer(3.6e+6);
			rankingTimer.Elapsed += new ElapsedEventHandler(OnRankingTimerElapsed);
			rankingTimer.AutoReset = true;
			rankingTimer.Enabled = true;

			try
			{
				UpdateRankings();
			}
			catch (Exception ex)
			{
				log.Warn(StringTable.GetString34(), ex);
			}
		}

		private void UpdateRankings()
		{
		}

		private void OnRankingTimerElapsed(object m, ElapsedEventArgs a)
		{
			try
			{
				UpdateRankings();
			}
			catch (Exception ex)
			{
				log.Warn(StringTable.GetString34(), ex);
			}
		}

		/// <summary>
		/// Removes an event runner from this game.
		/// </summary>
		/// <param name="p"></param>
		public void RemoveTrigger(EventRunner p)
		{
			if (eventRunners.Remove(p))
				p.ResetState();
		}

		/// <summary>
		/// Makes an event runner and adds it to this game.
		/// </summary>
		/// <param name="p"></param>
		public EventRunner CreateTrigger(GameInstance p, MapInstance f, PlayerCharacter character, List<GameMapEventCommand> commands, MapEvent mapEvent, SkillCastInfo customData = null)
		{
			// block spawning when destroyed
			if (destroyed)
				return null;
			var runner = new EventRunner(p, f, character, commands, mapEvent, customData);
			eventRunners[runner] = 1;
			return runner;
		}

		/// <summary>
		/// Retrieves a player on this game server by user ID.
		/// </summary>
		/// <param name="userID"></param>
		public RoomPlayer FindPlayer(long userID)
		{
			return playerMap.Keys.FirstOrDefault(a => a.id == userID);
		}

		/// <summary>
		/// Finds a unit with the given ID in any field.
		/// </summary>
		/// <param name="userID"></param>
		public Unit FindPlayerBody(long userID)
		{
			Unit npc = null;
			foreach (MapInstance v in fieldList)
			{
				npc = v.FindUnit(userID);
				if (npc != null)
					break;
			}
			return npc;
		}

		public RoomPlayer FindPlayerByName(string name)
		{
			name = name.ToLower();
			// Names are compared case-insensitively.
			return playerMap.Keys.FirstOrDefault(a => a.name.ToLower() == name);
		}

		/// <summary>
		/// Used to sync a player to a game instance on this server.
		/// Spawns a new player if they are not in.
		/// Returns 0 on success.
		/// </summary>
		public int JoinPlayer(ulong requestId, ConnectedPlayer client, int requestedSlot = -1)
		{
			bool temp;
			RoomPlayer player;
			// The player leaves their previous room before this room's lock is taken, so the two
			// rooms' locks are never held together here.
			if (client.Room != null && client.Room != this && !destroyed && FindPlayer(client.Id) == null)
			{
				client.Room.LeaveGame(client);
			}
			lock (this)
			{
				// If the server is destroyed, don't add this player.
				if (destroyed)
				{
					return -1;
				}
				player = FindPlayer(client.Id);
				temp = player == null;
				if (temp)
				{
					// Slots are only assigned when gameType is 1. In every other game type the
					// player is created with slot -1.
					int slot = -1;
					if (data.gameType == 1)
					{
						if (playerMap.Count >= data.maxPlayers)
						{
							// game is full
							return -49;
						}
						slot = requestedSlot;
						// The requested slot is a flat index across all teams. Each team's slot
						// count is subtracted until the index falls inside one team, and then that
						// team's playerSlots entry is used. For example, with teams of 2 and 3
						// slots, a request of 3 becomes index 1 of the second team.
						for (int i = 0; slot >= 0 && i < data.teams.Count; i++)
						{
							if (slot < data.teams[i].playerSlots.Count)
							{
								slot = data.teams[i].playerSlots[slot];
								break;
							}
							slot -= data.teams[i].playerSlots.Count;
						}
						// A mapped slot that another player already holds is dropped, and the
						// player is given a free slot instead.
						if (slot >= 0 && players.Any(el => el.SlotIndex == slot))
							slot = -1;
						// get a free multiplayer pos
						if (slot < 0)
						{
							// Candidate slots are 0..maxPlayers-1 minus those in use. The
							// full-game check above leaves at least one free index as long as
							// every occupied slot lies in that range.
							HashSet<int> hashSet = new HashSet<int>(Enumerable.Range(0, data.maxPlayers));
							foreach (KeyValuePair<RoomPlayer, byte> x in playerMap)
							{
								hashSet.Remove(x.Key.SlotIndex);
							}
							slot = hashSet.First();
						}
					}
					player = new RoomPlayer(client, this, slot);
					// The ban is checked after the RoomPlayer is built but before it is added, so
					// a banned player never appears in playerMap.
					if (player.playerGame.ban_until_at != null && player.playerGame.ban_until_at > DateTime.UtcNow)
					{
						return -17;
					}
					playerMap[player] = 1;
				}
				client.JoinRoom(this, player);
				var response = new JoinRoom.Result();
				response.status = 0;
				response.room = BuildRoomState();
				response.me = player.BuildPlayerInfo(uint.MaxValue);
				response.gameName = gameModel.name;
				response.gameDesc = gameModel.desc;
				response.runScripts.AddRange(startupScripts);
				client.Send(requestId, Packet.PacketType.JoinRoomResult, response);
				// Broadcast the player has joined
				BroadcastCommand(Packet.PacketType.PlayerJoined, new PlayerJoined() { player = player.BuildPlayerInfo(0u) }, player);
				// If this is a new player, initialize the map, if they are on a field
				if (temp || player.Avatar.field == null)
				{
					player.Avatar.Respawn();
				}
				else if (player.Avatar.field != null)
				{
					player.Avatar.field.AddUnit(player.Avatar, player.Avatar.Position);
				}
				player.SendSystemMessage(player.GetFormattedText(StringTable.pvh(), new object[] { data.name, Helpers.FormatMilliseconds(GetVersion(), true) }), 4278255360u);
			}
			// A returning player gets their party state again, and only new players are announced.
			if (!temp)
			{
				if (player.party != null)
				{
					player.SendPacketTo(requestId, Packet.PacketType.JoinPartyResult, new JoinParty.JoinPartyResult()
					{
						status = 0,
						party = player.party.BuildPartyInfo()
					});
				}
			}
			else
			{
				BroadcastChat(4278255360u, StringTable.pvi(), player.name);
			}
			DispatchEvent(PacketId.PlayerJoined, player);
			player.ResetBusyState(temp);
			// Late joiners get the running timer, since it is only broadcast when it is set.
			if (remainingTime > float.Epsilon)
			{
				player.SendPacketTo(0ul, Packet.PacketType.TimerUpdated, new TimerUpdated()
				{
					timer = remainingTime
				});
			}
			return 0;
		}

		/// <summary>
		/// Moves a character to a field of the given type, creating one if needed.
		/// 
		/// Returns false if this game does not have a map with that field ID.
		/// </summary>
		public bool RelocatePlayer(PlayerCharacter q, int fieldType, PointF point, int CH = 0)
		{
			MapNode fm = Helpers.FindMap(data, fieldType, null);
			// Not a main map
			if (fm == null)
				return false;
			// The channel is clamped to 0..channelCount-1. For example, with 3 channels a request
			// for 7 becomes 2. With a channelCount of 0 or 1 it becomes 0.
			CH = Math.Max(0, Math.Min(fm.channelCount - 1, CH));
			if (q.field != null && q.field.data.MapId == fieldType)
			{
				if (fm.channelCount > 1)
				{
					if (CH >= 0 && q.field.channelID == CH)
					{
						q.SetPosition(point);
						return true;
					}
				}
				else
				{
					q.SetPosition(point);
					return true;
				}
			}
			if (q.party != null)
			{
				RoomPlayer r2 = q.party.players.FirstOrDefault(a =>
				{
					var f = a.Avatar.field;
					if (f == null)
						return false;
					return f.DataId == fieldType;
				});
				if (r2 != null)
				{
					var f = r2.Avatar.field;
					// Joining a party member's field is skipped for singlePlay maps and falls
					// through to the normal search.
					if (f != null && !f.data.MapData.singlePlay && f.AddUnit(q, point))
					{
						return true;
					}
				}
			}
			lock (q)
			{
				// If an existing field of this type is singlePlay or instant, it is never shared.
				// A fresh temporary field on channel 0 is created instead.
				bool anywhere = false;
				foreach (MapInstance v in fieldList)
				{
					if (v.DataId == fieldType)
					{
						if (v.data.MapData.singlePlay)
						{
							anywhere = true;
							break;
						}
						if (v.data.MapData.instant)
						{
							anywhere = true;
							break;
						}
						if (fm.channelCount > 1)
						{
							if (CH >= 0 && v.channelID != CH)
								continue;
							// On multi-channel maps only the matching channel is tried, and its
							// AddUnit result is returned with no fallback to a new field.
							return v.AddUnit(q, point);
						}
						else
						{
							if (v.AddUnit(q, point))
								return true;
						}
					}
				}
				// When no shared field accepts the unit, a non-temporary field is created on the
				// chosen channel, using the map's player limit.
				return this.CreateField(fieldType, anywhere, anywhere ? 0 : CH, (uint)fm.maxPlayers).AddUnit(q, point);
			}
		}

		/// <summary>
		/// Creates a field instance of the given field type.
		/// </summary>
		/// <param name="fieldType"></param>
		public MapInstance CreateField(int fieldType, bool temporary = true, int CH = 0, uint maxPlayers = 0)
		{
			MapInstance nF = new MapInstance(this, fieldType, null, CH, maxPlayers);
			// Instant and singlePlay fields are always temporary, whatever the caller passes.
			if (nF.data.MapData.instant || nF.data.MapData.singlePlay)
			{
				nF.temporary = true;
			}
			else
			{
				nF.temporary = temporary;
			}
			fieldList.Add(nF);
			// Each update loop carries fewer than 50 fields when chosen, and the least loaded one
			// is picked. A new loop is started only when every loop is full.
			UpdateLoop to = updateLoops.Where(a => a.fieldCount < 50).OrderBy(a => a.fieldCount).FirstOrDefault();
			if (to == null)
			{
				updateLoops.Add(to = new UpdateLoop());
				to.Start();
			}
			to.Add(nF);
			return nF;
		}

		/// <summary>
		/// Returns a list of players on this game and anything else that needs to sync to this client
		/// </summary>
		public Room BuildRoomState()
		{
			var mod = new Room
			{
				Id = id,
				timer = remainingTime,
				gameID = game.id
			};
			foreach (var ib in playerMap.Keys)
			{
				mod.players.Add(ib.BuildPlayerInfo(0u));
			}
			return mod;
		}

		/// <summary>
		/// removes a temporary player field and destroys it
		/// </summary>
		/// <param name="f"></param>
		public void RemoveField(MapInstance f)
		{
			// Destroy runs only if the field was in the list. It is still removed from every loop
			// in either case.
			if (fieldList.Remove(f))
				f.Destroy();

			foreach (UpdateLoop m in updateLoops)
			{
				m.Remove(f);
			}
		}

		/// <summary>
		/// Creates a party
		/// </summary>
		public Party2 CreateParty(string name = "", int maxPlayers = 4)
		{
			Party2 p = new Party2(this);
			p.name = name;
			// The size is capped at 4, with no lower bound.
			if (maxPlayers > 4)
				p.maxPlayers = 4;
			else
				p.maxPlayers = maxPlayers;
			partyMap[p.id] = p;
			return p;
		}
		/// <summary>
		/// Tries to find a party by the ID
		/// </summary>
		/// <param name="partyID"></param>
		public Party2 FindParty(long partyID)
		{
			if (!partyMap.TryGetValue(partyID, out var p))
				return null;
			return p;
		}

		/// <summary>
		/// Enumerable collection of parties.
		/// </summary>
		public IEnumerable<Party2> parties
		{
			get
			{
				return partyMap.Values;
			}
		}
		/// <summary>
		/// Removes a party
		/// </summary>
		/// <param name="p"></param>
		public void RemoveParty(Party2 p)
		{
			partyMap.Remove(p.id);
		}
		/// <summary>
		/// Removes a connected player from this game.
		/// </summary>
		/// <param name="client"></param>
		public void LeaveGame(ConnectedPlayer client)
		{
			RoomPlayer player;
			lock (this)
			{
				player = FindPlayer(client.Id);
				if (player == null)
					return;
				player.Cleanup();
				playerMap.Remove(player);
				client.ClearRoom(this, player);
				// PlayerLeft is broadcast inside the lock. The event is dispatched outside it.
				BroadcastCommand(Packet.PacketType.PlayerLeft, new PlayerLeft { playerID = client.Id });
			}
			DispatchEvent(PacketId.PlayerLeft, player);
		}

		/// <summary>
		/// Updates the timer of this game, and syncs the timer to all
		/// the connected clients.
		/// 
		/// Used for all mini-games.
		/// </summary>
		/// <param name="a"></param>
		public void SetRemainingTime(float a)
		{
			remainingTime = a;
			BroadcastCommand(Packet.PacketType.TimerUpdated, new TimerUpdated() { timer = a });
		}

		/// <summary>
		/// Destroys this game
		/// </summary>
		public void Destroy2()
		{
			// State is saved only on the first call. Later calls still repeat the teardown.
			if (!destroyed)
				SaveState();
			destroyed = true;
			foreach (EventRunner p in eventRunners.Keys)
			{
				p.ResetState();
			}
			foreach (UpdateLoop m in updateLoops)
			{
				m.Stop();
			}
			updateLoops.Clear();
			updateThread = null;
			rankingTimer?.Stop();
			GameManager.GetInstance().RemoveGame(this);
			scriptServer?.Destroy();
			scriptServer = null;
		}

		public void SaveState()
		{
			if (roomDataChanged)
			{
				// The flag is cleared before the write.
				roomDataChanged = false;
				gameModel.UpdateData(roomData);
			}
			foreach (RoomPlayer c in playerMap.Keys)
			{
				// Each player is saved separately, so one failure does not stop the rest.
				try
				{
					c.SaveToDatabase(false);
				}
				catch (Exception ex)
				{
					log.Warn(StringTable.pvj(), ex);
				}
			}
		}

		/// <summary>
		/// Broadcasts a packet to all connected users
		/// </summary>
		/// <param name="m"></param>
		/// <param name="q"></param>
		public void BroadcastPacket(Packet m, RoomPlayer q = null)
		{
			if (playerMap.Count == 0)
				return;
			foreach (RoomPlayer target in playerMap.Keys)
			{
				if (target != q)
				{
					target.SendPacket(m);
				}
			}
		}
		public void BroadcastEnvelope(NetMessage m, RoomPlayer q = null)
		{
			if (playerMap.Count == 0)
				return;
			foreach (RoomPlayer target in playerMap.Keys)
			{
				if (target != q)
				{
					target.SendEnvelope(m);
				}
			}
		}

		public void BroadcastCommand(Packet.PacketType type, IExtensible m, RoomPlayer q = null)
		{
			BroadcastEnvelope(new NetMessage(0ul, type, m), q);
		}

		internal void HandleClientPacket(RoomPlayer player, Packet packet)
		{
			// Every packet reaches the player and the script server before the switch below,
			// including packet types not handled here.
			player.HandlePacket(packet);
			if (scriptServer != null)
			{
				scriptServer.HandlePacket(player, packet);
			}
			switch (packet.type)
			{
				case Packet.PacketType.Say:
					{
						Say say = Helpers.GetExtensionValue<Say>(packet);
						player.HandleChatMessage(say);
						return;
					}
				case Packet.PacketType.UseGameCashMoneyRequest:
					{
						UseGameCashMoneyRequest request = Helpers.GetExtensionValue<UseGameCashMoneyRequest>(packet);
						// Status -44 is returned when monetization is off. A null result from
						// UseCashMoney gives -2.
						if (!isMonetizationEnabled)
						{
							player.SendPacketTo(packet.id, Packet.PacketType.UseGameCashMoneyResult, new UseGameCashMoneyRequest.UseGameCashMoneyResult() { status = -44, message = player.GetMessage(-44, Array.Empty<object>()) });
							return;
						}
						if (player.Client.UseCashMoney(request.amount, game.id, game.player_id) != null)
						{
							player.SendPacketTo(packet.id, Packet.PacketType.UseGameCashMoneyResult, new UseGameCashMoneyRequest.UseGameCashMoneyResult() { status = 0 });
							// Player info is resent after a purchase, before the BuyItem event is
							// dispatched.
							player.Client.SendPlayerInfo(1u);
							var buyEvent = new BuyItemEvent();
							buyEvent.dof = player;
							buyEvent.dog = request.itemID;
							buyEvent.doh = request.amount;
							DispatchEvent(PacketId.BuyItem, buyEvent);
							return;
						}
						player.Client.Send(packet.id, Packet.PacketType.UseGameCashMoneyResult, new UseGameCashMoneyRequest.UseGameCashMoneyResult() { status = -2, message = player.GetMessage(-2, Array.Empty<object>()) });
						return;
					}
				case Packet.PacketType.GetRankings:
					{
						GetRankings request = Helpers.GetExtensionValue<GetRankings>(packet);
						var result = new GetRankings.GetRankingsResult();
						// The week key is year*100 + ISO week number. For example, week 7 gives
						// year*100 + 7.
						int week = DateTime.UtcNow.Year * 100 + Helpers.GetIsoWeekNumber(DateTime.UtcNow);
						// Clan ranking requests get an empty result.
						if (!request.isClanRankings)
						{
							GameRankModel[] ranks = request.weekly
								? GameRankModel.GetWeekRanks(game.id, request.type, week, 100, !request.desc).ToArray()
								: GameRankModel.GetRanks(game.id, request.type, 100, !request.desc).ToArray();
							PlayerModel[] rankPlayers = PlayerModel.GetAllByIDs(ranks.Select(r => r.player_id)).ToArray();
							PlayerGameModel[] gamePlayers = PlayerGameModel.GetAllByPlayerIDs(game.id, ranks.Select(r => r.player_id)).ToArray();
							// Players without a record get a placeholder name. A job of -1 or
							// lower is sent as 0.
							for (int i = 0; i < ranks.Length; i++)
							{
								GameRankModel rank = ranks[i];
								PlayerModel rankPlayer = rankPlayers.FirstOrDefault(p => p.id == rank.player_id);
								PlayerGameModel gamePlayer = gamePlayers.FirstOrDefault(p => p.player_id == rank.player_id);
								result.rankings.Add(new PartyRanking()
								{
									id = rank.player_id,
									name = rankPlayer != null ? rankPlayer.name : StringTable.puz(),
									score = rank.value,
									job = gamePlayer != null && gamePlayer.job > -1 ? gamePlayer.job : 0
								});
							}
						}
						player.SendPacketTo(packet.id, Packet.PacketType.GetRankingsResult, result);
						return;
					}
			}
		}

		/// <summary>
		/// Broadcasts a color dialog and message to all players.
		/// For announcements
		/// </summary>
		/// <param name="col"></param>
		/// <param name="txt"></param>
		/// <param name="args"></param>
		public void BroadcastChat(uint col, string txt, params object[] args)
		{
			foreach (KeyValuePair<RoomPlayer, byte> ip in playerMap)
			{
				ip.Key.SendPacketTo(0ul, Packet.PacketType.Say, new Say
				{
					text = ip.Key.GetFormattedText(txt, args),
					color = col
				});
			}
		}
		public void BroadcastNotice(string b)
		{
			BroadcastCommand(Packet.PacketType.SendCenterLabel, new SendCenterLabel
			{
				text = b
			});
		}
		/// <summary>
		/// Reads a world variable.
		/// </summary>
		/// <param name="id"></param>
		public long GetWorldVariable(int id)
		{
			PlayerVariable m = Helpers.GetAtOrDefault(roomData.worldVariables, id, null);
			// Missing variables read as 0.
			if (m == null)
				return 0;
			return m.value;
		}
		/// <summary>
		/// Sets a world variable if it exists.
		/// </summary>
		/// <param name="id"></param>
		/// <param name="val"></param>
		public void SetWorldVariable(int id, long val)
		{
			var m = Helpers.GetAtOrDefault(roomData.worldVariables, id, null);
			// Only slots that already exist can be set. The constructor sizes worldVariables to
			// the project's count.
			if (m == null)
				return;
			m.value = val;
			roomDataChanged = true;
		}
		/// <summary>
		/// Used to save world string variables.
		/// </summary>
		/// <param name="id"></param>
		/// <param name="val"></param>
		public bool SetDataStoreValue(int id, string val)
		{
			// Values longer than 65535 characters are rejected.
			if (val != null && val.Length > ushort.MaxValue)
				return false;
			if (id >= roomData.dataStore.Count)
			{
				// Growth stops at 1023 entries. For example, id 1022 is accepted and id 1023 is
				// rejected when the list must grow.
				if (id + 1 >= 1024)
					return false;
				Helpers.Resize(roomData.dataStore, id + 1);
			}
			Helpers.SetAtIfInRange(roomData.dataStore, id, new DataStoreEntry() { value = val });
			roomDataChanged = true;
			return true;
		}
		/// <summary>
		/// Used to load world string variables.
		/// </summary>
		/// <param name="id"></param>
		public string GetDataStoreValue(int id)
		{
			return Helpers.GetAtOrDefault(roomData.dataStore, id, null)?.value;
		}

		/// <summary>
		/// Used to translate a specified string
		/// </summary>
		/// <param name="p"></param>
		/// <param name="m"></param>
		/// <param name="args"></param>
		public string TranslateFor(RoomPlayer p, string m, params object[] args)
		{
			var prop = typeof(GameStrings).GetProperty(m);
			if (prop != null && data.strings != null)
			{
				try
				{
					// A project-level string overrides the localized one. Any failure, such as a
					// bad format, falls back to the localized key.
					var str = prop.GetValue(data.strings, null) as string;
					if (!string.IsNullOrEmpty(str))
						return string.Format(str, args);
				}
				catch
				{
				}
			}
			return p.GetFormattedText(StringTable.pvk() + Helpers.CapitalizeFirst(m), args);
		}

		public void StartCountdown(int a)
		{
			log.Info(string.Format(StringTable.pvl(), game.id) + a);
			countdownThread = null;
			// A negative count only cancels a running countdown. A count of 0 destroys the game at
			// once.
			if (a < 0)
				return;
			// The thread receives itself as its parameter. Setting countdownThread to null, or
			// starting another countdown, makes an older thread see a mismatch and stop at its
			// next tick.
			countdownThread = new Thread(q =>
			{
				for (int i = 0; i < a; i++)
				{
					if (countdownThread != q)
						return;
					foreach (RoomPlayer p in playerMap.Keys)
						p.SendMessage(StringTable.rsl(), a - i);
					Thread.Sleep(1000);
				}
				// destroyed is set before SaveState, so JoinPlayer rejects new players and
				// Destroy2 below skips its own save. State is written once.
				destroyed = true;
				SaveState();
				foreach (RoomPlayer p in playerMap.Keys)
					p.Client.SendStartupMessage();
				Destroy2();
				// If the server is offline, quit the process here
				if (ServerConfig.IsDebug)
				{
					GameManager.GetInstance().FinishCountdown();
				}
			});
			countdownThread.Start(countdownThread);
		}

		public ValueTuple<long, bool, bool> ResolveDamage(Unit player, Unit target, long dmg, int skill, bool magical, bool critical=true, int defenseType = -1)
		{
			if (player == null)
			{
				// With no attacker, the damage passes through unchanged.
				return new ValueTuple<long, bool, bool>(dmg, magical, critical);
			}
			if (scriptManager.damageCallback == null)
			{
				// With defenseType -1, the skill's type picks the stat: type 1 uses stat 3 and
				// anything else uses stat 1. The result is not clamped here and can go negative.
				if (defenseType == -1)
				{
					GameSkill skl = Helpers.FindSkill(data, skill);
					if (skl != null && skl.type == 1)
						dmg -= (long)target.GetStat(3);
					else
						dmg -= (long)target.GetStat(1);
				}
				else if (defenseType == 0)
				{
					dmg -= (long)target.GetStat(1);
				}
				else
				{
					dmg -= (long)target.GetStat(3);
				}
				return new ValueTuple<long, bool, bool>(dmg, magical, critical);
			}
			try
			{
				var o = scriptManager.damageCallback.Call(player?.ScriptUnit, target?.ScriptUnit, dmg, skill, magical, critical);
				// A nil result from the script means no damage.
				if (o == null || o.IsNil() )
				{
					return new ValueTuple<long, bool, bool>(0, magical, critical);
				}
				// this allows critical and magical dmg changes.
				if (o.Type == DataType.Tuple)
				{
					// A 2-value tuple overrides damage and magical. A tuple of 3 or more values
					// also overrides critical.
					if (o.Tuple.Length == 2)
						return new ValueTuple<long, bool, bool>((long)o.Tuple[0].CastToNumber().Value, o.Tuple[1].CastToBool(), critical);
					else if (o.Tuple.Length>=3)
						return new ValueTuple<long, bool, bool>((long)o.Tuple[0].CastToNumber().Value, o.Tuple[1].CastToBool(), o.Tuple[2].CastToBool());
				}
				return new ValueTuple<long, bool, bool>((long)o.CastToNumber().Value, magical, critical);
			}
			catch (ScriptRuntimeException ex)
			{
				log.Warn(StringTable.GetString34(), ex);
				// Script failures yield 0 damage and are broadcast to every player in chat.
				this.BroadcastChat(0xFFFF0000, StringTable.pva() + ex.DecoratedMessage);
			}
			catch (Exception ex)
			{
				log.Warn(StringTable.GetString34(), ex);
				this.BroadcastChat(0xFFFF0000, StringTable.pva() + ex.Message);
			}
			return new ValueTuple<long, bool, bool>(0, magical, critical);
		}

		/// <summary>
		/// This is where everything happens
		/// </summary>
		/// <param name="a"></param>
		private void RunUpdateLoop(object a)
		{
			// Times are in milliseconds (Ticks / 10000), and the delta passed to Update is in
			// seconds.
			long num = DateTime.Now.Ticks / 10000L;
			while (!destroyed)
			{
				// Destroy2 clears updateThread, which also ends this loop.
				if (updateThread == null)
					break;
				long num2 = DateTime.Now.Ticks / 10000L;
				float num3 = (num2 - num) / 1000f;
				num = num2;
				try
				{
					Update(num3);
				}
				catch (Exception ex)
				{
					log.Warn(StringTable.pvm(), ex);
				}
				try
				{
					long num4 = DateTime.Now.Ticks / 10000L;
					frameDuration = (int)(num4 - num2);
					// The target frame is 20 ms. For example, an update taking 7 ms sleeps 13 ms,
					// and one taking 25 ms sleeps 0.
					Thread.Sleep(Math.Max(0, 20 - frameDuration));
				}
				catch (ThreadInterruptedException)
				{
					break;
				}
			}
		}

		private void Update(float a)
		{
			gameTimer.Tick(a);

			if (remainingTime > float.Epsilon)
			{
				remainingTime -= a;
				if (remainingTime < 0)
					remainingTime = 0;
			}
			foreach (KeyValuePair<TimedAction, byte> kvp in timedActions)
			{
				try
				{
					TimedAction npc = kvp.Key;
					npc.Interval -= a;
					if (npc.Interval <= 0)
					{
						// The action is removed before its callback runs, so a callback that
						// throws is never retried. Removing entries while enumerating a
						// ConcurrentDictionary is allowed.
						timedActions.Remove(npc);
						npc.Callback();
					}
				}
				catch (Exception ex)
				{
					log.Warn(StringTable.pvb(), ex);
				}
			}
			eventTimer += a;
			// Only run every 1s sequence based events on the main thread
			// for maximum compatibility and safe guards
			if (eventTimer >= 1)
			{
				// The timer is reset rather than reduced, so the leftover fraction is dropped.
				// These events fire at most once per update.
				eventTimer = 0;
				int idx = 0;
				foreach (CommonEvent ev in data.commonEvents)
				{
					if (ev.startCondition == 6)
					{
						foreach (var ip in playerMap)
						{
							// An empty selector targets every player.
							if (ev.targetPlayerSelector.Count == 0 || ip.Key.MatchesTargetFilter(ip.Key, ev.targetPlayerSelector))
							{
								try
								{
									ip.Key.StartCommonEvent(idx, false, null);
								}
								catch (Exception ex)
								{
									log.Warn(StringTable.GetString34(), ex);
								}
							}
						}
					}
					// idx counts every common event, so it is the position in data.commonEvents,
					// not among startCondition 6 events only.
					idx++;
				}
			}
			// Update creator scripts lua engine
			try
			{
				if (scriptServer != null)
					scriptServer.Update(a);
			}
			catch (Exception ex)
			{
				log.Warn(StringTable.pvc(), ex);
			}
			// Tick all event runners
			try
			{
				if (eventRunners.Count > 0)
					foreach (EventRunner p in eventRunners.Keys)
					{
						if (p != null)
						{
							p.AdvanceMessageWindow(a);
						}
					}
			}
			catch (Exception ex)
			{
				log.Warn(StringTable.pvd(), ex);
			}
		}
	}
}
