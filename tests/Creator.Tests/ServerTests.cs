/*
 * Integration tests that launch the game server as a separate mono process in a freshly created
 * project, talk to it over TCP with length-prefixed, byte-masked protobuf packets, and check its
 * database. StartServer reads the listening port from the server's standard output, and Stop kills
 * the process and removes the project directory. Send and ReadUntil form the client side of the
 * wire format, so the byte mask and the four-byte big-endian length must match in both. The
 * migration test bypasses the process and calls the host's private setup methods by reflection
 * against a temporary SQLite file.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Commons.Server.Models;
using Core;
using Dapper;
using Dialogs;
using GameData;
using GameMessages;
using Localization;
using Xunit;

namespace Creator.Tests
{
    public class ServerTests
    {
        [Fact]
        public void TestGameStartsListensAnswersLoginSavesAndExits()
        {
            string dir = NewProject(null);
            Process server = StartServer(dir, out int port);
            try
            {
                Assert.True(port >= 20000);
                // The server is already listening once StartServer has returned, because it only
                // returns after the port line has been printed.
                using (var client = new TcpClient("127.0.0.1", port))
                {
                    Stream stream = client.GetStream();
                    Send(stream, Packet.PacketType.Login, new LoginRequest { snsID = "tester", deviceOS = "linux", language = "en" });
                    var result = Helpers.GetExtensionValue<LoginResult>(ReadUntil(stream, Packet.PacketType.LoginResult));
                    Assert.Equal(0, result.status);
                    Assert.NotNull(result.player);
                    // LoginResult alone is not enough: the test waits until the player has entered
                    // the field before asking for a save.
                    ReadUntil(stream, Packet.PacketType.WelcomeField);
                    server.StandardInput.WriteLine("/saveall");
                    string db = Path.Combine(dir, "TestServer.db");
                    // The save reaches the database asynchronously, so this polls for up to about
                    // ten seconds until exactly one player_games row has data.
                    Assert.True(SpinWait(() => Query<long>(db, "SELECT COUNT(*) FROM player_games WHERE data IS NOT NULL") == 1));
                    server.StandardInput.WriteLine(StringTable.GetCloseDialogCommand());
                    // The close command is typed on the server's console, and the server must exit
                    // on its own within 20 seconds.
                    Assert.True(server.WaitForExit(20000));
                }
            }
            finally
            {
                Stop(server, dir);
            }
        }

        [Fact]
        public void CommonEventAppliesVariableAndBranchRules()
        {
            GameMapEventCommand Message(string text) => new GameMapEventCommand { type = 0 }.SetArg("text", text);
            // The branch compares variable 3 with the integer 7 and has an else branch; children
            // of branches[0] run on a match and those of branches[1] otherwise.
            var branch = new GameMapEventCommand { type = 7 }.SetArg("type", 0).SetArg("varID", 3).SetArg("varTarget", 0)
                .SetArg("varTargetInteger", 7).SetArg("varCompare", 2).SetArg("includeElse", true);
            branch.branches.Add(new GameMapEventCommandBranch());
            branch.branches.Add(new GameMapEventCommandBranch());
            branch.branches[0].children.Add(Message("yes \\V3"));
            branch.branches[1].children.Add(Message("no \\V3"));
            var page = new MapEventPage();
            // The assertion expects variable 3 to hold 7 after these two control commands, which
            // carry 5 and then 2, and the first branch to be taken.
            page.commands.Add(new GameMapEventCommand { type = 15 }.SetArg("variableID", 3).SetArg("controlType", 0).SetArg("valueType", 0).SetArg("valueInteger", 5));
            page.commands.Add(new GameMapEventCommand { type = 15 }.SetArg("variableID", 3).SetArg("controlType", 1).SetArg("valueType", 0).SetArg("valueInteger", 2));
            page.commands.Add(branch);
            PlayCommonEventOnServer(page, null, stream =>
            {
                GameMapEventCommand shown = null;
                // Event commands can arrive in several GotEventCommand packets, some without a
                // message command, so reading continues until one contains a type 0 command.
                while (shown == null)
                    shown = Helpers.GetExtensionValue<network.GotEventCommand>(ReadUntil(stream, Packet.PacketType.GotEventCommand)).commands.FirstOrDefault(c => c.type == 0);
                // The \V3 code in the message text must be replaced by variable 3's value.
                Assert.Equal("yes 7", shown.GetArg<string>("text", null));
            });
        }

        [Fact]
        public void MigrationsRerunAndCreateTheTablesTheModelsQuery()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
            string connectionString = "Data Source=" + file + ";Version=3;";
            var build = typeof(ServerHost).GetMethod("BuildServiceProvider", BindingFlags.NonPublic | BindingFlags.Static);
            var migrate = typeof(ServerHost).GetMethod("RunMigrations", BindingFlags.NonPublic | BindingFlags.Static);
            // Migrations run twice on fresh service providers against the same file, so the second
            // run has to tolerate tables that already exist.
            migrate.Invoke(null, new[] { build.Invoke(null, new object[] { connectionString }) });
            migrate.Invoke(null, new[] { build.Invoke(null, new object[] { connectionString }) });
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                // The models take their connection from this manager, so every model call below
                // goes through the open connection to the migrated file.
                DbConnectionManager.GetInstance().Configure(() => connection, null);
                var player = new PlayerModel { sns_id = "s", name = "n" };
                player.Insert();
                player.UpdateConnectedAt("127.0.0.1", "en");
                player.UpdateSetCashMoney(10000L);
                Assert.Equal(player.id, PlayerModel.GetBySNSID("s").id);
                new PlayerModel { sns_id = "t", name = "m" }.Insert();
                // Both players get state 1 before GetAllByName looks up the comma-separated names.
                connection.Execute("UPDATE players SET state = 1");
                Assert.Equal(new[] { "m", "n" }, PlayerModel.GetAllByName("n,m").Select(p => p.name).OrderBy(name => name));
                var game = new GameModel { unique_id = "g" };
                game.InsertLocal();
                var room = new RoomData();
                room.worldVariables.Add(new PlayerVariable { value = 9 });
                game.UpdateData(room);
                Assert.Equal(9, GameModel.Get("g").ExtractData().worldVariables[0].value);
                new PlayerGameModel { player_id = player.id, game_id = game.id, data = new byte[] { 1 } }.Save();
                // A second Save for the same player and game must replace the first row's data, so
                // Get returns the byte 2.
                new PlayerGameModel { player_id = player.id, game_id = game.id, data = new byte[] { 2 } }.Save();
                Assert.Equal(new byte[] { 2 }, PlayerGameModel.Get(player.id, game.id).data);
                var storage = new GameStorageModel { game_id = game.id, player_id = player.id, storage_id = 1 };
                storage.GetStorageData();
                storage.Save();
                Assert.NotNull(GameStorageModel.Get(game.id, player.id, 1));
                GameRankModel.Set(game.id, player.id, 1, 5, 0);
                Assert.Equal(5, GameRankModel.GetRanks(game.id, 1, 10).Single().value);
                ClanRankModel.Set(game.id, 2, 1, 6, 0);
                Assert.Equal(6, ClanRankModel.GetRanks(game.id, 1, 10).Single().value);
                Assert.Empty(PlayerItemModel.GetAll(player.id));
                Assert.Empty(PlayerExchangeItemModel.GetAllByPlayerID(player.id));
                Assert.Null(PlayerGameDailyModel.Get(player.id, game.id));
            }
            // Pooled connections can keep the file open, so the pools are cleared before the file
            // is deleted.
            SQLiteConnection.ClearAllPools();
            File.Delete(file);
        }

        internal static string NewProject(MapEventPage commonEvent, Action<GameProject> edit = null)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var project = new Actions.Project();
            project.CreateProject(dir, "Test");
            // The project is saved a second time only when there is something to change; otherwise
            // the files written by CreateProject stay as they are.
            if (commonEvent != null || edit != null)
            {
                if (commonEvent != null)
                    project.ProjectData.commonEvents[0].page = commonEvent;
                edit?.Invoke(project.ProjectData);
                project.SaveProject(null);
            }
            // an editor window made by an earlier test hears the new project: its auto-save must not outlive this test
            AutoSave.AutoSaver.GetInstance().CancelSave();
            return dir;
        }

        // Starts the test server in a new project whose common event 0 is the page, logs a player in, plays the event
        // and hands over the player's connection.
        internal static void PlayCommonEventOnServer(MapEventPage page, Action<GameProject> edit, Action<Stream> play) => PlayCommonEventOnServer(NewProject(page, edit), play);

        /// <summary>
        /// Logs in as "tester", waits for WelcomeField, asks for common event 0 and then hands the
        /// stream to the callback while the connection stays open; the server is stopped and the
        /// directory removed even if the callback throws.
        /// </summary>
        internal static void PlayCommonEventOnServer(string dir, Action<Stream> play)
        {
            Process server = StartServer(dir, out int port);
            try
            {
                using (var client = new TcpClient("127.0.0.1", port))
                {
                    Stream stream = client.GetStream();
                    Send(stream, Packet.PacketType.Login, new LoginRequest { snsID = "tester", deviceOS = "linux", language = "en" });
                    ReadUntil(stream, Packet.PacketType.WelcomeField);
                    Send(stream, Packet.PacketType.PlayCommonEvent, new PlayCommonEvent { commonEventID = 0 });
                    play(stream);
                }
            }
            finally
            {
                Stop(server, dir);
            }
        }

        internal static Process StartServer(string dir, out int port)
        {
            // The assembly path is quoted so that a temp path containing spaces stays a single
            // argument.
            var server = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(ServerHost).Assembly.Location + "\" " + StringTable.GetTestGameArgument() + "-1")
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            var config = new TaskCompletionSource<string>();
            // The first stdout line that starts with the config prefix completes the task;
            // TrySetResult ignores any later matching lines.
            server.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith(StringTable.GetConfigFileCommand())) config.TrySetResult(e.Data); };
            // Standard error is redirected, so it is read and discarded to keep its pipe from
            // filling.
            server.ErrorDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            if (!config.Task.Wait(60000))
            {
                server.Kill();
                throw new TimeoutException("no config line");
            }
            // The rest of the config line after the prefix must be a bare integer port; anything
            // else makes int.Parse throw.
            port = int.Parse(config.Task.Result.Substring(StringTable.GetConfigFileCommand().Length));
            return server;
        }

        internal static void Stop(Process server, string dir)
        {
            // Kill is only called when the process is still running, since the login test lets the
            // server exit by itself.
            if (!server.HasExited)
                server.Kill();
            server.WaitForExit(10000);
            // An IOException during deletion is ignored, so a file still held by the exiting
            // server does not fail the test.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        internal static void Send<T>(Stream stream, Packet.PacketType type, T body)
        {
            // Each packet carries id 1, and the body is stored as a protobuf extension whose field
            // number is the packet type's value.
            var packet = new Packet { id = 1, type = type };
            ProtoBuf.Extensible.AppendValue(packet, (int)type, body);
            var buffer = new MemoryStream();
            ProtoBuf.Serializer.Serialize(buffer, packet);
            // Every serialized byte is XORed with 135; ReadUntil applies the same mask to undo it.
            byte[] data = buffer.ToArray().Select(b => (byte)(b ^ 135)).ToArray();
            int n = data.Length;
            // The length prefix is four bytes, most significant first; for example 300 bytes is
            // sent as 0, 0, 1, 44.
            stream.Write(new[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n }, 0, 4);
            stream.Write(data, 0, n);
        }

        internal static Packet ReadUntil(Stream stream, Packet.PacketType type)
        {
            // Every read waits at most 20 seconds, so a packet that never arrives raises an
            // IOException instead of hanging the test.
            stream.ReadTimeout = 20000;
            while (true)
            {
                byte[] head = ReadExactly(stream, 4);
                // The four header bytes are reassembled into the big-endian length, and the body
                // is unmasked before protobuf decoding.
                byte[] data = ReadExactly(stream, head[0] << 24 | head[1] << 16 | head[2] << 8 | head[3]).Select(b => (byte)(b ^ 135)).ToArray();
                var packet = ProtoBuf.Serializer.Deserialize<Packet>(new MemoryStream(data));
                // Packets of any other type are read and dropped, so anything that arrives before
                // the wanted type is lost to the caller.
                if (packet.type == type)
                    return packet;
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var data = new byte[count];
            // Read may return fewer bytes than asked for, so the loop repeats until count bytes
            // have arrived; a read of zero means the server closed the connection.
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(data, read, count - read)) == 0)
                    throw new EndOfStreamException();
            return data;
        }

        internal static T Query<T>(string db, string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
                return connection.QuerySingle<T>(sql);
        }

        internal static bool SpinWait(Func<bool> condition)
        {
            // At most 100 checks separated by 100 ms sleeps; the final check decides the result,
            // so a condition that turns true during the last sleep still counts.
            for (int i = 0; i < 100 && !condition(); i++)
                System.Threading.Thread.Sleep(100);
            return condition();
        }
    }
}
