/*
 * Holds a small JSON tree and a recursive-descent parser that builds it. JsonParser.ToParams moves
 * one position index, passed by ref, through the input. Parse looks at the first non-space
 * character and builds an EventCommand for objects and a JsonArray for arrays. Strings, numbers,
 * booleans and null become a plain JsonValue that keeps the raw token text. The base members
 * return a fresh null value for any key or index and ignore writes, so lookups can be chained
 * without checks. ToJson writes the tree back with no whitespace, with object keys in insertion
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace GameData
{
    // A small JSON value: null, string, number or bool; EventCommand and JsonArray hold children.
    public class JsonValue : IEnumerable<JsonValue>
    {
        /// <summary>
        /// The token text, with string escapes already resolved; null stands for JSON null, and the
        /// As* accessors parse this text each time they are read.
        /// </summary>
        protected string text;
        /// <summary>
        /// When true, ToJson wraps the text in quotes and escapes it; numbers and booleans are
        /// written back verbatim.
        /// </summary>
        protected bool quoted;

        public JsonValue() { }

        public JsonValue(string text, bool quoted)
        {
            this.text = text;
            this.quoted = quoted;
        }

        /// <summary>
        /// On a non-object this returns a new null value, so root["a"]["b"] on a number gives null
        /// instead of throwing.
        /// </summary>
        public virtual JsonValue this[string key]
        {
            get { return new JsonValue(); }
            set { }
        }

        public virtual JsonValue this[int index]
        {
            get { return new JsonValue(); }
            set { }
        }

        public virtual int Count => 0;

        public virtual bool HasKey(string key) => false;

        /// <summary>
        /// Forwards to HasKey, which is false on every kind but EventCommand.
        /// </summary>
        public bool ass(string key) => HasKey(key);

        public virtual void Add(JsonValue value) { }

        /// <summary>
        /// Forwards to Add; on a non-array value the base Add discards the argument.
        /// </summary>
        public void __nabfbd10daf8965c8860b3582(JsonValue value) => Add(value);

        public string AsString => text ?? string.Empty;

        /// <summary>
        /// Goes through AsDouble and truncates, so "3.9" gives 3 and unparsable text gives 0.
        /// </summary>
        public int AsInt => (int)AsDouble;

        public long AsLong
        {
            get
            {
                // The integer parse comes first to keep digits a double would round away. If it
                // yields 0, the double path runs instead; "2.5" fails the integer parse because
                // its fraction is not zero, so the fallback returns 2.
                long.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var value);
                return value != 0 ? value : (long)AsDouble;
            }
        }

        public float AsFloat => (float)AsDouble;

        public double AsDouble
        {
            get
            {
                // TryParse leaves 0 on failure, including null text. NumberStyles.Any also accepts
                // thousands separators and currency symbols.
                double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var value);
                return value;
            }
        }

        /// <summary>
        /// "true" gives true, and "false" or null gives false; any other text is true only when it
        /// parses to a non-zero number, so "2" is true and "abc" is false.
        /// </summary>
        public bool AsBool => text != null && (text == "true" || (text != "false" && AsDouble != 0));

        /// <summary>
        /// The as casts return null when the value is another kind, so callers must null-check
        /// AsArray and AsObject.
        /// </summary>
        public JsonArray AsArray => this as JsonArray;

        public EventCommand AsObject => this as EventCommand;

        public virtual IEnumerator<JsonValue> GetEnumerator()
        {
            yield break;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// A null string yields null text, which ToJson writes as the null literal, not as a quoted
        /// string.
        /// </summary>
        public static implicit operator JsonValue(string value) => new JsonValue(value, true);
        public static implicit operator JsonValue(int value) => new JsonValue(value.ToString(CultureInfo.InvariantCulture), false);
        public static implicit operator JsonValue(long value) => new JsonValue(value.ToString(CultureInfo.InvariantCulture), false);
        /// <summary>
        /// The "R" round-trip format with the invariant culture keeps the '.' decimal separator and
        /// enough digits for the parser to read back the same value.
        /// </summary>
        public static implicit operator JsonValue(float value) => new JsonValue(value.ToString("R", CultureInfo.InvariantCulture), false);
        public static implicit operator JsonValue(double value) => new JsonValue(value.ToString("R", CultureInfo.InvariantCulture), false);
        public static implicit operator JsonValue(bool value) => new JsonValue(value ? "true" : "false", false);
        /// <summary>
        /// Yields null only for a null reference; otherwise AsString substitutes an empty string
        /// for null text.
        /// </summary>
        public static implicit operator string(JsonValue value) => value?.AsString;

        public override string ToString() => ToJson(0);

        /// <summary>
        /// The null check comes before the quoted flag, so a quoted value with null text still
        /// prints the null literal.
        /// </summary>
        public virtual string ToJson(int indent)
        {
            if (text == null)
            {
                return "null";
            }
            return quoted ? Quote(text) : text;
        }

        internal static string Quote(string s)
        {
            var sb = new StringBuilder("\"");
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            return sb.Append('"').ToString();
        }
    }

    public class EventCommand : JsonValue
    {
        /// <summary>
        /// Stores the values by key, while the keys list below keeps the order in which keys first
        /// appeared for enumeration and output.
        /// </summary>
        private readonly Dictionary<string, JsonValue> values = new Dictionary<string, JsonValue>();
        private readonly List<string> keys = new List<string>();

        public override JsonValue this[string key]
        {
            // A missing key returns a new null value that is not stored, so reading never adds
            // keys.
            get { return values.TryGetValue(key, out var value) ? value : new JsonValue(); }
            set
            {
                // Assigning to a key that already exists replaces the value but keeps the key's
                // original position. A null value is stored as a null JsonValue.
                if (!values.ContainsKey(key))
                {
                    keys.Add(key);
                }
                values[key] = value ?? new JsonValue();
            }
        }

        public override int Count => keys.Count;

        public override bool HasKey(string key) => values.ContainsKey(key);

        public IEnumerable<string> Keys => keys;

        /// <summary>
        /// Yields only the values, in insertion order; Keys gives the matching names.
        /// </summary>
        public override IEnumerator<JsonValue> GetEnumerator()
        {
            foreach (var key in keys)
            {
                yield return values[key];
            }
        }

        /// <summary>
        /// Joins the pairs without spaces, for example {"a":1,"b":"x"}.
        /// </summary>
        public override string ToJson(int indent)
        {
            var parts = new List<string>();
            foreach (var key in keys)
            {
                parts.Add(Quote(key) + ":" + values[key].ToJson(indent));
            }
            return "{" + string.Join(",", parts) + "}";
        }
    }

    public class JsonArray : JsonValue
    {
        private readonly List<JsonValue> items = new List<JsonValue>();

        public override JsonValue this[int index]
        {
            // An out-of-range read, negative included, returns a new null value instead of
            // throwing.
            get { return index >= 0 && index < items.Count ? items[index] : new JsonValue(); }
            set
            {
                // A write outside the current range appends, so setting index 5 on a two-item
                // array stores the value at index 2.
                if (index >= 0 && index < items.Count)
                {
                    items[index] = value;
                }
                else
                {
                    items.Add(value);
                }
            }
        }

        public override int Count => items.Count;

        public override void Add(JsonValue value) => items.Add(value ?? new JsonValue());

        public override IEnumerator<JsonValue> GetEnumerator() => items.GetEnumerator();

        public override string ToJson(int indent)
        {
            var parts = new List<string>();
            foreach (var item in items)
            {
                parts.Add(item.ToJson(indent));
            }
            return "[" + string.Join(",", parts) + "]";
        }
    }

    public static class JsonParser
    {
        /// <summary>
        /// Null input returns null. After one value, only whitespace may remain: for "1 2" Parse
        /// stops at the space, the position becomes 2 rather than 3, and a FormatException reports
        /// position 2.
        /// </summary>
        public static JsonValue ToParams(string json)
        {
            if (json == null)
            {
                return null;
            }
            int pos = 0;
            var value = Parse(json, ref pos);
            SkipSpace(json, ref pos);
            if (pos != json.Length)
            {
                throw new FormatException("JSON: unexpected text at " + pos);
            }
            return value;
        }

        private static void SkipSpace(string s, ref int pos)
        {
            while (pos < s.Length && char.IsWhiteSpace(s[pos]))
            {
                pos++;
            }
        }

        /// <summary>
        /// Whitespace is skipped before the check, so callers need not skip it themselves; on a
        /// match the position moves past the character.
        /// </summary>
        private static void Expect(string s, ref int pos, char c)
        {
            SkipSpace(s, ref pos);
            if (pos >= s.Length || s[pos] != c)
            {
                throw new FormatException("JSON: expected '" + c + "' at " + pos);
            }
            pos++;
        }

        private static JsonValue Parse(string s, ref int pos)
        {
            SkipSpace(s, ref pos);
            if (pos >= s.Length)
            {
                throw new FormatException("JSON: unexpected end");
            }
            char c = s[pos];
            if (c == '{')
            {
                var obj = new EventCommand();
                pos++;
                SkipSpace(s, ref pos);
                // An empty object returns at once, so the loop below always expects at least one
                // key.
                if (pos < s.Length && s[pos] == '}')
                {
                    pos++;
                    return obj;
                }
                while (true)
                {
                    SkipSpace(s, ref pos);
                    // Keys must be quoted; a bare key or the '}' after a trailing comma fails
                    // inside ParseString's opening Expect.
                    string key = ParseString(s, ref pos);
                    Expect(s, ref pos, ':');
                    // A duplicate key takes the last value while keeping its first position,
                    // through the EventCommand indexer.
                    obj[key] = Parse(s, ref pos);
                    SkipSpace(s, ref pos);
                    if (pos < s.Length && s[pos] == ',')
                    {
                        pos++;
                        continue;
                    }
                    Expect(s, ref pos, '}');
                    return obj;
                }
            }
            if (c == '[')
            {
                var array = new JsonArray();
                pos++;
                SkipSpace(s, ref pos);
                if (pos < s.Length && s[pos] == ']')
                {
                    pos++;
                    return array;
                }
                // After a trailing comma, as in "[1,]", Parse reads an empty word at ']' and
                // throws "bad value ''".
                while (true)
                {
                    array.Add(Parse(s, ref pos));
                    SkipSpace(s, ref pos);
                    if (pos < s.Length && s[pos] == ',')
                    {
                        pos++;
                        continue;
                    }
                    Expect(s, ref pos, ']');
                    return array;
                }
            }
            if (c == '"')
            {
                return new JsonValue(ParseString(s, ref pos), true);
            }
            int start = pos;
            // A bare token runs up to a comma, a closing bracket or brace, a space, tab, CR, LF or
            // the end of input; other whitespace and ':' are not delimiters.
            while (pos < s.Length && ",}] \t\r\n".IndexOf(s[pos]) < 0)
            {
                pos++;
            }
            string word = s.Substring(start, pos - start);
            if (word == "null")
            {
                return new JsonValue();
            }
            // Besides true and false, any text that double parses with NumberStyles.Float is
            // accepted, so "1e3" passes.
            if (word != "true" && word != "false" && !double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
            {
                throw new FormatException("JSON: bad value '" + word + "'");
            }
            // The original spelling is kept, so "1e3" is written back as 1e3 rather than 1000.
            return new JsonValue(word, false);
        }

        private static string ParseString(string s, ref int pos)
        {
            Expect(s, ref pos, '"');
            var sb = new StringBuilder();
            // The loop ends at an unescaped quote or at the end of input; in the second case the
            // closing Expect throws.
            while (pos < s.Length && s[pos] != '"')
            {
                char c = s[pos++];
                if (c == '\\' && pos < s.Length)
                {
                    char e = s[pos++];
                    switch (e)
                    {
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        case 't': sb.Append('\t'); break;
                        case 'b': sb.Append('\b'); break;
                        case 'f': sb.Append('\f'); break;
                        case 'u':
                            sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber));
                            pos += 4;
                            break;
                        // Covers \", \\ and \/ by appending the escaped character itself; an
                        // unknown escape such as \q yields q.
                        default: sb.Append(e); break;
                    }
                }
                else
                {
                    sb.Append(c);
                }
            }
            Expect(s, ref pos, '"');
            return sb.ToString();
        }
    }
}
