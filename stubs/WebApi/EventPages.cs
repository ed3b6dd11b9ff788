// Stands in for the editor's unknown web services (127.0.0.1 only): a game's event pages, stored as they were posted.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using GameData;

namespace WebApi
{
    static partial class Program
    {
        static string EventsFile(string gameId) => Path.Combine(dataPath, "events", Path.GetFileName(GameDir(gameId)) + ".json");

        // GET /solsavik-api/event_game/{gameId}/ -> {status, events: [{id, category, activated, startDate, endDate, data}]}
        static void GetEventPages(HttpListenerContext context, string gameId)
        {
            if (SignedIn(context) == null) return;
            string file = EventsFile(gameId);
            var result = Http.Status(0);
            result["events"] = File.Exists(file) ? JsonParser.ToParams(File.ReadAllText(file)) : new JsonArray();
            Http.Json(context, result);
        }

        // POST /solsavik-api/event_game/{gameId}/post/, multipart: uid, json = {pageId (new pages: 0 or less): base64 TGameEventPage}
        static void PostEventPages(HttpListenerContext context, string gameId)
        {
            if (SignedIn(context) == null) return;
            var parts = Http.ReadMultipart(context.Request);
            var pages = parts.TryGetValue("json", out Part json) ? JsonParser.ToParams(json.Text) as EventCommand : null;
            if (pages == null)
            {
                Http.Json(context, Http.Status(-1, "No pages."), 400);
                return;
            }
            string file = EventsFile(gameId);
            long nextId = 1 + Math.Max(pages.Keys.Select(k => long.TryParse(k, out long n) ? n : 0).DefaultIfEmpty(0).Max(),
                File.Exists(file) ? JsonParser.ToParams(File.ReadAllText(file)).Select(e => e["id"].AsLong).DefaultIfEmpty(0).Max() : 0);
            var events = new JsonArray();
            foreach (string key in pages.Keys)
            {
                string data = pages[key].AsString;
                var entry = ReadPage(Convert.FromBase64String(data));
                long id = long.TryParse(key, out long n) && n > 0 ? n : nextId++;
                entry["id"] = id;
                entry["data"] = data;
                events.Add(entry);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, events.ToString());
            var result = new EventCommand();
            result["result"] = 0;
            Http.Json(context, result);
        }

        // Reads type (3), activated (5) and args (7: key 1, value 2) of a protobuf TGameEventPage.
        static EventCommand ReadPage(byte[] page)
        {
            int type = 0, days = 1;
            bool activated = true;
            string start = null;
            int pos = 0;
            while (pos < page.Length)
            {
                ulong tag = Varint(page, ref pos);
                int field = (int)(tag >> 3), wire = (int)(tag & 7);
                if (wire == 0)
                {
                    ulong value = Varint(page, ref pos);
                    if (field == 3) type = (int)value;
                    if (field == 5) activated = value != 0;
                }
                else if (wire == 2)
                {
                    int length = (int)Varint(page, ref pos);
                    if (field == 7)
                    {
                        string key = null, value = null;
                        for (int p = pos; p < pos + length;)
                        {
                            ulong argTag = Varint(page, ref p);
                            int argLength = (int)Varint(page, ref p);
                            string text = Encoding.UTF8.GetString(page, p, argLength);
                            p += argLength;
                            if (argTag >> 3 == 1) key = text; else value = text;
                        }
                        if (key == "startDate") start = value;
                        if (key == "time") int.TryParse(value, out days);
                    }
                    pos += length;
                }
                else
                {
                    pos += wire == 5 ? 4 : 8;
                }
            }
            var entry = new EventCommand();
            entry["category"] = 3000 + type; // DailyReward 2, LevelReward 3, ConnetionDayReward 4 -> EVENT_GAME_EVENT_PAGE_DAILY 3002, _LEVEL 3003, _CONNECTIONDAY 3004
            entry["activated"] = activated;
            if (DateTime.TryParseExact(start, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out DateTime startDate))
            {
                entry["startDate"] = startDate.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
                entry["endDate"] = startDate.AddDays(Math.Max(1, days)).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
            }
            return entry;
        }

        static ulong Varint(byte[] data, ref int pos)
        {
            ulong value = 0;
            for (int shift = 0; ; shift += 7)
            {
                byte b = data[pos++];
                value |= (ulong)(b & 0x7f) << shift;
                if (b < 0x80) return value;
            }
        }
    }
}
