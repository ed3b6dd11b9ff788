/*
 * Loads localized strings from an XML resource embedded in the executing assembly into one shared
 * key-to-text map, and formats them on request. Reload must run before any lookup, because GetRaw
 * reads the map it installs. The Get overloads look up key_language first and then the plain key.
 * They fall back to the key itself when nothing is found or formatting fails. GetLocalized picks
 * the language from the current thread culture, and GetRandom chooses among numbered variants of a
 * key.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Xml;
using Commons.Components;
using log4net;

namespace Commons.Server
{
    public class Localizer
    {
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly Localizer _singleton = new Localizer();
        private IDictionary<string, string> stringMap;

        public static Localizer Get() { return _singleton; }

        private Localizer() { }

        public void Reload()
        {
            // Builds a fresh dictionary and swaps it in only at the end, so readers keep the
            // previous map while loading runs; if loading throws, whatever was parsed so far,
            // possibly nothing, still replaces it.
            var sm = new ConcurrentDictionary<string, string>();
            try
            {
                var thisAssembly = Assembly.GetExecutingAssembly();
                var name = thisAssembly.GetName().Name + ".Strings.xml";
                using (var stream = thisAssembly.GetManifestResourceStream(name))
                {
                    var doc = new XmlDocument();
                    doc.Load(stream);

                    // Each element child of the document's first node is one entry; a repeated Key
                    // overwrites the earlier text.
                    foreach (XmlNode node in doc.FirstChild.ChildNodes)
                    {
                        if (node.NodeType != XmlNodeType.Element)
                            continue;
                        var key = node.Attributes["Key"].InnerText;
                        // Turns the literal two-character sequence backslash-n into a real
                        // newline, then trims surrounding whitespace.
                        sm[key] = node.InnerText.Replace("\\n", "\n").Trim();
                    }
                }
            }
            catch (Exception e)
            {
                logger.Warn("Localizer.Reload", e);
            }
            stringMap = sm;
            logger.InfoFormat("Loaded {0} strings.", sm.Count);
        }

        public string GetRaw(string key)
        {
            string s = null;
            if (s == null)
            {
                stringMap.TryGetValue(key, out s);
            }
            return s;
        }
        private string escapeFormat(string text)
        {
            return text.Replace("'", "''");
        }
        /* get localized string, if failed return key */
        public string Get(string language, string key, params object[] arguments)
        {
            int ec;
            // A numeric key is echoed back normalized, e.g. "007" returns "7", without any lookup.
            if (int.TryParse(key, out ec))
                return ec.ToString();
            string raw = null;
            try
            {
                if (language != null)
                    raw = GetRaw(key + "_" + language);
                if (raw == null)
                    raw = GetRaw(key);
                if (raw == null && arguments.Length == 0)
                    return key;
                // Any exception, such as a format placeholder with no matching argument, is caught
                // below and the key is returned instead.
                return string.Format(raw ?? key, arguments);
            }
            catch (Exception e)
            {
                logger.Warn("Localizer.Get key=" + key, e);
            }
            return key;
        }

        public string Get(string language, int statusCode, params object[] arguments)
        {
            string raw = null;
            try
            {
                if (language != null)
                    raw = GetRaw(statusCode + "_" + language);
                if (raw == null)
                    raw = GetRaw(statusCode.ToString());
                if (raw == null && arguments.Length == 0)
                    return statusCode.ToString();
                // Single quotes in the text are doubled before formatting, unlike the string-key
                // overload.
                return string.Format(escapeFormat(raw ?? statusCode.ToString()), arguments);
            }
            catch (Exception e)
            {
                logger.Warn("Localizer.Get", e);
            }
            return statusCode.ToString();
        }

        /* depends on your CultureInfo we will get present type */
        public string GetLocalized(string key, params object[] arguments)
        {
            // Only ko, en and ja map to a language suffix; every other culture uses the unsuffixed
            // key.
            var tlCode = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToLower();
            if (tlCode == "ko")
                return Get("Korean", key, arguments);
            if (tlCode == "en")
                return Get("English", key, arguments);
            if (tlCode == "ja")
                return Get("Japanese", key, arguments);
            return Get(null, key, arguments);
        }

        public string GetRandom(string language, string key)
        {
            var list = new List<string>();

            // Variants are numbered from 1 upward, and the loop stops at the first index where
            // neither key_i_language nor key_i has text. For example, with entries for indexes 1,
            // 2 and 4, only 1 and 2 are collected.
            int i = 1;
            while (true)
            {
                string text = GetRaw(key + "_" + i + "_" + language);
                if (string.IsNullOrEmpty(text))
                {
                    text = GetRaw(key + "_" + i);
                    if (string.IsNullOrEmpty(text))
                        break;
                }
                list.Add(text);
                ++i;
            }
            if (list.Count != 0)
            {
                return list[StaticRandom.Next(list.Count)];
            }
            return null;
        }
    }
}
