/*
 * Runs scenarios on a real game server started from a freshly made project, with a client talking
 * to it in packets over a TCP stream. Most tests build a page of commands, optionally change the
 * game data, and use `PlayCommonEventOnServer` to play the page and hand over the stream. `Next`
 * reads packets of one type until one passes a test, and the tests then assert on their fields.
 * Some tests first edit the saved project through `Project` before starting the server. The last
 * test checks the native SQLite library that sits beside the server's assembly.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
    /// Each test sends requests and waits on the packets the server answers with, in the order the
    /// steps need.
    /// </summary>
    public class GameServerTests
    {
        [Fact]
        public void PlayerSkillDamagesAndKillsAMonsterWhoseDropIsPickedUp()
        {
            var spawn = new MapEventPage();
            // Command type 52 spawns monster 0, whose data the next lambda changes.
            spawn.commands.Add(new GameMapEventCommand { type = 52 }.SetArg("monsterID", 0));
            PlayCommonEventOnServer(spawn, data =>
            {
                data.skills[0].damageType = 1;
                // Each hit must come to 12. From the 30 HP set below, three hits give 30 - 12 =
                // 18, 18 - 12 = 6 and 6 - 12 = -6.
                data.skills[0].damageFormula = "6 * 2 + level";
                data.monsters[0].maxHP = 30;
                data.monsters[0].dropEXP = 50;
                // With a drop rate of 100 and a count of exactly 1, the kill always leaves one
                // item of type 0.
                data.monsters[0].dropItems.Add(new DropItem { itemDataID = 0, percent = 100, minCount = 1, maxCount = 1 });
            }, stream =>
            {
                // Waits for the unit of type 2 to join and keeps its id as the attack target.
                long monster = Next<UnitJoined>(stream, Packet.PacketType.UnitJoined, j => j.unit.type == 2).unit.id;
                foreach (int hp in new[] { 18, 6, -6 })
                {
                    Send(stream, Packet.PacketType.UnitAttacked, new UnitAttacked { targetID = monster, dataSkillID = 0 });
                    var hit = Next<UnitAttacked>(stream, Packet.PacketType.UnitAttacked, a => a.targetID == monster);
                    Assert.Equal(12, hit.damage);
                    Assert.Equal(hp, hit.hp);
                }
                // After the third hit the test waits for the drop, then for a player update
                // showing the 50 EXP, then asks to pick the drop up, expecting status 0.
                long drop = Next<network.DropItemAdded>(stream, Packet.PacketType.DropItemAdded, d => true).dropItem.id;
                Next<network.RoomPlayerUpdated>(stream, Packet.PacketType.RoomPlayerUpdated, u => u.player.game.exp == 50);
                Send(stream, Packet.PacketType.GetDropItemRequest, new GetDropItemRequest { dropItemID = drop });
                Assert.Equal(0, Next<GetDropItemRequest.GetDropItemResult>(stream, Packet.PacketType.GetDropItemResult, r => true).status);
            });
        }

        [Fact]
        public void SpawnedPetTakesItsJobsStats()
        {
            var spawn = new MapEventPage();
            // Command type 89 with pet character 0, job 0 and pet id 1.
            spawn.commands.Add(new GameMapEventCommand { type = 89 }.SetArg("petCharacterID", 0).SetArg("jobID", 0).SetArg("targetType", 0).SetArg("petID", 1));
            // Job 0 gets 50 max HP and 20 max MP, which the pet must start with.
            PlayCommonEventOnServer(spawn, data => { data.jobs[0].maxHPs.Add(50); data.jobs[0].maxMPs.Add(20); }, stream =>
            {
                // The first unit of type 3 to join is skipped, and the second is the one checked.
                Next<UnitJoined>(stream, Packet.PacketType.UnitJoined, j => j.unit.type == 3);
                var pet = Next<UnitJoined>(stream, Packet.PacketType.UnitJoined, j => j.unit.type == 3).unit;
                Assert.Equal(new long[] { 50, 50, 20, 20 }, new long[] { pet.hp, pet.maxHP, pet.mp, pet.maxMP });
            });
        }

        [Fact]
        public void ItemsPutInStorageAreTakenBackWithTheirResult()
        {
            var give = new MapEventPage();
            // Command type 18 gives one of item 0; the test then waits for the bag update to learn
            // the item's id.
            give.commands.Add(new GameMapEventCommand { type = 18 }.SetArg("itemID", 0).SetArg("type", 0).SetArg("count", 1));
            PlayCommonEventOnServer(give, null, stream =>
            {
                long item = Next<network.RoomPlayerUpdated>(stream, Packet.PacketType.RoomPlayerUpdated, u => u.player.gameBag?.items.Count > 0).player.gameBag.items[0].id;
                // Storage 1 with capacity 5 is opened and its result awaited before putting
                // anything in.
                Send(stream, Packet.PacketType.GetStorage, new GetStorage { id = 1, capacity = 5 });
                ReadUntil(stream, Packet.PacketType.GetStorageResult);
                // The item goes into storage slot 0 and is taken back from the same slot; each
                // step expects status 0.
                Send(stream, Packet.PacketType.PutStorage, new PutStorage { itemID = item, storageIndex = 0, count = 1 });
                Assert.Equal(0, Next<PutStorage.PutStorageResult>(stream, Packet.PacketType.PutStorageResult, r => true).status);
                Send(stream, Packet.PacketType.TakeStorage, new TakeStorage { storageIndex = 0, srcCount = 1 });
                Assert.Equal(0, Next<TakeStorage.TakeStorageResult>(stream, Packet.PacketType.TakeStorageResult, r => true).status);
            });
        }

        [Fact]
        public void ShopSellsAnOptionOnlyAsTheItemItWasSetFor()
        {
            var shop = new MapEventPage();
            // Gives 500 gold first, so the 300-price entry can be paid for.
            shop.commands.Add(new GameMapEventCommand { type = 17 }.SetArg("type", 0).SetArg("amount", 500));
            // Opens a shop whose only entry, at index 0, is item 0 at price 300.
            shop.commands.Add(new GameMapEventCommand { type = 47 }.SetArg("items", "[{\"itemID\":0,\"priceType\":1,\"price\":300}]"));
            // Adds a second item, "Gem", which the shop's entry was not set for.
            PlayCommonEventOnServer(shop, data => data.items.Add(new network.TGameItem { name = "Gem", buyerPrice = 100000, maxCount = 9 }), stream =>
            {
                Next<network.GotEventCommand>(stream, Packet.PacketType.GotEventCommand, g => g.commands.Any(c => c.type == 47));
                // Asking entry 0 for item 1 must give status -1, and asking it for item 0 must
                // give status 1.
                foreach (var (itemID, status) in new[] { (1, -1), (0, 1) })
                {
                    Send(stream, Packet.PacketType.BuyNPCItem, new BuyNPCItemRequest { index = 0, itemID = itemID, count = 1 });
                    Assert.Equal(status, Next<BuyNPCItemRequest.BuyNPCItemResult>(stream, Packet.PacketType.BuyNPCItemResult, r => true).status);
                }
            });
        }

        [Fact]
        public void LevelScoreboardShowsThePlayersLevel()
        {
            var board = new MapEventPage();
            // Command type 98 shows a scoreboard on the player's `level`; the first score update
            // must be 1.
            board.commands.Add(new GameMapEventCommand { type = 98 }.SetArg("type", 0).SetArg("playerStat", "level").SetArg("state", 1));
            PlayCommonEventOnServer(board, null, stream =>
                Assert.Equal(1, Next<RoomPlayerScoreUpdated>(stream, Packet.PacketType.RoomPlayerScoreUpdated, s => true).score));
        }

        [Fact]
        public void TerrainTagIsTheTagOfTheTilePlacedUnderThePlayer()
        {
            var read = new MapEventPage();
            // Sets variable 3 from an event value, and the message below shows it, so the text
            // reads "tag " followed by the value found.
            read.commands.Add(new GameMapEventCommand { type = 15 }.SetArg("variableID", 3).SetArg("controlType", 0).SetArg("valueType", 5).SetArg("valueEventType", 3));
            read.commands.Add(new GameMapEventCommand { type = 0 }.SetArg("text", "tag \\V3"));
            string dir = NewProject(read, data =>
            {
                // The player starts at tile (3, 2), where the tile is placed below.
                data.startMapTileX = 3;
                data.startMapTileY = 2;
                // Tileset 0's tag table is sized to 20 before the tile's slot is given tag 5.
                Helpers.Resize(data.tilesets[0].Tag, 20);
                data.tilesets[0].Tag[GridMath.ToSlot(337 + 10)] = 5;
            });
            var project = new Actions.Project();
            project.LoadProject(dir);
            // The tile goes at (3, 2) on map 1, and the project is saved so the server loads it.
            project.LoadMapData(1).SetTile(0, 3, 2, 337 + 10);
            project.SaveProject(null);
            AutoSave.AutoSaver.GetInstance().CancelSave();
            PlayCommonEventOnServer(dir, stream =>
                Assert.Equal("tag 5", Next<network.GotEventCommand>(stream, Packet.PacketType.GotEventCommand, g => g.commands.Any(c => c.type == 0)).commands.First(c => c.type == 0).GetArg<string>("text", null)));
        }

        [Fact]
        public void SetEventPositionPutsTheEventInThePickedCell()
        {
            var door = new MapEvent { id = Actions.Project.GenerateId(), name = "Door", pages = { new MapEventPage() } };
            var place = new MapEventPage();
            // Command type 20 moves the Door event to cell (5, 3).
            place.commands.Add(new GameMapEventCommand { type = 20 }.SetArg("targetID", door.id).SetArg("x", 5).SetArg("y", 3));
            string dir = NewProject(place);
            var project = new Actions.Project();
            project.LoadProject(dir);
            // The Door is placed at (2, 2) and saved, so the server has an event to move.
            project.LoadMapData(1).SetEvent(2, 2, door);
            project.SaveProject(null);
            AutoSave.AutoSaver.GetInstance().CancelSave();
            PlayCommonEventOnServer(dir, stream =>
            {
                var moved = Helpers.GetExtensionValue<UnitUpdated>(ReadUntil(stream, Packet.PacketType.UnitUpdated)).unit;
                // Expected from cell (5, 3) with 32 units per cell: x = 5 * 32 + 16 = 176 and y =
                // -3 * 32 - 31.9 = -127.9.
                Assert.Equal(new[] { 5 * 32 + 16f, -3 * 32 - 31.9f }, new[] { moved.posX, moved.posY });
            });
        }

        [Fact]
        public void LobbyStartGivesThePlayersTheTestServersOwnHost()
        {
            // No command page here: game type 1 with 4 players, so a room is joined, changed and
            // started directly.
            string dir = NewProject(null, data => { data.gameType = 1; data.maxPlayers = 4; });
            // The server is started by hand to learn its port, and the `finally` block below stops
            // it.
            Process server = StartServer(dir, out int port);
            try
            {
                using (var client = new TcpClient("127.0.0.1", port))
                {
                    Stream stream = client.GetStream();
                    Send(stream, Packet.PacketType.JoinUseMapRoom, new JoinMapRoomRequest { SnsId = "host" });
                    ReadUntil(stream, Packet.PacketType.JoinUseMapRoomResult);
                    // Moving to slot 2 must show in the first player of the updated room.
                    Send(stream, Packet.PacketType.MoveSlotUseMapRoom, new MoveSlotMapRoom { Slot = 2 });
                    Assert.Equal(2, Helpers.GetExtensionValue<MapRoomUpdated>(ReadUntil(stream, Packet.PacketType.UseMapRoomUpdated)).Room.players[0].game.slot);
                    Send(stream, Packet.PacketType.StartUseMapRoom, new StartMapRoom());
                    var started = Helpers.GetExtensionValue<MapRoomUpdated>(ReadUntil(stream, Packet.PacketType.UseMapRoomUpdated)).Room;
                    // After the start the room's state is 2 and its host is the loopback address
                    // with the server's own port.
                    Assert.Equal(2, started.state);
                    Assert.Equal("127.0.0.1:" + port, started.host);
                }
            }
            finally
            {
                Stop(server, dir);
            }
        }

        /// <summary>
        /// Reads packets of the given type until one satisfies `match` and returns it; packets that
        /// fail the test are dropped.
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
            // Only the first 20 bytes of the library are read, enough to reach the 16-bit machine
            // field of the ELF header.
            byte[] elf = new byte[20];
            using (var file = File.OpenRead(Path.Combine(Path.GetDirectoryName(typeof(ServerHost).Assembly.Location), "libe_sqlite3.so")))
                file.Read(elf, 0, elf.Length);
            // The machine field, at offsets 18 and 19 in little-endian order, must be 183 when the
            // OS is Arm64 and 62 otherwise.
            Assert.Equal(RuntimeInformation.OSArchitecture == Architecture.Arm64 ? 183 : 62, elf[18] | elf[19] << 8);
            // An in-memory database is opened to prove the library loads, and its version must
            // start with "3.".
            using (var connection = new SQLiteConnection("Data Source=:memory:"))
            {
                connection.Open();
                Assert.StartsWith("3.", new SQLiteCommand("SELECT sqlite_version()", connection).ExecuteScalar().ToString());
            }
        }
    }
}
