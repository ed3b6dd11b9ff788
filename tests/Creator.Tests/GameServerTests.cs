using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Dialogs;
using Game.Messages;
using GameData;
using Xunit;
using static Creator.Tests.ServerTests;

namespace Creator.Tests
{
    public class GameServerTests
    {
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
                    Assert.Equal(2, Helpers.GetExtensionValue<MapRoomUpdated>(ReadUntil(stream, Packet.PacketType.UseMapRoomUpdated)).Room.players[0].game.slot);
                    Send(stream, Packet.PacketType.StartUseMapRoom, new StartMapRoom());
                    var started = Helpers.GetExtensionValue<MapRoomUpdated>(ReadUntil(stream, Packet.PacketType.UseMapRoomUpdated)).Room;
                    Assert.Equal(2, started.state);
                    Assert.Equal("127.0.0.1:" + port, started.host);
                }
            }
            finally
            {
                Stop(server, dir);
            }
        }

        [Fact]
        public void NativeSqliteBesideTheExeIsForThisMachineAndOpens()
        {
            byte[] elf = new byte[20];
            using (var file = File.OpenRead(Path.Combine(Path.GetDirectoryName(typeof(ServerHost).Assembly.Location), "libe_sqlite3.so")))
                file.Read(elf, 0, elf.Length);
            Assert.Equal(RuntimeInformation.OSArchitecture == Architecture.Arm64 ? 183 : 62, elf[18] | elf[19] << 8);
            using (var connection = new SQLiteConnection("Data Source=:memory:"))
            {
                connection.Open();
                Assert.StartsWith("3.", new SQLiteCommand("SELECT sqlite_version()", connection).ExecuteScalar().ToString());
            }
        }
    }
}
