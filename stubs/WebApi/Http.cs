// Stands in for the editor's unknown web services (127.0.0.1 only): reading requests and writing answers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using GameData;

namespace WebApi
{
    class Part
    {
        public string FileName;
        public byte[] Data;
        public string Text => Encoding.UTF8.GetString(Data);
    }

    static class Http
    {
        public static byte[] ReadBody(HttpListenerRequest request)
        {
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        // application/x-www-form-urlencoded, as WebClient.UploadValues sends it
        public static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            var values = new Dictionary<string, string>();
            foreach (string pair in Encoding.ASCII.GetString(ReadBody(request)).Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    values[Unescape(pair.Substring(0, eq))] = Unescape(pair.Substring(eq + 1));
                }
            }
            return values;
        }

        static string Unescape(string text) => Uri.UnescapeDataString(text.Replace('+', ' '));

        // multipart/form-data, as HttpClient's MultipartFormDataContent sends it
        public static Dictionary<string, Part> ReadMultipart(HttpListenerRequest request)
        {
            var parts = new Dictionary<string, Part>();
            string boundary = null;
            foreach (string item in (request.ContentType ?? "").Split(';'))
            {
                string[] kv = item.Trim().Split(new[] { '=' }, 2);
                if (kv.Length == 2 && kv[0].Equals("boundary", StringComparison.OrdinalIgnoreCase))
                {
                    boundary = kv[1].Trim('"');
                }
            }
            if (boundary == null)
            {
                return parts;
            }
            byte[] body = ReadBody(request);
            byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary);
            byte[] headerEnd = Encoding.ASCII.GetBytes("\r\n\r\n");
            int pos = IndexOf(body, delimiter, 0);
            while (pos >= 0)
            {
                int start = pos + delimiter.Length + 2;
                if (start > body.Length || body[start - 2] == '-')
                {
                    break;
                }
                int headersEnd = IndexOf(body, headerEnd, start);
                int next = headersEnd < 0 ? -1 : IndexOf(body, delimiter, headersEnd + 4);
                if (next < 0)
                {
                    break;
                }
                string name = null, fileName = null;
                foreach (string line in Encoding.UTF8.GetString(body, start, headersEnd - start).Split('\n'))
                {
                    if (!line.StartsWith("Content-Disposition", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    foreach (string item in line.Split(';'))
                    {
                        string[] kv = item.Trim().Split(new[] { '=' }, 2);
                        if (kv.Length != 2) continue;
                        string value = kv[1].Trim().Trim('"');
                        switch (kv[0].ToLowerInvariant())
                        {
                            case "name": name = value; break;
                            case "filename": fileName = fileName ?? value; break;
                            case "filename*": fileName = Uri.UnescapeDataString(value.Substring(value.IndexOf("''") + 2)); break;
                        }
                    }
                }
                int dataStart = headersEnd + 4, dataLength = next - 2 - dataStart;
                var part = new Part { FileName = fileName, Data = new byte[Math.Max(0, dataLength)] };
                Buffer.BlockCopy(body, dataStart, part.Data, 0, part.Data.Length);
                if (name != null)
                {
                    parts[name] = part;
                }
                pos = next;
            }
            return parts;
        }

        static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }

        // "Authorization: TOKEN <t>" (publish dialog, translation, event pages get) or "solsavik-token: Bearer <t>" (event pages post)
        public static string Token(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"] ?? request.Headers["solsavik-token"];
            int space = header?.IndexOf(' ') ?? -1;
            return space < 0 ? null : header.Substring(space + 1).Trim();
        }

        public static void Send(HttpListenerContext context, int code, string contentType, byte[] body)
        {
            context.Response.StatusCode = code;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.OutputStream.Close();
            Console.WriteLine("  -> {0} {1} ({2} bytes)", code, contentType, body.Length);
        }

        public static void Json(HttpListenerContext context, JsonValue value, int code = 200)
            => Send(context, code, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(value.ToString()));

        public static void Text(HttpListenerContext context, int code, string text)
            => Send(context, code, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text));

        public static EventCommand Status(int status, string message = null)
        {
            var result = new EventCommand();
            result["status"] = status;
            if (message != null)
            {
                result["message"] = message;
            }
            return result;
        }
    }
}
