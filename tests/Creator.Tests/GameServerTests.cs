using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Dialogs;
using Game.Messages;
using GameData;
using GameMessages;
using Xunit;
using static Creator.Tests.ServerTests;

namespace Creator.Tests
{
    /// <summary>
    /// Each test starts a game server on a project folder and talks to it over a TCP stream,
    /// reading until the message it waits for.
    /// </summary>
    public class GameServerTests
    {
        [Fact]
        public void PlayerSkillDamagesAndKillsAMonsterWhoseDropIsPickedUp()
        {
            var spawn = new MapEventPage();
            spawn.commands.Add(new GameMapEventCommand { type = 52 }.SetArg("monsterID", 0));
            PlayCommonEventOnServer(spawn, data =>
            {
                data.skills[0].damageType = 1;
                data.skills[0].damageFormula = "6 * 2 + level";
                data.monsters[0].maxHP = 30;
                data.monsters[0].dropEXP = 50;
                data.monsters[0].dropItems.Add(new DropItem { itemDataID = 0, percent = 100, minCount = 1, maxCount = 1 });
            }, stream =>
            {
                long monster = Next<UnitJoined>(stream, Packet.PacketType.UnitJoined, j => j.unit.type == 2).unit.id;
                // With maxHP 30 and 12 damage a hit, HP reads 18, 6, then -6; the reported HP is
                // not clamped at zero.
                foreach (int hp in new[] { 18, 6, -6 })
                {
                    Send(stream, Packet.PacketType.UnitAttacked, new UnitAttacked { targetID = monster, dataSkillID = 0 });
                    // Attack messages for other targets are dropped, so only hits on the monster
                    // are checked.
                    var hit = Next<UnitAttacked>(stream, Packet.PacketType.UnitAttacked, a => a.targetID == monster);
                    Assert.Equal(12, hit.damage);
                    Assert.Equal(hp, hit.hp);
                }
                // Percent 100 with a count of 1 to 1 means exactly one item drops, so the first
                // drop message is the one.
                long drop = Next<network.DropItemAdded>(stream, Packet.PacketType.DropItemAdded, d => true).dropItem.id;
                // Earlier player updates are skipped until exp reaches the monster's dropEXP of
                // 50.
                Next<network.RoomPlayerUpdated>(stream, Packet.PacketType.RoomPlayerUpdated, u => u.player.game.exp == 50);
                Send(stream, Packet.PacketType.GetDropItemRequest, new GetDropItemRequest { dropItemID = drop });
                Assert.Equal(0, Next<GetDropItemRequest.GetDropItemResult>(stream, Packet.PacketType.GetDropItemResult, r => true).status);
            });
        }

        [Fact]
        public void SpawnedPetTakesItsJobsStats()
        {
            var spawn = new MapEventPage();
            spawn.commands.Add(new GameMapEventCommand { type = 89 }.SetArg("petCharacterID", 0).SetArg("jobID", 0).SetArg("targetType", 0).SetArg("petID", 1));
            PlayCommonEventOnServer(spawn, data => { data.jobs[0].maxHPs.Add(50); data.jobs[0].maxMPs.Add(20); }, stream =>
            {
                // Two units of type 3 join here; the first is skipped and the second is taken as
                // the pet.
                Next<UnitJoined>(stream, Packet.PacketType.UnitJoined, j => j.unit.type == 3);
                var pet = Next<UnitJoined>(stream, Packet.PacketType.UnitJoined, j => j.unit.type == 3).unit;
                // The job has one HP entry and one MP entry, so the pet joins full at 50/50 HP and
                // 20/20 MP.
                Assert.Equal(new long[] { 50, 50, 20, 20 }, new long[] { pet.hp, pet.maxHP, pet.mp, pet.maxMP });
            });
        }

        [Fact]
        public void ItemsPutInStorageAreTakenBackWithTheirResult()
        {
            var give = new MapEventPage();
            give.commands.Add(new GameMapEventCommand { type = 18 }.SetArg("itemID", 0).SetArg("type", 0).SetArg("count", 1));
            PlayCommonEventOnServer(give, null, stream =>
            {
                // The bag can be null or empty in early updates; ?. with > 0 reads those as false,
                // so they are skipped.
                long item = Next<network.RoomPlayerUpdated>(stream, Packet.PacketType.RoomPlayerUpdated, u => u.player.gameBag?.items.Count > 0).player.gameBag.items[0].id;
                Send(stream, Packet.PacketType.GetStorage, new GetStorage { id = 1, capacity = 5 });
                // The storage is opened with room for 5 before anything is put in it, so index 0
                // is inside it.
                ReadUntil(stream, Packet.PacketType.GetStorageResult);
                Send(stream, Packet.PacketType.PutStorage, new PutStorage { itemID = item, storageIndex = 0, count = 1 });
                Assert.Equal(0, Next<PutStorage.PutStorageResult>(stream, Packet.PacketType.PutStorageResult, r => true).status);
                Send(stream, Packet.PacketType.TakeStorage, new TakeStorage { storageIndex = 0, srcCount = 1 });
                Assert.Equal(0, Next<TakeStorage.TakeStorageResult>(stream, Packet.PacketType.TakeStorageResult, r => true).status);
            });
        }

        [Fact]
        public void SetEventPositionPutsTheEventInThePickedCell()
        {
            var door = new MapEvent { id = Actions.Project.GenerateId(), name = "Door", pages = { new MapEventPage() } };
            var place = new MapEventPage();
            place.commands.Add(new GameMapEventCommand { type = 20 }.SetArg("targetID", door.id).SetArg("x", 5).SetArg("y", 3));
            string dir = NewProject(place);
            var project = new Actions.Project();
            project.LoadProject(dir);
            // The door sits at cell (2, 2) and is saved before the server starts, because the
            // server reads the project from the folder.
            project.LoadMapData(1).SetEvent(2, 2, door);
            project.SaveProject(null);
            // The pending autosave is cancelled so it does not write into the folder after this
            // save.
            AutoSave.AutoSaver.GetInstance().CancelSave();
            Process server = StartServer(dir, out int port);
            try
            {
                using (var client = new TcpClient("127.0.0.1", port))
                {
                    Stream stream = client.GetStream();
                    Send(stream, Packet.PacketType.Login, new LoginRequest { snsID = "tester", deviceOS = "linux", language = "en" });
                    ReadUntil(stream, Packet.PacketType.WelcomeField);
                    Send(stream, Packet.PacketType.PlayCommonEvent, new PlayCommonEvent { commonEventID = 0 });
                    var moved = Helpers.GetExtensionValue<UnitUpdated>(ReadUntil(stream, Packet.PacketType.UnitUpdated)).unit;
                    // Cells are 32 units and y runs negative: x = 5 * 32 + 16 = 176, y = -3 * 32 -
                    // 31.9 = -127.9.
                    Assert.Equal(new[] { 5 * 32 + 16f, -3 * 32 - 31.9f }, new[] { moved.posX, moved.posY });
                }
            }
            finally
            {
                Stop(server, dir);
            }
        }

        [Fact]
        public void LobbyStartGivesThePlayersTheTestServersOwnHost()
        {
            string dir = NewProject(null, data => { data.gameType = 1; data.maxPlayers = 4; });
            Process server = StartServer(dir, out int port);
            try
            {
                using (var client = new TcpClient("127.0.0.1", port))
                {
                    Stream stream = client.GetStream();
                    Send(stream, Packet.PacketType.JoinUseMapRoom, new JoinMapRoomRequest { SnsId = "host" });
                    ReadUntil(stream, Packet.PacketType.JoinUseMapRoomResult);
                    Send(stream, Packet.PacketType.MoveSlotUseMapRoom, new MoveSlotMapRoom { Slot = 2 });
                    // The room update has to show the player in slot 2 before the start is sent.
                    Assert.Equal(2, Helpers.GetExtensionValue<MapRoomUpdated>(ReadUntil(stream, Packet.PacketType.UseMapRoomUpdated)).Room.players[0].game.slot);
                    Send(stream, Packet.PacketType.StartUseMapRoom, new StartMapRoom());
                    var started = Helpers.GetExtensionValue<MapRoomUpdated>(ReadUntil(stream, Packet.PacketType.UseMapRoomUpdated)).Room;
                    Assert.Equal(2, started.state);
                    // The started room hands out the address and port this test server listens on.
                    Assert.Equal("127.0.0.1:" + port, started.host);
                }
            }
            finally
            {
                Stop(server, dir);
            }
        }

        /// <summary>
        /// Reads messages of one type until one matches; those that don't match are consumed and
        /// can't be read again.
        /// </summary>
        private static T Next<T>(Stream stream, Packet.PacketType type, Func<T, bool> match)
        {
            while (true)
            {
                var message = Helpers.GetExtensionValue<T>(ReadUntil(stream, type));
                if (match(message))
                    return message;
            }
        }

        [Fact]
        public void NativeSqliteBesideTheExeIsForThisMachineAndOpens()
        {
            byte[] elf = new byte[20];
            using (var file = File.OpenRead(Path.Combine(Path.GetDirectoryName(typeof(ServerHost).Assembly.Location), "libe_sqlite3.so")))
                file.Read(elf, 0, elf.Length);
            // Bytes 18 and 19 of the ELF header hold the machine field, little-endian: 183 on
            // Arm64, 62 otherwise.
            Assert.Equal(RuntimeInformation.OSArchitecture == Architecture.Arm64 ? 183 : 62, elf[18] | elf[19] << 8);
            using (var connection = new SQLiteConnection("Data Source=:memory:"))
            {
                connection.Open();
                // Opening a connection loads the native library, so a wrong or missing file fails
                // here.
                Assert.StartsWith("3.", new SQLiteCommand("SELECT sqlite_version()", connection).ExecuteScalar().ToString());
            }
        }
    }
}
