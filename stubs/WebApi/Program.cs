// Stands in for the editor's unknown web services (127.0.0.1 only): sign-in, games list, publish upload, APK,
// event pages, translation upload, market and version check, with everything kept as plain files in a data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using GameData;

namespace WebApi
{
    static partial class Program
    {
        static readonly string[] InspectionNames = { "NOT_REQUESTED", "WRITING", "REQUESTED", "INSPECTING", "REJECTED", "APPROVED", "PUBLISHED" };
        static readonly string[] NumberFields = { "version", "maxPlayers", "multiplier", "status", "encrypted", "gameType" };
        static string dataPath;

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            dataPath = Path.GetFullPath(args.Length > 1 ? args[1] : "webapi-data");
            Directory.CreateDirectory(dataPath);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("WebApi listening on http://127.0.0.1:{0}/, data in {1}", port, dataPath);
            while (true)
            {
                Handle(listener.GetContext());
            }
        }

        static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string method = request.HttpMethod, path = request.Url.AbsolutePath;
            Console.WriteLine("{0} {1}", method, path);
            try
            {
                Match match;
                if (method == "POST" && path == "/api/users/login") Login(context);
                else if (method == "GET" && path == "/api/users/me") Me(context);
                else if (method == "GET" && path == "/api/games/list") GameList(context);
                else if (method == "POST" && path == "/api/games/publish") Publish(context);
                else if (method == "POST" && path == "/api/games/apk") Apk(context);
                else if (method == "POST" && path == "/api/games/translateStrings") Translate(context);
                else if (method == "GET" && path == "/api/version") Send(context, Path.Combine(dataPath, "version.json"), "{}");
                else if (method == "GET" && (match = Regex.Match(path, "^/solsavik-api/event_game/([^/]+)/$")).Success) GetEventPages(context, match.Groups[1].Value);
                else if (method == "POST" && (match = Regex.Match(path, "^/solsavik-api/event_game/([^/]+)/post/$")).Success) PostEventPages(context, match.Groups[1].Value);
                else if (method == "GET" && (match = Regex.Match(path, "^/games/([0-9]+)/inspection$")).Success) Inspection(context, long.Parse(match.Groups[1].Value));
                else if (method == "GET" && (match = Regex.Match(path, "^/files/([^/]+)/([^/]+)$")).Success) Send(context, Path.Combine(GameDir(match.Groups[1].Value), Path.GetFileName(match.Groups[2].Value)), null);
                else if (method == "GET" && path == "/market/") MarketList(context);
                else if (method == "GET" && (match = Regex.Match(path, "^/market/([^/]+)$")).Success) Send(context, Path.Combine(dataPath, "market", Path.GetFileName(Uri.UnescapeDataString(match.Groups[1].Value))), null);
                else Http.Text(context, 404, "No such endpoint: " + method + " " + path);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                try { Http.Json(context, Http.Status(-1, ex.Message), ex is ArgumentException || ex is FormatException ? 400 : 500); } catch { }
            }
        }

        // ---- accounts ----

        // POST /api/users/login, form field data = EncryptString({"name"|"guestId": account, "password": ...}, "CreatorLoginKey")
        static void Login(HttpListenerContext context)
        {
            var form = Http.ReadForm(context.Request);
            form.TryGetValue("data", out string data);
            var login = JsonParser.ToParams(Encoding.UTF8.GetString(CryptoHelper.Decrypt(Convert.FromBase64String(data ?? ""), "CreatorLoginKey")));
            string account = login["name"].AsString;
            if (account == "")
            {
                account = login["guestId"].AsString;
            }
            if (account == "")
            {
                Http.Json(context, Http.Status(-1, "No account given."));
                return;
            }
            string token = Guid.NewGuid().ToString("N");
            File.AppendAllText(Path.Combine(dataPath, "tokens.txt"), token + "\t" + account + "\n");
            var result = Http.Status(0);
            result["token"] = token;
            Http.Json(context, result);
        }

        static string Account(HttpListenerRequest request)
        {
            string token = Http.Token(request), file = Path.Combine(dataPath, "tokens.txt");
            if (string.IsNullOrEmpty(token) || !File.Exists(file))
            {
                return null;
            }
            return File.ReadAllLines(file).Select(line => line.Split('\t')).FirstOrDefault(kv => kv.Length == 2 && kv[0] == token)?[1];
        }

        static string SignedIn(HttpListenerContext context)
        {
            string account = Account(context.Request);
            if (account == null)
            {
                Http.Json(context, Http.Status(-1, "Not signed in."), 401);
            }
            return account;
        }

        // GET /api/users/me -> {status, user: {name}}
        static void Me(HttpListenerContext context)
        {
            string account = SignedIn(context);
            if (account == null) return;
            var user = new EventCommand();
            user["name"] = account;
            var result = Http.Status(0);
            result["user"] = user;
            Http.Json(context, result);
        }

        // ---- games ----

        static string GameDir(string gameId)
        {
            if (!Regex.IsMatch(gameId, "^[0-9A-Za-z_.-]+$") || gameId.Trim('.') == "")
            {
                throw new ArgumentException("Bad game id: " + gameId);
            }
            return Path.Combine(dataPath, "games", gameId);
        }

        static IEnumerable<EventCommand> AllGames()
        {
            string games = Path.Combine(dataPath, "games");
            return !Directory.Exists(games) ? Enumerable.Empty<EventCommand>() : Directory.GetDirectories(games)
                .Select(dir => Path.Combine(dir, "game.json")).Where(File.Exists)
                .Select(file => (EventCommand)JsonParser.ToParams(File.ReadAllText(file))).OrderBy(game => game["id"].AsLong);
        }

        // POST /api/games/publish, multipart: the game's fields and files (archive, settingsFile, iconSquare, iconHorizontal, header1..4)
        static void Publish(HttpListenerContext context)
        {
            string account = SignedIn(context);
            if (account == null) return;
            var parts = Http.ReadMultipart(context.Request);
            string gameId = parts.TryGetValue("gameId", out Part idPart) ? idPart.Text : "";
            string dir = GameDir(gameId), file = Path.Combine(dir, "game.json");
            var game = File.Exists(file) ? (EventCommand)JsonParser.ToParams(File.ReadAllText(file)) : null;
            if (game != null && game["owner"].AsString != account)
            {
                Http.Json(context, Http.Status(-1, "The game id " + gameId + " belongs to another account."), 403);
                return;
            }
            if (game == null)
            {
                game = new EventCommand();
                game["id"] = AllGames().Select(g => g["id"].AsLong).DefaultIfEmpty(0).Max() + 1;
                game["gameId"] = gameId;
                game["owner"] = account;
                game["publishedVersion"] = 0;
                game["inspectionStatus"] = 0;
                Directory.CreateDirectory(dir);
            }
            foreach (var pair in parts)
            {
                if (pair.Value.FileName == null)
                {
                    string text = pair.Value.Text;
                    game[pair.Key] = NumberFields.Contains(pair.Key) && Regex.IsMatch(text, @"^-?[0-9]+(\.[0-9]+)?$") ? new JsonValue(text, false) : (JsonValue)text;
                }
                else
                {
                    foreach (string old in Directory.GetFiles(dir, pair.Key + ".*")) File.Delete(old);
                    File.WriteAllBytes(Path.Combine(dir, pair.Key + Path.GetExtension(pair.Value.FileName)), pair.Value.Data);
                }
            }
            game["trade"] = game.HasKey("settings") && JsonParser.ToParams(game["settings"].AsString)["trade"].AsBool;
            game["updatedAt"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var result = Http.Status(0);
            if (game["type"].AsString == "publish")
            {
                game["publishedVersion"] = game["version"];
            }
            else
            {
                // an inspection request: the version waits for review
                game["inspectionStatus"] = Array.IndexOf(InspectionNames, "REQUESTED");
                result["inspectionUrl"] = "http://" + context.Request.Url.Authority + "/games/" + game["id"].AsLong + "/inspection";
            }
            File.WriteAllText(file, game.ToString());
            Http.Json(context, result);
        }

        // POST /api/games/apk, multipart: gameId, version -> the package of a live game (here: its uploaded archive)
        static void Apk(HttpListenerContext context)
        {
            string account = SignedIn(context);
            if (account == null) return;
            var parts = Http.ReadMultipart(context.Request);
            string dir = GameDir(parts.TryGetValue("gameId", out Part idPart) ? idPart.Text : ""), file = Path.Combine(dir, "game.json");
            var game = File.Exists(file) ? (EventCommand)JsonParser.ToParams(File.ReadAllText(file)) : null;
            string archive = Path.Combine(dir, "archive.zip");
            if (game == null || game["owner"].AsString != account || game["status"].AsInt != 0 || !File.Exists(archive))
            {
                Http.Json(context, Http.Status(-1, "No live game with this id."), 404);
                return;
            }
            Http.Send(context, 200, "application/vnd.android.package-archive", File.ReadAllBytes(archive));
        }

        // GET /api/games/list -> {status, games: [...]}: the games this account published
        static void GameList(HttpListenerContext context)
        {
            string account = SignedIn(context);
            if (account == null) return;
            var games = new JsonArray();
            foreach (var game in AllGames().Where(g => g["owner"].AsString == account))
            {
                var entry = new EventCommand();
                foreach (string key in game.Keys.Where(k => k != "password"))
                {
                    entry[key] = game[key];
                }
                string dir = GameDir(game["gameId"].AsString);
                entry["iconSquareUrl"] = FileUrl(context, dir, "iconSquare");
                entry["iconHorizontalUrl"] = FileUrl(context, dir, "iconHorizontal");
                var headers = new JsonArray();
                for (int i = 1; i <= 4; i++)
                {
                    headers.Add(FileUrl(context, dir, "header" + i));
                }
                entry["headerUrls"] = headers;
                games.Add(entry);
            }
            var result = Http.Status(0);
            result["games"] = games;
            Http.Json(context, result);
        }

        static string FileUrl(HttpListenerContext context, string dir, string field)
        {
            string file = Directory.GetFiles(dir, field + ".*").FirstOrDefault();
            return file == null ? "" : "http://" + context.Request.Url.Authority + "/files/" + Path.GetFileName(dir) + "/" + Path.GetFileName(file);
        }

        // GET /games/{id}/inspection: the page the editor opens in the browser
        static void Inspection(HttpListenerContext context, long id)
        {
            var game = AllGames().FirstOrDefault(g => g["id"].AsLong == id);
            if (game == null)
            {
                Http.Text(context, 404, "No game number " + id);
                return;
            }
            int status = game["inspectionStatus"].AsInt;
            Http.Text(context, 200, string.Format("{0} ({1}), version {2}, published version {3}: inspection {4}",
                game["name"].AsString, game["gameId"].AsString, game["version"].AsString, game["publishedVersion"].AsString,
                status >= 0 && status < InspectionNames.Length ? InspectionNames[status] : status.ToString()));
        }

        // ---- translation, market, files ----

        // POST /api/games/translateStrings, multipart: sourceLanguage, targetLanguage, file -> the stored sheet
        static void Translate(HttpListenerContext context)
        {
            string account = SignedIn(context);
            if (account == null) return;
            var parts = Http.ReadMultipart(context.Request);
            if (!parts.TryGetValue("file", out Part sheet) || sheet.FileName == null)
            {
                Http.Json(context, Http.Status(-1, "No file."), 400);
                return;
            }
            string from = parts.TryGetValue("sourceLanguage", out Part f) ? f.Text : "", to = parts.TryGetValue("targetLanguage", out Part t) ? t.Text : "";
            string dir = Path.Combine(dataPath, "translations");
            Directory.CreateDirectory(dir);
            string name = string.Join("_", DateTime.UtcNow.ToString("yyyyMMddHHmmssfff"), from, to, Path.GetFileName(sheet.FileName));
            File.WriteAllBytes(Path.Combine(dir, string.Concat(name.Split(Path.GetInvalidFileNameChars()))), sheet.Data);
            Http.Send(context, 200, "application/octet-stream", sheet.Data);
        }

        // GET /market/: the items stored in the market folder
        static void MarketList(HttpListenerContext context)
        {
            string dir = Path.Combine(dataPath, "market");
            var html = new StringBuilder("<html><body><h1>Market</h1><ul>");
            foreach (string file in Directory.Exists(dir) ? Directory.GetFiles(dir).OrderBy(x => x) : Enumerable.Empty<string>())
            {
                string name = Path.GetFileName(file);
                html.AppendFormat("<li><a href=\"{0}\">{1}</a> ({2} bytes)</li>", Uri.EscapeDataString(name), WebUtility.HtmlEncode(name), new FileInfo(file).Length);
            }
            Http.Send(context, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(html.Append("</ul></body></html>").ToString()));
        }

        static void Send(HttpListenerContext context, string file, string empty)
        {
            if (File.Exists(file))
                Http.Send(context, 200, file.EndsWith(".json") ? "application/json; charset=utf-8" : file.EndsWith(".png") ? "image/png" : "application/octet-stream", File.ReadAllBytes(file));
            else if (empty != null)
                Http.Send(context, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(empty));
            else
                Http.Text(context, 404, "Not found: " + Path.GetFileName(file));
        }
    }
}
