/*
 * Starts and runs the game server process. RunServer reads a parent process id, prepares and
 * migrates a local SQLite database, and probes for a free TCP port before starting the network
 * server. It then pumps events until a console shutdown command arrives or the parent process
 * exits, and afterwards saves every game, messages players and exits. A separate thread reads
 * console commands and shares state with the main loop only through shutdownRequested and the game
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Core;
using FluentMigrator.Runner;
using Game;
using GameData;
using GameMessages;
using Localization;
using log4net;
using log4net.Config;
using Microsoft.Extensions.DependencyInjection;

namespace Dialogs
{
  public class ServerHost
  {
    private static ILog log;
    private static SQLiteConnection connection;
    /// <summary>
    /// Written by the console thread and read by the main loop in RunServer.
    /// </summary>
    public static bool shutdownRequested;

    static ServerHost()
    {
      string config = StringTable.GetString462();
      using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(config)))
      {
        // Configures log4net from an XML string only when no repository exists yet.
        if (LogManager.GetAllRepositories().Length == 0)
          XmlConfigurator.Configure(LogManager.CreateRepository(StringTable.GetString34()), stream);
      }
      ServerHost.log = LogManager.GetLogger(StringTable.GetString34(), typeof(ServerHost));
    }

    private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      // Unhandled exceptions are logged as warnings with their full text.
      ServerHost.log.Warn((object) e.ExceptionObject.ToString());
    }

    [SecurityCritical]
    [HandleProcessCorruptedStateExceptions]
    public static void RunServer(string[] args)
    {
      try
      {
        // Without arguments the server returns at once; a non-numeric first argument throws and is
        // logged by the outer catch.
        if (args.Length < 1)
          return;
        int parentProcessId = int.Parse(args[0]);
        ServerConfig.LoadConfig();
        string databasePath = Path.Combine(Directory.GetCurrentDirectory(), StringTable.GetString463());
        try
        {
          // Errors while creating the database file are ignored here.
          if (!File.Exists(databasePath))
            SQLiteConnection.CreateFile(databasePath);
        }
        catch (Exception)
        {
        }
        string connectionString = StringTable.GetString464() + databasePath + StringTable.GetString465();
        // Migrations run through a scoped provider before the shared connection is opened.
        using (IServiceScope scope = ServerHost.BuildServiceProvider(connectionString).CreateScope())
          ServerHost.RunMigrations(scope.ServiceProvider);
        ServerHost.connection = new SQLiteConnection(connectionString);
        ServerHost.connection.Open();
        // Every request for a connection gets this one shared open connection.
        DbConnectionManager.GetInstance().Configure(() => (IDbConnection) ServerHost.connection, (Action<IDbConnection>) null);

        // Probes ports 20000 to 20099. Each candidate is bound briefly on all addresses, and a
        // SocketException moves on to the next port. The first port that binds is handed to the
        // network server. If all 100 fail, the server is not started and 20100 is printed.
        int port = 20000;
        for (int attempt = 0; attempt < 100; attempt++)
        {
          try
          {
            TcpListener listener = new TcpListener(new IPEndPoint(IPAddress.Any, port));
            listener.Start();
            listener.Stop();
          }
          catch (SocketException)
          {
            port++;
            continue;
          }
          NetworkServer.Instance2().Start(port, true);
          break;
        }
        Console.WriteLine(StringTable.GetString466() + port.ToString());

        Thread consoleThread = new Thread(new ParameterizedThreadStart(ServerHost.ReadConsole));
        consoleThread.Start();

        // A negative id turns off parent watching; an id with no running process makes
        // GetProcessById throw, which the outer catch logs without saving.
        Process parentProcess = parentProcessId >= 0 ? Process.GetProcessById(parentProcessId) : null;
        while (!ServerHost.shutdownRequested && (parentProcessId < 0 || parentProcess != null && !parentProcess.HasExited))
        {
          try
          {
            // Exceptions other than a thread interruption are logged and the loop continues.
            ServerHost.PumpEvents();
          }
          catch (ThreadInterruptedException)
          {
            break;
          }
          catch (Exception ex)
          {
            ServerHost.log.Warn((object) StringTable.GetString34(), ex);
          }
        }

        // Games are saved before the network shuts down, and Environment.Exit then ends the
        // process, console thread included.
        foreach (KeyValuePair<long, GameInstance> game in GameManager.GetInstance().Games)
          game.Value.SaveState();
        foreach (KeyValuePair<long, ConnectedPlayer> player in GameManager.GetInstance().Players)
          player.Value.SendStartupMessage();
        NetworkServer.Instance2().Shutdown();
        Environment.Exit(0);
      }
      catch (Exception ex)
      {
        ServerHost.log.Error((object) StringTable.GetString34(), ex);
      }
    }

    private static void ReadConsole(object state)
    {
      while (true)
      {
        string line = Console.ReadLine();
        // A null line is skipped and reading continues.
        if (line == null)
          continue;
        // Splits off only the first word, so parts[1] keeps the rest of the line with its spaces.
        // A command given no argument makes parts[1] throw, and the empty catch blocks absorb
        // that.
        string[] parts = line.Trim().Split(new char[] { ' ' }, 2);
        if (parts[0] == StringTable.GetString325())
        {
          foreach (KeyValuePair<long, GameInstance> game in GameManager.GetInstance().Games)
            game.Value.SaveState();
        }
        else if (parts[0] == StringTable.GetString467())
        {
          // Setting the flag ends the main loop in RunServer, and returning ends this thread.
          ServerHost.shutdownRequested = true;
          return;
        }
        else if (parts[0] == StringTable.GetString468())
        {
          try
          {
            GameInstance game = GameManager.GetInstance().Games.Values.FirstOrDefault();
            if (game != null)
              game.scriptManager.DoString(Encoding.UTF8.GetString(Convert.FromBase64String(parts[1])), null);
          }
          catch
          {
          }
        }
        else if (parts[0] == StringTable.GetString469())
        {
          try
          {
            GameInstance game = GameManager.GetInstance().Games.Values.FirstOrDefault();
            if (game != null)
            {
              string script = Encoding.UTF8.GetString(Convert.FromBase64String(parts[1]));
              GotEventCommand command = new GotEventCommand();
              // Wraps the decoded text in an event command of type 51 and broadcasts it from the
              // first game.
              command.commands.Add(Helpers.SetArg<string>(Helpers.SetArg<bool>(new GameMapEventCommand() { type = 51 }, StringTable.GetString256(), true), StringTable.GetString167(), script));
              game.BroadcastCommand(Packet.PacketType.GotEventCommand, command, null);
            }
          }
          catch
          {
          }
        }
      }
    }

    private static void PumpEvents()
    {
      Application.DoEvents();
      // The 10 ms sleep caps the loop at about 100 iterations a second.
      Thread.Sleep(10);
    }

    private static IServiceProvider BuildServiceProvider(string connectionString)
    {
      // Registers the SQLite migration runner, which scans this assembly, and sends its logging to
      // the console.
      return new ServiceCollection()
        .AddFluentMigratorCore()
        .ConfigureRunner(runner => runner.AddSQLite().WithGlobalConnectionString(connectionString).ScanIn(typeof(ServerHost).Assembly).For.Migrations())
        .AddLogging(logging => logging.AddFluentMigratorConsole())
        .BuildServiceProvider(false);
    }

    private static void RunMigrations(IServiceProvider serviceProvider)
    {
      serviceProvider.GetRequiredService<IMigrationRunner>().MigrateUp();
    }
  }
}
