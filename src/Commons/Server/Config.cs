/*
 * Holds server-wide settings in static fields and fills them from a key=value properties file
 * found above the build output. An environment variable decides which file is tried first. Init
 * must run first: it reads the file, lays the known keys over the compiled-in defaults and logs
 * the result, and Start then logs the values in effect. A game number and a server number are
 * packed into one long key by multiplying the game number by 100000, and two helpers split such a
 * key back apart.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using network;
using ProtoBuf;
using GameServer.Solsavik;

namespace Commons.Server
{
    // Server Configurations & Environments
    public class Config
    {
        static readonly log4net.ILog logger = log4net.LogManager.GetLogger("", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // 클러스터에서 서버 번호 (0~99999)
        public static long serverID = 0;
        public static int serverPort = 20000;
        /// <summary>
        /// Computed once from the literal, so a server.port value read by Init does not change it.
        /// </summary>
        public static int monitorPort = 20000 + 1;
        public static bool debug = true;

        // Database
        public static string dbHost;
        public static string dbName;
        public static string dbUserID;
        public static string dbUserPassword;

        public static string redisHost = "";
        public static string redisPassword = "";

        public static string workingDir;

        public static bool isChatServer = false;

        public static bool isContainer = false;


        public const string WEB_URL = "http://game-portal.example/";
        public static long gameID;
        public static SolsavikGameStatus gameStatus;

        public static bool isLinux
        {
            get { return RuntimeInformation.IsOSPlatform(OSPlatform.Linux); }
        }

        public static string GetApplicationRoot()
        {
            string exePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            // The lookbehind skips a letter before a colon that follows "fil", so the scheme
            // prefix of CodeBase is not taken for a drive. The lazy body stops before the first
            // "\bin", so a path ending "C:\srv\Game\bin\Debug" gives "C:\srv\Game".
            Regex appPathRegex = new Regex(@"(?<!fil)[A-Za-z]:\\+[\S\s]*?(?=\\+bin)");
            // With no drive-letter path containing \bin, Match finds nothing and Value is empty,
            // so Path.Combine in Init yields a bare file name resolved against the current
            // directory.
            String appRoot = appPathRegex.Match(exePath).Value;
            return appRoot;
        }

        public static void Init()
        {
            workingDir = Directory.GetCurrentDirectory();

            Dictionary<string, string> prop = new Dictionary<string, string>();

            bool loaded = false;
            // An unset variable counts as false; any text bool.Parse rejects throws before a file
            // is read.
            isContainer = bool.Parse(Environment.GetEnvironmentVariable("IS_CONTAINER") ?? "false");
            if (isContainer)
            {
                try
                {
                    // In a container the Linux file is tried first; any exception here, including
                    // a missing file, is swallowed and leads to the fallback below.
                    foreach (var line in File.ReadAllLines(Path.Combine(GetApplicationRoot(), "server.linux.properties")))
                    {
                        // Only the first '=' separates key from value, and both are trimmed:
                        // "db.host = a=b" gives key "db.host" and value "a=b". A line with no '='
                        // becomes a key with an empty value, and a repeated key keeps its last
                        // value.
                        prop[line.Split('=')[0].Trim()] = String.Join("=", line.Split('=').Skip(1).ToArray()).Trim();
                    }
                    loaded = true;
                }
                catch (Exception)
                {
                }
            }
            if (!loaded)
            {
                try
                {
                    foreach (var line in File.ReadAllLines(Path.Combine(GetApplicationRoot(), "server.properties")))
                    {
                        prop[line.Split('=')[0].Trim()] = String.Join("=", line.Split('=').Skip(1).ToArray()).Trim();
                    }
                    loaded = true;
                }
                catch (Exception ex)
                {
                    // If neither file is readable, prop stays empty and every setting keeps its
                    // default, with only this warning logged.
                    logger.Warn("", ex);
                }
            }

            string val;
            if (prop.TryGetValue("server.id", out val))
            {
                // Parsed as int although serverID is long, so a malformed or out-of-int-range
                // value throws out of Init.
                serverID = int.Parse(val);
            }
            if (prop.TryGetValue("game.id", out val))
            {
                gameID = int.Parse(val);
            }
            if (prop.TryGetValue("server.port", out val))
            {
                serverPort = int.Parse(val);
            }
            if (prop.TryGetValue("server.debug", out val))
            {
                debug = bool.Parse(val);
            }
            if (prop.TryGetValue("container", out val))
            {
                // Overrides the environment variable only after the file choice above has been
                // made.
                isContainer = bool.Parse(val);
            }

            // A missing key keeps the field's current value, which for the db fields is null
            // unless set earlier.
            dbHost = prop.GetValueOrDefault("db.host", dbHost);
            dbName = prop.GetValueOrDefault("db.name", dbName);
            dbUserID = prop.GetValueOrDefault("db.user_id", dbUserID);
            dbUserPassword = prop.GetValueOrDefault("db.user_password", dbUserPassword);

            redisHost = prop.GetValueOrDefault("redis.host", redisHost);
            redisPassword = prop.GetValueOrDefault("redis.password", redisPassword);
            
            Environment.SetEnvironmentVariable("io.netty.allocator.numHeapArenas", Environment.ProcessorCount.ToString());
            Environment.SetEnvironmentVariable("io.netty.allocator.numDirectArenas", Environment.ProcessorCount.ToString());
            logger.Info("Server Debug = " + debug);
            logger.Info("isContainer = " + isContainer);
        }

        public static void Start()
        {
            logger.Info("Server ID = " + serverID);
            logger.Info("Game ID = " + gameID);
            logger.Info("Server Port = " + serverPort);
            logger.Info("Redis Host = " + redisHost);
        }

        public static long GetGameServerID()
        {
            // Example: gameID 3 and serverID 42 give 300042; the split stays exact only while
            // serverID is within 0 to 99999.
            return gameID * 100000 + serverID;
        }

        public static long GetGameIDFromKey(long key)
        {
            // Integer division drops the server part: 300042 / 100000 = 3.
            return key / 100000;
        }

        public static long GetServerIDFromKey(long key)
        {
            // The remainder keeps the server part: 300042 % 100000 = 42.
            return key % 100000;
        }

    }
}
