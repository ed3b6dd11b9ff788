/*
 * Process-wide singleton that tracks connected players and running game instances in two
 * concurrent dictionaries keyed by id, and hands out item ids from a shared static counter.
 * StartTicking runs a background thread that calls Update(1f) on every player and on
 * GameRoom.singleRoom once per pass, sleeping a second between passes, until StopTicking clears
 * the thread field. Games are created and started through CreateGame or GetOrCreateGame and looked
 * up by numeric id, by their gameID/type/map triple, or by their game model id. StartCountdown
 * runs a separate thread that broadcasts a notice each second, then saves every game and sends
 * every player the startup message.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Commons.Server.Models;
using Game;
using GameData;
using Localization;
using log4net;
using network;

namespace Core
{
	public class GameManager
	{
		public static GameManager GetInstance()
		{
			return instance;
		}

		private GameManager()
		{
		}

		public void StartTicking()
		{
			// A second call is ignored while a thread is stored. After StopTicking clears the
			// field, a new call starts a fresh thread even if the old one is still in its sleep.
			if (tickThread != null)
			{
				return;
			}
			tickThread = new Thread(new ParameterizedThreadStart(RunTicking));
			tickThread.Start();
		}

		public double GetCurrentTime()
		{
			return Helpers.UnixTimeNow();
		}

		private void UpdatePlayers(float deltaTime)
		{
			foreach (KeyValuePair<long, ConnectedPlayer> entry in Players)
			{
				entry.Value.Update(deltaTime);
			}
		}

		private void RunTicking(object state)
		{
			// The loop sees the null set by StopTicking only at the top of a pass, so stopping can
			// take up to one sleep plus one update to take effect.
			while (tickThread != null)
			{
				try
				{
					// The delta is a fixed 1 second and does not measure real elapsed time.
					this.UpdatePlayers(1f);
					GameRoom.singleRoom?.Update(1f);
					Thread.Sleep(1000);
				}
				catch (Exception e)
				{
					log.Warn(StringTable.mvk(), e);
				}
			}
		}

		public void StopTicking()
		{
			tickThread = null;
		}

		public GameInstance CreateGame(string gameID, string gameType, long useMapRoomID, string extra)
		{
			GameInstance game = new GameInstance(gameID, gameType, useMapRoomID, extra);
			// The game is keyed by its numeric id, not by gameID, and any entry with the same id
			// is overwritten. It is registered before Start runs, so lookups can find it during
			// Start.
			Games[game.id] = game;
			game.Start();
			log.Info(string.Format(StringTable.mvi(), new object[] { gameID, this.Games.Count, useMapRoomID }));
			return game;
		}

		public void RemovePlayerEntry(ConnectedPlayer player)
		{
			// Leave runs only if this call actually removed the entry, so removing the same player
			// twice calls Leave once.
			if (this.Players.Remove(player.Id))
			{
				player.Leave();
			}
		}

		public bool RemovePlayerById(long playerID)
		{
			// Unlike RemovePlayerEntry, this method does not touch the Players dictionary itself.
			// It returns false when no player with that id is registered.
			ConnectedPlayer player = this.FindPlayer(playerID);
			if (player != null)
			{
				player.SendStartupMessage();
				player.Leave();
				return true;
			}
			return false;
		}

		public ConnectedPlayer AddOrUpdatePlayer(ClientSession session, PlayerModel model)
		{
			ConnectedPlayer result = null;
			// The lock makes the lookup and the insert a single step for concurrent calls with the
			// same id. An existing player keeps its object and is rebound to the new session.
			lock (this)
			{
				if (this.Players.TryGetValue(model.id, out result))
				{
					result.ChangeSession(session);
					return result;
				}
				this.Players[model.id] = (result = new ConnectedPlayer(session, model));
			}
			return result;
		}

		public GameInstance GetGameById(long id)
		{
			GameInstance result;
			if (!this.Games.TryGetValue(id, out result))
			{
				return null;
			}
			return result;
		}

		public GameInstance FindGame(string gameID, string gameType, long useMapRoomID)
		{
			foreach (KeyValuePair<long, GameInstance> entry in this.Games)
			{
				// Returns the first match in the dictionary's enumeration order, or null if none
				// matches.
				if (entry.Value.gameID == gameID && entry.Value.gameType == gameType && entry.Value.useMapRoomID == useMapRoomID)
				{
					return entry.Value;
				}
			}
			return null;
		}

		public GameInstance GetOrCreateGame(string gameID, string gameType, long useMapRoomID, string extra)
		{
			foreach (KeyValuePair<long, GameInstance> entry in this.Games)
			{
				if (entry.Value.gameID == gameID && entry.Value.gameType == gameType && entry.Value.useMapRoomID == useMapRoomID)
				{
					return entry.Value;
				}
			}
			// The extra argument is used only when no match exists and a new game is created and
			// started.
			return this.CreateGame(gameID, gameType, useMapRoomID, extra);
		}

		public GameInstance FindGameByGame(long gameModelID)
		{
			foreach (KeyValuePair<long, GameInstance> entry in this.Games)
			{
				if (entry.Value.game.id == gameModelID)
				{
					return entry.Value;
				}
			}
			return null;
		}

		public int uniquePlayerCount
		{
			get
			{
				// Counts distinct remote addresses, and players without a session share the null
				// key. Example: three players, two from one address and one with no session, give
				// 2.
				return Players.GroupBy((entry) => entry.Value.session?.remoteAddress).Count();
			}
		}

		public ConnectedPlayer FindPlayer(long playerID)
		{
			ConnectedPlayer player = null;
			this.Players.TryGetValue(playerID, out player);
			return player;
		}

		public void RemoveGame(GameInstance game)
		{
			if (this.Games.Remove(game.id))
			{
				game.Destroy2();
			}
		}

		public static TItem CreateItem(int dataID, int count, int level = 0)
		{
			return new TItem
			{
				id = NextItemId(),
				dataID = dataID,
				level = level,
				count = count
			};
		}

		public static long GenerateItemId() => NextItemId();

		/// <summary>
		/// The lock makes the increment atomic. lastItemId starts at 1 and is pre-incremented, so
		/// the first id handed out is 2.
		/// </summary>
		public static long NextItemId()
		{
			long result;
			lock (itemIdLock)
			{
				result = (lastItemId += 1L);
			}
			return result;
		}

		public void UpdateAllGames()
		{
			foreach (KeyValuePair<long, GameInstance> entry in this.Games)
			{
				entry.Value.SaveState();
			}
		}

		public void FinishCountdown()
		{
		}

		public void StartCountdown(int seconds)
		{
			log.Info(StringTable.mvj() + seconds.ToString());
			// Replacing the field cancels any running countdown, because the old thread sees it no
			// longer matches its own reference. A negative value only cancels. Example: seconds =
			// 3 sends notices 3, 2, 1 a second apart, then saves and sends startup messages;
			// seconds = 0 saves and sends at once.
			this.countdownThread = null;
			if (seconds < 0)
			{
				return;
			}
			this.countdownThread = new Thread(new ParameterizedThreadStart((object state) =>
			{
				for (int i = 0; i < seconds; i++)
				{
					// The thread is started with itself as state (see the Start call below), so
					// this is an identity check against the current countdown.
					if (!ReferenceEquals(this.countdownThread, state))
					{
						return;
					}
					foreach (KeyValuePair<long, ConnectedPlayer> entry in this.Players)
					{
						entry.Value.SendNotice(StringTable.pvw(), new object[] { seconds - i });
					}
					Thread.Sleep(1000);
				}
				this.UpdateAllGames();
				// GetInstance() is this same singleton, so this is the same Players dictionary.
				foreach (KeyValuePair<long, ConnectedPlayer> entry in GetInstance().Players)
				{
					entry.Value.SendStartupMessage();
				}
				this.FinishCountdown();
			}));
			this.countdownThread.Start(this.countdownThread);
		}

		private static readonly ILog log = LogManager.GetLogger(StringTable.GetString34(), MethodInfo.GetCurrentMethod().DeclaringType);

		private static readonly GameManager instance = new GameManager();

		public readonly IDictionary<long, ConnectedPlayer> Players = new ConcurrentDictionary<long, ConnectedPlayer>();

		private Thread tickThread;

		public readonly IDictionary<long, GameInstance> Games = new ConcurrentDictionary<long, GameInstance>();

		/// <summary>
		/// Used only as the monitor that guards lastItemId.
		/// </summary>
		private static readonly object itemIdLock = new object[0];

		private static long lastItemId = 1L;

		private Thread countdownThread;
	}
}
