/*
 * Loads key-to-text pairs from an XML manifest resource into one shared instance and turns keys
 * into formatted strings. Load must run before any lookup, because entries stays null until then.
 * Each Translate method tries the key joined to a context by the separator before the plain key.
 * When nothing matches, or formatting throws, it returns the key or id itself. TranslateLocalized
 * picks the context from the current thread's culture.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using Dialogs;
using Localization;
using log4net;

namespace Core
{
    public class Localizer
    {
        private static readonly ILog log = LogManager.GetLogger(StringTable.GetString34(), MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created eagerly, and the constructor is private, so GetInstance is the only way to reach
        /// it.
        /// </summary>
        private static readonly Localizer instance = new Localizer();

        private IDictionary<string, string> entries;

        public static Localizer GetInstance()
        {
            return instance;
        }

        private Localizer()
        {
        }

        public void Load()
        {
            // Filled locally and assigned to entries only after the read, so lookups see either
            // the old or the new dictionary. A failure partway still publishes whatever was read
            // before it.
            ConcurrentDictionary<string, string> loaded = new ConcurrentDictionary<string, string>();
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                string resourceName = string.Concat(assembly.GetName().Name, StringTable.TextResourceSuffix());
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    XmlDocument document = new XmlDocument();
                    // A null resolver keeps the parser from fetching external DTDs or entities.
                    document.XmlResolver = null;
                    document.Load(stream);
                    // Only element children of the document's first node are read; comments and
                    // text nodes are skipped.
                    foreach (XmlNode node in document.FirstChild.ChildNodes)
                    {
                        if (node.NodeType == XmlNodeType.Element)
                        {
                            // An element without the key attribute throws here, which ends the
                            // whole load in the catch.
                            string key = node.Attributes[StringTable.KeyAttributeName()].InnerText;
                            // A repeated key overwrites the earlier text.
                            loaded[key] = node.InnerText.Replace(StringTable.GetString41(), StringTable.GetString33()).Trim();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Warn(StringTable.TextLoadFailed(), ex);
            }
            entries = loaded;
            log.InfoFormat(StringTable.TextLoadedFormat(), loaded.Count);
        }

        /// <summary>
        /// Returns null for an unknown key, and throws if Load has not run yet.
        /// </summary>
        public string Lookup(string key)
        {
            string value;
            entries.TryGetValue(key, out value);
            return value;
        }

        private string NormalizePlaceholders(string text)
        {
            return text.Replace(StringTable.PlaceholderToken(), StringTable.PlaceholderReplacement());
        }

        public string TranslateInContext(string context, string key, params object[] arguments)
        {
            int number;
            // Numeric keys are never looked up; they come back reformatted, so "007" returns "7".
            if (int.TryParse(key, out number))
            {
                return number.ToString();
            }
            string text = null;
            try
            {
                if (context != null)
                {
                    text = Lookup(key + StringTable.KeySeparator() + context);
                }
                if (text == null)
                {
                    text = Lookup(key);
                }
                // With no text and no arguments, the key is returned untouched, so braces in it
                // are never parsed as format items.
                if (text == null && arguments.Length == 0)
                {
                    return key;
                }
                // With arguments, an unknown key is used as the format itself. A bad format lands
                // in the catch, which logs it and returns the key.
                return string.Format(text ?? key, arguments);
            }
            catch (Exception ex)
            {
                log.Warn(StringTable.FormatFailedPrefix() + key, ex);
            }
            return key;
        }

        public string TranslateById(string context, int id, params object[] arguments)
        {
            string text = null;
            try
            {
                if (context != null)
                {
                    text = Lookup(id.ToString() + StringTable.KeySeparator() + context);
                }
                if (text == null)
                {
                    text = Lookup(id.ToString());
                }
                if (text == null && arguments.Length == 0)
                {
                    return id.ToString();
                }
                string format = text ?? id.ToString();
                // Unlike TranslateInContext, this passes the format through NormalizePlaceholders
                // before formatting.
                return string.Format(NormalizePlaceholders(format), arguments);
            }
            catch (Exception ex)
            {
                log.Warn(StringTable.FormatByIdFailed(), ex);
            }
            return id.ToString();
        }

        public string TranslateLocalized(string key, params object[] arguments)
        {
            // Any culture other than the three listed codes gets a null context, so only the plain
            // key is tried.
            string language = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToLower();
            if (language == StringTable.FirstLanguageCode())
            {
                return TranslateInContext(StringTable.FirstLanguageContext(), key, arguments);
            }
            if (language == StringTable.SecondLanguageCode())
            {
                return TranslateInContext(StringTable.SecondLanguageContext(), key, arguments);
            }
            if (language == StringTable.ThirdLanguageCode())
            {
                return TranslateInContext(StringTable.ThirdLanguageContext(), key, arguments);
            }
            return TranslateInContext((string)null, key, arguments);
        }

        public string TranslateRandomVariant(string context, string key)
        {
            List<string> variants = new List<string>();
            int index = 1;
            while (true)
            {
                // Each index tries the context-qualified variant first, then the plain one. A null
                // context just leaves the key ending in the separator.
                string text = Lookup(key + StringTable.KeySeparator() + index.ToString() + StringTable.KeySeparator() + context);
                if (string.IsNullOrEmpty(text))
                {
                    text = Lookup(key + StringTable.KeySeparator() + index.ToString());
                    // Collection stops at the first index missing in both forms, so with variants
                    // 1, 2 and 4 only 1 and 2 are gathered. Empty text counts as missing.
                    if (string.IsNullOrEmpty(text))
                    {
                        break;
                    }
                }
                variants.Add(text);
                index++;
            }
            if (variants.Count != 0)
            {
                return variants[ThreadSafeRandom.NextInt(variants.Count)];
            }
            // Null when not even variant 1 exists.
            return null;
        }
    }
}
