/*
 * Holds one player's saved data for one game, kept as a compressed protobuf blob of PlayerData.
 * ExtractData turns the blob back into a PlayerData object, and Get loads the row for a player and
 * game pair. Save only stamps updated_at with the current UTC time.
 */
using Core;
using GameData;
using Dapper;
using log4net;
using System;
using System.IO;
using ProtoBuf;

namespace Commons.Server.Models
{
  [Serializable()]
  public class PlayerGameDailyModel 
  {
    private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    public long player_id { get; set; }
    public long game_id { get; set; }
    public byte[] data { get; set; }
    public int slot { get; set; }
    public int day { get; set; }
    public DateTime updated_at { get; set; }
    /// <summary>
    /// These fields are left out of binary serialization.
    /// </summary>
    [NonSerialized]
    public string name;
    [NonSerialized]
    public PlayerData tempData;

    /// <summary>
    /// A null or empty blob gives null, as does any decompression or deserialization failure, which
    /// is logged as a warning.
    /// </summary>
    public PlayerData ExtractData()
    {
      if (data != null && data.Length > 0)
      {
        try
        {
          using (var mStream = new MemoryStream(Helpers.Decompress(data)))
          {
            return Serializer.Deserialize<PlayerData>(mStream);
          }
        }
        catch (Exception e)
        {
          logger.Warn("PlayerGameModel.ExtractData", e);
        }
      }

      return null;
    }

    internal static PlayerGameDailyModel Get(long player_id, long game_id)
    {
      DynamicParameters p = new DynamicParameters();
      p.Add("@player_id", player_id);
      p.Add("@game_id", game_id);

      // Returns null when no row matches; slot and day are not filtered, so with several rows only
      // the first is returned.
      return DbConnectionManager.GetInstance().Execute(x =>
      {
        return x.QueryFirstOrDefault<PlayerGameDailyModel>("SELECT * FROM player_games_daily WHERE player_id = @player_id AND game_id = @game_id", p);
      });
    }

    internal void Save()
    {
      updated_at = DateTime.UtcNow;
    }
  }
}
