/*
 * Holds the server-wide registries of connected players and live rooms behind one shared instance.
 * Both registries are concurrent dictionaries keyed by id. Start launches a background loop that
 * about once a second updates every player and the test map room, and Stop ends it. Login,
 * CreateRoom and the Destroy methods add and remove entries, and the lookups index or scan these
 * maps. The class also issues item ids for the whole process. It also runs a timed shutdown that
 * counts down to players, saves every room and closes every player.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

using log4net;

namespace Commons.Server
{
    public class WorldManager
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly WorldManager _singleton = new WorldManager();

        private Thread threadUpdates;
        private uint shutdownCheckTimer = 0;
        private uint updateTImer = 0;

        /// <summary>
        /// Process-wide item id counter, guarded by its lock. GenItemID pre-increments it, so the
        /// first id issued is 2 and ids never repeat within a run.
        /// </summary>
        private static readonly object ItemIDGeneratorLock = new object();
        private static long ItemIDGenerator = 1;

        public static WorldManager Get()
        {
            return _singleton;
        }

        public readonly IDictionary<long, WorldPlayer> playerMap = new ConcurrentDictionary<long, WorldPlayer>();
        public readonly IDictionary<long, Room> roomMap = new ConcurrentDictionary<long, Room>();
        public double GetTime() { return Utility.GetTime(); }

        /// <summary>
        /// Counts distinct remote IPs, and players with no session share a single null group.
        /// Players A and B on one IP plus player C with no session give 2.
        /// </summary>
        public int uniquePlayerCount { get { return playerMap
                    .GroupBy(x => x.Value.session?.remoteIP)
                    .Count(); } }

        private WorldManager()
        {
        }

        public void Start()
        {
            if (threadUpdates != null)
                return;


            threadUpdates = new Thread(new ParameterizedThreadStart((object val) =>
            {
                // The loop checks the field on every pass, so Stop ends it after the current
                // sleep.
                while (threadUpdates != null)
                {
                    try
                    {
                        // dt is fixed at 1.0 rather than measured, so a slow pass still counts as
                        // one second.
                        this.Update(1.0f); // assume 1 sec tick
                        UseMapRoom.TestUseMapRoom.singleRoom?.Update(1.0f);
                        Thread.Sleep(1000);
                    }
                    catch (Exception e)
                    {
                        // A failing pass is logged and the loop keeps running.
                        logger.Warn("WorldManager.Update", e);
                    }
                }
            }));

            threadUpdates.Start();
        }

        private void Update(float dt)
        {
            foreach (KeyValuePair<long, WorldPlayer> player in playerMap)
            {
                player.Value.Update(dt);
            }
        }

        public void Stop()
        {
            threadUpdates = null;
        }

        public Room CreateRoom(string gameID, string gameType, long useMapRoomID, string path)
        {
            Room instance = new Room(gameID, gameType, useMapRoomID, path);
            // The room is registered before it starts, so lookups can already find it while Start
            // runs.
            roomMap[instance.id] = instance;
            instance.Start();
            logger.Info($"Created room gameID={gameID}, totalRooms={roomMap.Count}, useMapRoomID={useMapRoomID}");
            return instance;
        }

        public void DestroyPlayer(WorldPlayer player)
        {
            // Destroy runs only for the call that actually removed the entry, so a repeated call
            // does nothing.
            if(playerMap.Remove(player.id))
            {
                player.Destroy();
            }
        }

        public bool KickPlayer(long playerID)
        {
            WorldPlayer player = GetPlayerByID(playerID);
            if(player != null)
            {
                player.SendClose();
                player.Destroy();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 월드에서 체킹 되있어야함
        /// </summary>
        public WorldPlayer Login(WorldSession session, Models.PlayerModel m)
        {
            // The lock makes the check and the insert one step, so two logins for the same id
            // cannot create two WorldPlayer objects. An existing player is moved to the new
            // session instead.
            lock (this)
            {
                if (playerMap.TryGetValue(m.id, out WorldPlayer p))
                {
                    p.HandleSessionChanged(session);
                    return p;
                }
                else
                {
                    playerMap[m.id] = p = new WorldPlayer(session, m);
                    return p;
                }
            }
        }

        public Room GetRoom(long id)
        {
            if (roomMap.TryGetValue(id, out Room room))
                return room;
            else
                return null;
        }

        /// <summary>
        /// Linear scan that must match all three keys. It returns the first match, or null.
        /// </summary>
        public Room GetRoom(string gameUniqueID, string gameType, long useMapRoomID)
        {
            foreach (var item in roomMap)
            {
                if (item.Value.gameID == gameUniqueID && item.Value.gameType == gameType && item.Value.useMapRoomID == useMapRoomID)
                    return item.Value;
            }
            return null;
        }

        /// <summary>
        /// Same scan as GetRoom. When nothing matches, a new room is created and registered through
        /// CreateRoom.
        /// </summary>
        public Room GetRoomOrCreate(string gameUniqueID, string gameType, long useMapRoomID, string path)
        {
            foreach (var item in roomMap)
            {
                if (item.Value.gameID == gameUniqueID && item.Value.gameType == gameType && item.Value.useMapRoomID == useMapRoomID)
                    return item.Value;
            }
            return CreateRoom(gameUniqueID, gameType, useMapRoomID, path);
        }

        /// <summary>
        /// Matches on the room's game id, not on the room's own id.
        /// </summary>
        public Room GetRoomByGameID(long gameID)
        {
            foreach (var item in roomMap)
            {
                if (item.Value.game.id == gameID)
                    return item.Value;
            }
            return null;
        }

        public WorldPlayer GetPlayerByID(long id)
        {
            WorldPlayer p = null;
            playerMap.TryGetValue(id, out p);
            return p;
        }

        public void DestroyRoom(Room room)
        {
            // As with players, only the call that removed the room destroys it.
            if(roomMap.Remove(room.id))
            {
                room.Destroy();
            }
        }

        /// <summary>
        /// Each new item gets a fresh id from GenItemID, and level defaults to 0.
        /// </summary>
        public static network.TItem CreateItem(int itemDataID, int count, int level = 0)
        {
            network.TItem item = new network.TItem()
            {
                id = GenItemID(),
                dataID = itemDataID,
                level = level,
                count = count
            };

            return item;
        }

        public static long GenItemID()
        {
            lock (ItemIDGeneratorLock)
            {
                return ++ItemIDGenerator;
            }
        }

        public void SaveAll()
        {
            // Asks every registered room to save.
            foreach (var room in roomMap)
            {
                room.Value.SaveAll();
            }
        }

        /// <summary>
        /// shutdown instantly
        /// </summary>
        public void Shutdown()
        {

        }

        /// <summary>
        /// shutdown with seconds timer
        /// </summary>
        public void Shutdown(int seconds)
        {
            logger.Info("WorldManager shutdown! seconds=" + seconds);

            // Clearing the field cancels any countdown already running, because that thread
            // compares the field with itself each second. A negative seconds value stops right
            // after this cancel.
            _threadShutdown = null;
            if (seconds < 0)
                return;

            // The thread receives itself as its argument through Start below. It quits as soon as
            // it is no longer the current countdown.
            _threadShutdown = new Thread(new ParameterizedThreadStart((object val) => {

                //예약된 쓰레드가 작동했을 경우 종료하지 않음
                for (int i = 0; i < seconds; i++) {
                    if (_threadShutdown != val)
                        return;

                    foreach (var p in playerMap) {
                        // Announces the seconds left once a second: with seconds = 3, players see
                        // 3, 2, then 1. With 0 the loop is skipped and saving starts at once.
                        p.Value.SendCenterLabel("Center_ServerShutdown", seconds - i);
                    }
                    Thread.Sleep(1000);
                }

                // 최대한 모든 데이터 저장 하기
                SaveAll();
                // 최대한 캐릭을 쫒아냄
                foreach (var p in Get().playerMap) {
                    p.Value.SendClose();
                }

                Shutdown();
            }));
            _threadShutdown.Start(_threadShutdown);
        }

        /// <summary>
        /// The current countdown thread, or null when none is pending.
        /// </summary>
        private Thread _threadShutdown = null;
    }
}
