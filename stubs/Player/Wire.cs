// Stands in for the game client ("player" exe): the test server's framing and the decoding of its packets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using GameData;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Player
{
	static class Wire
	{
		public const byte Key = 135;

		static readonly Dictionary<Packet.PacketType, string> typeNames = typeof(Packet.PacketType).GetFields(BindingFlags.Public | BindingFlags.Static)
			.Select(f => (f, a: f.GetCustomAttribute<ProtoEnumAttribute>())).Where(x => x.a != null)
			.ToDictionary(x => (Packet.PacketType)x.f.GetValue(null), x => x.a.Name);

		// Message class of each packet type: the proto message named like the type, "XResult" being X's nested "Result".
		static readonly Dictionary<string, Type> messages = BuildMessageTable();

		static Dictionary<string, Type> BuildMessageTable()
		{
			var table = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
			foreach (Type t in typeof(Packet).Assembly.GetTypes().Where(t => typeof(IExtensible).IsAssignableFrom(t) && t.GetCustomAttribute<ProtoContractAttribute>() != null))
			{
				string name = ContractName(t);
				if (t.DeclaringType != null && name == "Result" && t.DeclaringType.GetCustomAttribute<ProtoContractAttribute>() != null)
					name = ContractName(t.DeclaringType) + name;
				if (!table.ContainsKey(name)) table[name] = t;
			}
			return table;
		}

		static string ContractName(Type t) => t.GetCustomAttribute<ProtoContractAttribute>().Name ?? t.Name;

		public static string Name(Packet.PacketType type) => typeNames.TryGetValue(type, out var n) ? n : ((int)type).ToString();

		public static bool TryParseType(string text, out Packet.PacketType type)
		{
			type = typeNames.FirstOrDefault(p => string.Equals(p.Value, text, StringComparison.OrdinalIgnoreCase)).Key;
			if (type != 0) return true;
			return Enum.TryParse(text, true, out type);
		}

		public static Type MessageType(Packet.PacketType type) => messages.TryGetValue(Name(type), out var t) ? t : null;

		public static void Write(Stream stream, Packet packet)
		{
			var body = new MemoryStream();
			Serializer.Serialize(body, packet);
			byte[] data = body.ToArray();
			for (int i = 0; i < data.Length; i++) data[i] ^= Key;
			byte[] frame = new byte[4 + data.Length];
			frame[0] = (byte)(data.Length >> 24); frame[1] = (byte)(data.Length >> 16); frame[2] = (byte)(data.Length >> 8); frame[3] = (byte)data.Length;
			Buffer.BlockCopy(data, 0, frame, 4, data.Length);
			stream.Write(frame, 0, frame.Length);
		}

		public static Packet Read(Stream stream)
		{
			byte[] head = ReadExactly(stream, 4);
			if (head == null) return null;
			int length = head[0] << 24 | head[1] << 16 | head[2] << 8 | head[3];
			byte[] data = ReadExactly(stream, length);
			if (data == null) return null;
			for (int i = 0; i < data.Length; i++) data[i] ^= Key;
			return Serializer.Deserialize<Packet>(new MemoryStream(data));
		}

		static byte[] ReadExactly(Stream stream, int count)
		{
			byte[] buffer = new byte[count];
			for (int read = 0, n; read < count; read += n)
				if ((n = stream.Read(buffer, read, count - read)) <= 0) return null;
			return buffer;
		}

		public static Packet Build(ulong id, Packet.PacketType type, IExtensible message)
		{
			var packet = new Packet { id = id, type = type };
			if (message != null) Extensible.AppendValue(RuntimeTypeModel.Default, packet, (int)type, DataFormat.Default, message);
			return packet;
		}

		public static string Describe(Packet packet)
		{
			var text = new StringBuilder(Name(packet.type));
			if (packet.id != 0) text.Append(" id=").Append(packet.id);
			if (packet.playerID != 0) text.Append(" playerID=").Append(packet.playerID);
			if (!string.IsNullOrEmpty(packet.extType)) text.Append(" extType=").Append(packet.extType);
			if (packet.data != null)
			{
				text.Append(" data=").Append(Format(packet.data));
				if (packet.type == Packet.PacketType.UnitMove)
					try { text.Append(' ').Append(Format(App.Sheets.Translation.UnitSnapshot.GetRootAs(new Core.ByteReader(packet.data)))); } catch (Exception) { }
			}
			Type type = MessageType(packet.type);
			if (type != null && Extensible.TryGetValue(RuntimeTypeModel.Default, type, packet, (int)packet.type, DataFormat.Default, true, out object message))
				text.Append(' ').Append(Format(message));
			else if (Extensible.TryGetValue(RuntimeTypeModel.Default, typeof(byte[]), packet, (int)packet.type, DataFormat.Default, true, out object raw))
				text.Append(" raw").Append(RawFields((byte[])raw));
			return text.ToString();
		}

		static string Format(object value)
		{
			switch (value)
			{
				case null: return "null";
				case string s: return "\"" + s.Replace("\n", "\\n") + "\"";
				case byte[] b: return "<" + b.Length + " bytes>";
				case Packet p: return "[" + Describe(p) + "]";
				case IEnumerable list: return "[" + string.Join(", ", Runs(list.Cast<object>().Select(Format))) + "]";
			}
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is decimal) return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
			var fields = new List<string>();
			foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				var member = p.GetCustomAttribute<ProtoMemberAttribute>();
				if (member == null && !(value is App.Sheets.Translation.UnitSnapshot && p.Name != "ByteBuffer")) continue;
				object v;
				try { v = p.GetValue(value); } catch (Exception) { continue; }
				if (member != null && IsDefault(p, v)) continue;
				fields.Add((member?.Name ?? p.Name) + "=" + Format(v));
			}
			if (value is IExtensible extensible)
			{
				IExtension extension = extensible.GetExtensionObject(false);
				if (extension != null && extension.GetLength() > 0)
				{
					Stream s = extension.BeginQuery();
					try { fields.Add("unknown" + RawFields(((MemoryStream)s).ToArray())); } catch (Exception) { } finally { extension.EndQuery(s); }
				}
			}
			return "{" + string.Join(", ", fields) + "}";
		}

		// repeated equal elements as "value (xN)"
		static IEnumerable<string> Runs(IEnumerable<string> items)
		{
			string last = null;
			int count = 0;
			foreach (string item in items)
			{
				if (count > 0 && item == last) { count++; continue; }
				if (count > 0) yield return count > 1 ? last + " (x" + count + ")" : last;
				last = item;
				count = 1;
			}
			if (count > 0) yield return count > 1 ? last + " (x" + count + ")" : last;
		}

		static bool IsDefault(PropertyInfo p, object v)
		{
			if (v == null) return true;
			if (v is ICollection c) return c.Count == 0;
			var d = p.GetCustomAttribute<DefaultValueAttribute>();
			if (d != null && d.Value != null) return v.Equals(Convert.ChangeType(d.Value, v.GetType().IsEnum ? Enum.GetUnderlyingType(v.GetType()) : v.GetType())) || v.Equals(d.Value);
			return v.GetType().IsValueType && v.Equals(Activator.CreateInstance(v.GetType())) || v is string s && s.Length == 0;
		}

		// Fields no known message declares: field number and wire value, as sent.
		static string RawFields(byte[] data)
		{
			var fields = new List<string>();
			int pos = 0;
			while (pos < data.Length)
			{
				ulong key = Varint(data, ref pos);
				int field = (int)(key >> 3);
				switch ((int)(key & 7))
				{
					case 0: fields.Add("#" + field + "=" + (long)Varint(data, ref pos)); break;
					case 1: fields.Add("#" + field + "=0x" + BitConverter.ToUInt64(data, pos).ToString("x")); pos += 8; break;
					case 5: fields.Add("#" + field + "=0x" + BitConverter.ToUInt32(data, pos).ToString("x")); pos += 4; break;
					case 2:
						int length = (int)Varint(data, ref pos);
						string text = Encoding.UTF8.GetString(data, pos, length);
						fields.Add("#" + field + "=" + (text.All(ch => !char.IsControl(ch)) ? "\"" + text + "\"" : "{" + RawFields(data.Skip(pos).Take(length).ToArray()).Trim('{', '}') + "}"));
						pos += length;
						break;
					default: fields.Add("#" + field + "=?"); pos = data.Length; break;
				}
			}
			return "{" + string.Join(", ", fields) + "}";
		}

		static ulong Varint(byte[] data, ref int pos)
		{
			ulong value = 0;
			for (int shift = 0; pos < data.Length; shift += 7)
			{
				byte b = data[pos++];
				value |= (ulong)(b & 0x7f) << shift;
				if (b < 0x80) break;
			}
			return value;
		}
	}
}
