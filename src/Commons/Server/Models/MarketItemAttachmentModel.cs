/*
 * Maps rows of the MySQL market_item_attachments table through Dapper, with every query run inside
 * DbConnectionManager's Execute callback. Reads fetch all attachments of one market item, inserts
 * stamp created_at and store the new key from LAST_INSERT_ID back into id, and the batch methods
 * rewrite order, or order and url, for many rows in one UPDATE built from CASE branches. The two
 * computed properties parse url to spot a YouTube link and pull out its video id.
 */
using Core;
using Dapper;
using log4net;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Commons.Server.Models
{
  public class MarketItemAttachmentModel
  {
    private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    public long id { get; set; }
    public long market_item_id { get; set; }
    public string url { get; set; }
    public long order { get; set; }
    public DateTime updated_at { get; set; }
    public DateTime created_at { get; set; }
    /// <summary>
    /// The pattern has two capture groups, so Groups.Count is 3 on any match and the result rests
    /// on Success alone; a null url is matched as an empty string and gives false.
    /// </summary>
    public bool is_youtube
    {
      get
      {
        Regex sYoutubeVideoIdRx = new Regex(@"^.*(youtu.be\/|v\/|u\/\w\/|embed\/|watch\?v=|\&v=)([^#\&\?]*).*");
        Match mYoutubeVideoIdRx = sYoutubeVideoIdRx.Match(url ?? string.Empty);

        if (mYoutubeVideoIdRx.Success && mYoutubeVideoIdRx.Groups.Count == 3)
        {
          return true;
        }
        return false;
      }
    }

    public string youtube_id
    {
      get
      {
        Regex sYoutubeVideoIdRx = new Regex(@"^.*(youtu.be\/|v\/|u\/\w\/|embed\/|watch\?v=|\&v=)([^#\&\?]*).*");
        Match mYoutubeVideoIdRx = sYoutubeVideoIdRx.Match(url ?? string.Empty);

        if (mYoutubeVideoIdRx.Success && mYoutubeVideoIdRx.Groups.Count == 3)
        {
          return mYoutubeVideoIdRx.Groups[2].Value;
        }
        return "";
      }
    }

    /// <summary>
    /// Returns every row of the item in the order the database gives, since the query has no ORDER
    /// BY.
    /// </summary>
    public static IEnumerable<MarketItemAttachmentModel> GetAllByItemID(long market_item_id)
    {
      DynamicParameters p = new DynamicParameters();
      p.Add("@market_item_id", market_item_id);

      return DbConnectionManager.GetInstance().Execute(db =>
      {
        return db.Query<MarketItemAttachmentModel>("SELECT * FROM market_item_attachments WHERE market_item_id = @market_item_id", p);
      });
    }

    /// <summary>
    /// The url column is not written here, so rows added this way keep the column's default url.
    /// </summary>
    public void Insert()
    {
      created_at = DateTime.UtcNow;

      id = DbConnectionManager.GetInstance().Execute(db =>
      {
        return db.ExecuteScalar<long>("INSERT INTO market_item_attachments(market_item_id, `order`, created_at) VALUES(@market_item_id, @order, @created_at); SELECT LAST_INSERT_ID();", this);
      });
    }

    public void InsertYouTube()
    {
      created_at = DateTime.UtcNow;

      id = DbConnectionManager.GetInstance().Execute(db =>
      {
        return db.ExecuteScalar<long>("INSERT INTO market_item_attachments(market_item_id, `order`, url, created_at) VALUES(@market_item_id, @order, @url, @created_at); SELECT LAST_INSERT_ID();", this);
      });
    }

    /// <summary>
    /// One WHEN per attachment, so ids 5 and 7 with orders 1 and 2 give "CASE WHEN id = 5 THEN 1
    /// WHEN id = 7 THEN 2 END"; the IN list keeps rows without a branch from being set to NULL.
    /// </summary>
    public static void UpdateMultipleOrder(IEnumerable<MarketItemAttachmentModel> attachments)
    {
      List<long> idList = new List<long>();

      string query = "";
      foreach (var attachment in attachments)
      {
        idList.Add(attachment.id);
        query += $"WHEN id = {attachment.id} THEN {attachment.order} ";
      }

      string sql = "UPDATE market_item_attachments SET `order` = (CASE " + query + " END) WHERE id IN @ids";
      DynamicParameters p = new DynamicParameters();
      // Dapper expands the list into one parameter per id for the IN clause.
      p.Add("@ids", idList);

      DbConnectionManager.GetInstance().Execute(x =>
      {
        return x.Execute(sql, p);
      });
    }

    public static void UpdateMultipleURLAndOrder(IEnumerable<MarketItemAttachmentModel> attachments)
    {
      List<long> idList = new List<long>();
      DynamicParameters p = new DynamicParameters();

      string queryURL = "";
      string queryOrder = "";
      // index ties each url branch to its own @urlN parameter, in enumeration order.
      int index = 0;
      foreach (var attachment in attachments)
      {
        idList.Add(attachment.id);
        queryURL += $"WHEN id = {attachment.id} THEN @url{index} ";
        p.Add("@url" + index, attachment.url);
        queryOrder += $"WHEN id = {attachment.id} THEN {attachment.order} ";
        index++;
      }

      string sql = "UPDATE market_item_attachments SET `order` = (CASE " + queryOrder + " END), url = (CASE " + queryURL + " END) WHERE id IN @ids";
      p.Add("@ids", idList);

      DbConnectionManager.GetInstance().Execute(x =>
      {
        return x.Execute(sql, p);
      });
    }

    public static void DeleteMultiple(IEnumerable<long> IDList)
    {
      DynamicParameters p = new DynamicParameters();
      // Dapper expands the id sequence into the IN list.
      p.Add("@ids", IDList);

      DbConnectionManager.GetInstance().Execute(x =>
      {
        return x.Execute("DELETE FROM market_item_attachments WHERE id IN @ids;", p);
      });
    }
  }
}
