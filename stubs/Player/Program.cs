// Stands in for the game client ("player" exe) that the editor's test-play dialog starts:
// Player <port, or the server's config file> <test id>, run in the project folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using GameData;
using GameMessages;
using Localization;
using ProtoBuf;

namespace Player
{
	static class Program
	{
		static NetworkStream stream;
		static readonly object sendLock = new object();
		static long nextId;
		static string testId;
		static Timer pingTimer;

		// command words -> packet type and the fields its arguments fill (a last field ending in * takes the rest of the line)
		static readonly Dictionary<string, (string type, string[] fields)> commands = new Dictionary<string, (string, string[])>
		{
			["move"] = ("UnitMove", new[] { "posX", "posY", "direction" }),
			["say"] = ("Say", new[] { "text*" }),
			["attack"] = ("UnitAttacked", new[] { "targetID", "dataSkillID", "index" }),
			["skill"] = ("UnitShotSkill", new[] { "dataSkillID", "targetID", "posX", "posY", "dirX", "dirY" }),
			["skill end"] = ("SkillCommandEnd", new[] { "skillUniqueID", "senderID" }),
			["skill out"] = ("SkillCommandHitOut", new[] { "skillUniqueID", "targetID" }),
			["use"] = ("UseGameItem", new[] { "id" }),
			["drop"] = ("DropBagItem", new[] { "itemID", "count" }),
			["pickup"] = ("GetDropItem", new[] { "dropItemID" }),
			["swap"] = ("SwapGameItem", new[] { "srcIndex", "destIndex" }),
			["touch"] = ("UnitTouched", new[] { "targetID", "click", "direction", "giveItemID" }),
			["reply"] = ("NPCCommandReply", new[] { "type", "result", "itemID", "text*" }),
			["buy"] = ("BuyNPCItem", new[] { "index", "itemID", "count" }),
			["sell"] = ("SellNPCItem", new[] { "itemID", "count" }),
			["event"] = ("PlayCommonEvent", new[] { "commonEventID" }),
			["respawn"] = ("ResetPosition", new string[0]),
			["stats"] = ("GetStats", new[] { "playerID" }),
			["quickslot"] = ("SetQuickSlot", new[] { "index", "quickSlot.itemID", "quickSlot.skillDataID" }),
			["collection"] = ("CompleteCollection", new[] { "collectionID" }),
			["rankings"] = ("GetRankings", new[] { "type", "weekly", "desc" }),
			["cash"] = ("UseGameCashMoney", new[] { "amount", "itemID" }),
			["party create"] = ("CreateParty", new[] { "party.maxPlayers", "party.name*" }),
			["party edit"] = ("CreateParty", new[] { "edit=1", "party.maxPlayers", "party.name*" }),
			["party join"] = ("JoinParty", new[] { "partyID", "secret" }),
			["party leave"] = ("LeaveParty", new string[0]),
			["party search"] = ("SearchParty", new[] { "name*" }),
			["trade request"] = ("TradeRequest", new[] { "targetID" }),
			["trade accept"] = ("TradeRequestReply", new[] { "targetID" }),
			["trade put"] = ("TradePutItem", new[] { "idx", "item.id", "item.count" }),
			["trade ok"] = ("TradeCommand", new[] { "command=1" }),
			["trade cancel"] = ("TradeCommand", new[] { "command=2" }),
			["storage get"] = ("GetStorage", new[] { "id", "capacity" }),
			["storage put"] = ("PutStorage", new[] { "itemID", "count", "storageIndex" }),
			["storage take"] = ("TakeStorage", new[] { "storageIndex", "srcCount" }),
			["channels"] = ("GetChannels", new[] { "fieldDataID" }),
			["channel"] = ("JoinChannel", new[] { "fieldDataID", "channelID", "posX", "posY" }),
			["ping"] = ("Ping", new string[0]),
			["lobby join"] = ("JoinUseMapRoom", new[] { "snsID", "snsName" }),
			["lobby say"] = ("SayUseMapRoom", new[] { "text*" }),
			["lobby slot"] = ("MoveSlotUseMapRoom", new[] { "slot" }),
			["lobby start"] = ("StartUseMapRoom", new string[0]),
			["lobby leave"] = ("LeaveUseMapRoom", new string[0]),
		};

		static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("usage: Player <port or config file> <test id>");
				return 1;
			}
			testId = args[1];
			int port = ReadPort(args[0]);
			var client = new TcpClient { NoDelay = true };
			try { client.Connect("127.0.0.1", port); }
			catch (SocketException e)
			{
				Console.WriteLine("cannot connect to 127.0.0.1:" + port + ": " + e.Message);
				return 1;
			}
			stream = client.GetStream();
			Console.WriteLine("connected to 127.0.0.1:" + port + " as " + testId);
			var reader = new Thread(Receive) { IsBackground = true };
			reader.Start();
			Login(0, -1);
			pingTimer = new Timer(_ => { try { Send(Packet.PacketType.Ping, new Ping { time = (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds }, false); } catch (IOException) { } }, null, 30000, 30000); // keeps the server's idle timers from closing the session
			string line = null;
			while (reader.IsAlive && (line = Console.ReadLine()) != null)
			{
				try
				{
					if (!Execute(line.Trim())) break;
				}
				catch (Exception e)
				{
					Console.WriteLine("! " + (e is TargetInvocationException ? e.InnerException : e).Message);
				}
			}
			if (line != null) client.Close(); // else no console: stay in the game until the server closes the connection
			reader.Join();
			return 0;
		}

		// The test server prints its port after the config-file command; given a config file instead, its server.port is read.
		static int ReadPort(string config)
		{
			if (int.TryParse(config, out int port)) return port;
			foreach (string line in File.ReadAllLines(config))
			{
				string[] pair = line.Split(new[] { '=' }, 2);
				if (pair.Length == 2 && pair[0].Trim() == StringTable.msq()) return int.Parse(pair[1].Trim());
				if (pair.Length == 1 && int.TryParse(line.Trim(), out port)) return port;
			}
			throw new InvalidDataException(config + ": no " + StringTable.msq());
		}

		static void Login(long useMapRoomID, int useMapSlot)
		{
			var login = new LoginRequest
			{
				snsID = testId,
				snsName = testId,
				gameID = Path.GetFileName(Directory.GetCurrentDirectory().TrimEnd(Path.DirectorySeparatorChar)),
				language = CultureInfo.CurrentUICulture.Equals(CultureInfo.InvariantCulture) ? "" : CultureInfo.CurrentUICulture.TwoLetterISOLanguageName,
				useMapRoomID = useMapRoomID,
				useMapSlot = useMapSlot
			};
			Send(Packet.PacketType.Login, login);
		}

		static void Receive()
		{
			try
			{
				Packet packet;
				while ((packet = Wire.Read(stream)) != null)
				{
					string text;
					try { text = Wire.Describe(packet); }
					catch (Exception e) { text = Wire.Name(packet.type) + " id=" + packet.id + " (undecodable: " + e.Message + ")"; }
					Console.WriteLine("<- " + text);
				}
			}
			catch (Exception e)
			{
				if (!(e is IOException || e is ObjectDisposedException)) Console.WriteLine("! " + e.Message);
			}
			Console.WriteLine("disconnected");
			Environment.Exit(0);
		}

		static void Send(Packet.PacketType type, IExtensible message, bool echo = true)
		{
			Packet packet = Wire.Build((ulong)Interlocked.Increment(ref nextId), type, message);
			if (echo) Console.WriteLine("-> " + Wire.Describe(packet));
			lock (sendLock) Wire.Write(stream, packet);
		}

		static bool Execute(string line)
		{
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return true;
			string word = words[0].ToLowerInvariant();
			switch (word)
			{
				case "quit":
				case "exit":
					return false;
				case "help":
					Console.WriteLine("commands: " + string.Join(", ", commands.Select(c => string.Join(" ", new[] { c.Key }.Concat(c.Value.fields.Where(f => !f.Contains('=')).Select(f => "<" + f.TrimEnd('*') + ">"))))));
					Console.WriteLine("  fire <topic> [args...] | login [useMapRoomID useMapSlot] | fields <type> | send <type> [field=value ...] | quit");
					return true;
				case "login":
					Login(words.Length > 1 ? long.Parse(words[1]) : 0, words.Length > 2 ? int.Parse(words[2]) : -1);
					return true;
				case "fire":
					var fire = new network.FireGameEvent { topic = words[1] };
					var formatter = new BinaryFormatter();
					using (var ms = new MemoryStream())
					{
						formatter.Serialize(ms, words.Skip(2).Select(a => double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? (object)d : a).ToArray());
						fire.args = ms.ToArray();
					}
					Send(Packet.PacketType.FireGameEvent, fire);
					return true;
				case "fields":
					Type shape = TypeOf(words[1]);
					Console.WriteLine(words[1] + ": " + (shape == null ? "no message" : string.Join(", ", Members(shape).Select(p => p.a.Name + ":" + p.p.PropertyType.Name))));
					return true;
				case "send":
					SendFields(words[1], words.Skip(2).Select(w => w.Split(new[] { '=' }, 2)).Select(kv => (kv[0], kv.Length > 1 ? kv[1] : "")));
					return true;
			}
			string key = words.Length > 1 && commands.ContainsKey(word + " " + words[1].ToLowerInvariant()) ? word + " " + words[1].ToLowerInvariant() : word;
			if (!commands.TryGetValue(key, out var command))
			{
				Console.WriteLine("! unknown command (help lists them): " + words[0]);
				return true;
			}
			var rest = words.Skip(key.Count(c => c == ' ') + 1).ToList();
			var values = new List<(string, string)>();
			foreach (string field in command.fields)
			{
				if (field.Contains('=')) values.Add((field.Split('=')[0], field.Split('=')[1]));
				else if (field.EndsWith("*")) { if (rest.Count > 0) values.Add((field.TrimEnd('*'), string.Join(" ", rest))); rest.Clear(); }
				else if (rest.Count > 0) { values.Add((field, rest[0])); rest.RemoveAt(0); }
			}
			if (key == "lobby join" && values.Count == 0) values.AddRange(new[] { ("snsID", testId), ("snsName", testId) });
			SendFields(command.type, values);
			return true;
		}

		static Type TypeOf(string typeName)
		{
			if (!Wire.TryParseType(typeName, out Packet.PacketType type)) throw new ArgumentException("unknown packet type " + typeName);
			return Wire.MessageType(type);
		}

		static void SendFields(string typeName, IEnumerable<(string field, string value)> values)
		{
			if (!Wire.TryParseType(typeName, out Packet.PacketType type)) throw new ArgumentException("unknown packet type " + typeName);
			Type shape = Wire.MessageType(type);
			object message = shape == null ? null : Activator.CreateInstance(shape, true);
			foreach (var (field, value) in values)
			{
				object target = message;
				string[] path = field.Split('.');
				for (int i = 0; i < path.Length; i++)
				{
					PropertyInfo p = Members(target?.GetType()).Select(m => m.p).FirstOrDefault(m => string.Equals(m.GetCustomAttribute<ProtoMemberAttribute>().Name ?? m.Name, path[i], StringComparison.OrdinalIgnoreCase) || string.Equals(m.Name, path[i], StringComparison.OrdinalIgnoreCase));
					if (p == null) throw new ArgumentException(Wire.Name(type) + " has no field " + field);
					if (i < path.Length - 1)
					{
						object inner = p.GetValue(target) ?? Activator.CreateInstance(p.PropertyType, true);
						p.SetValue(target, inner);
						target = inner;
					}
					else p.SetValue(target, Parse(value, p.PropertyType));
				}
			}
			Send(type, (IExtensible)message);
		}

		static IEnumerable<(PropertyInfo p, ProtoMemberAttribute a)> Members(Type type) => type == null ? Enumerable.Empty<(PropertyInfo, ProtoMemberAttribute)>() :
			type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(p => (p, a: p.GetCustomAttribute<ProtoMemberAttribute>())).Where(x => x.a != null && x.p.CanWrite).OrderBy(x => x.a.Tag);

		static object Parse(string value, Type type)
		{
			if (type == typeof(string)) return value;
			if (type.IsEnum) return Enum.Parse(type, value, true);
			if (type == typeof(byte[])) return Convert.FromBase64String(value);
			if (type == typeof(bool) && int.TryParse(value, out int flag)) return flag != 0;
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
