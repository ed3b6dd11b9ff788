/*
 * Loads server settings from a key=value file into static fields, and packs server and local ids
 * into one number. LoadConfig has to run before anything reads these fields. It reads the debug
 * flag from an environment variable, prefers a debug file when that flag is set, falls back to the
 * normal file, and then copies recognized keys over the defaults declared below. LogSettings and
 * the id helpers read the fields that LoadConfig fills.
 */
namespace Core
{
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using log4net;
    using System;
    using GameData;
    using System.Runtime.InteropServices;
    using Localization;

    public class ServerConfig
    {
        private static readonly ILog log = LogManager.GetLogger(StringTable.GetString34(), MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Unix系かどうか
        /// </summary>
        public static bool isLinux
        {
            get
            {
                return RuntimeInformation.IsOSPlatform(OSPlatform.Linux);
            }
        }

        /// <summary>
        /// 現在の実行ディレクトリを取得
        /// </summary>
        public static string GetBaseDirectory()
        {
            string baseDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase);
            // CodeBase is a URI string for the assembly location. The result is the first match of
            // a pattern from StringTable against its directory, or an empty string when nothing
            // matches.
            return new Regex(StringTable.GetString365()).Match(baseDirectory).Value;
        }

        public static bool IsDebug;

        public static void LoadConfig()
        {
            WorkingDirectory = System.IO.Directory.GetCurrentDirectory();

            var dict = new Dictionary<string, string>();
            bool flag = false;

            // bool.Parse throws on anything other than true or false in any letter case, so a
            // malformed variable aborts loading.
            IsDebug = bool.Parse(Environment.GetEnvironmentVariable(StringTable.GetString366()) ?? StringTable.GetString37());

            if (IsDebug)
            {
                try
                {
                    var readText = File.ReadAllLines(Path.Combine(GetBaseDirectory(), StringTable.GetString367()));
                    foreach (var item in readText)
                    {
                        // The key is the text before the first '=', trimmed; the rest is rejoined
                        // with a separator from StringTable and trimmed. A later line with the
                        // same key overwrites an earlier one, and a line with no '=' stores an
                        // empty value.
                        dict[item.Split('=')[0].Trim()] = string.Join(StringTable.GetString2(), item.Split('=').Skip(1).ToArray()).Trim();
                    }
                    flag = true;
                }
                catch (System.Exception)
                {
                }
            }

            // Reached when debug mode is off or when the debug file could not be read for any
            // reason.
            if (!flag)
            {
                try
                {
                    var readText = File.ReadAllLines(Path.Combine(GetBaseDirectory(), StringTable.GetString368()));
                    foreach (var item in readText)
                    {
                        dict[item.Split('=')[0].Trim()] = string.Join(StringTable.GetString2(), item.Split('=').Skip(1).ToArray()).Trim();
                    }
                    flag = true;
                }
                catch (System.Exception e)
                {
                    // When neither file can be read, the dictionary stays empty and every field
                    // keeps its default.
                    log.Warn(StringTable.GetString34(), e);
                }
            }

            if (dict.TryGetValue(StringTable.mso(), out var s))
            {
                // int.Parse throws on a malformed or empty value, which aborts the rest of
                // LoadConfig.
                ServerOffset = int.Parse(s);
            }

            if (dict.TryGetValue(StringTable.msp(), out s))
            {
                ServerId = int.Parse(s);
            }

            if (dict.TryGetValue(StringTable.msq(), out s))
            {
                Port = int.Parse(s);
            }

            if (dict.TryGetValue(StringTable.msr(), out s))
            {
                TraceEnabled = bool.Parse(s);
            }

            if (dict.TryGetValue(StringTable.mss(), out s))
            {
                // The file can override the environment's debug flag, but only after the choice of
                // file above has been made.
                IsDebug = bool.Parse(s);
            }

            // Each string setting passes its current value as the fallback for when its key is
            // absent.
            Host = Helpers.GetOrDefault(dict, StringTable.mst(), Host);
            User = Helpers.GetOrDefault(dict, StringTable.msu(), User);
            Password = Helpers.GetOrDefault(dict, StringTable.msv(), Password);
            Database = Helpers.GetOrDefault(dict, StringTable.msw(), Database);
            Mode = Helpers.GetOrDefault(dict, StringTable.msx(), Mode);
            Profile = Helpers.GetOrDefault(dict, StringTable.msy(), Profile);

            // プロセス変数にCPUコアの合計数を取得し設定する
            Environment.SetEnvironmentVariable(StringTable.msz(), Environment.ProcessorCount.ToString());
            Environment.SetEnvironmentVariable(StringTable.mta(), Environment.ProcessorCount.ToString());

            log.Info(StringTable.mtb() + TraceEnabled);
            log.Info(StringTable.mtc() + IsDebug);
        }

        /// <summary>
        /// Prints the current values, so it shows the defaults if called before LoadConfig.
        /// </summary>
        public static void LogSettings()
        {
            log.Info(StringTable.mtd() + ServerOffset);
            log.Info(StringTable.mte() + ServerId);
            log.Info(StringTable.mtf() + Port);
            log.Info(StringTable.mtg() + Mode);
        }

        public static long ServerOffset = 0;
        public static long ServerId;
        public static int Port = 20000;
        public static int SecondaryPort = 20001;
        public static bool TraceEnabled = true;

        public static SolsavikGameStatus GameStatus;

        public static string Mode = StringTable.GetString34();
        public static string Profile = StringTable.GetString34();

        public static string Host;
        public static string User;
        public static string Password;
        public static string Database;

        public static string WorkingDirectory;

        public static bool IsVerbose = false;

        public const string HomeUrl = "http://game.example/";

        /// <summary>
        /// GameStatus 用のRoomID建てを行う
        /// </summary>
        public static long BuildCombinedId()
        {
            // Packs the ids in decimal: ServerId 3 with ServerOffset 12 gives 300012, which
            // GetServerNumber and GetLocalId split back into 3 and 12. This round trip holds only
            // while ServerOffset stays between 0 and 99999.
            return ServerId * 100000L + ServerOffset;
        }

        public static long GetServerNumber(long a)
        {
            return a / 100000L;
        }

        public static long GetLocalId(long a)
        {
            return a % 100000L;
        }
    }
}
