/*
 * Defines a FluentMigrator migration whose Up creates nine tables: players, games, per-player game
 * data, daily per-player game rows, clan ranks, market attachments, player items, guestbook
 * entries and ad rewards. The runner calls Up once for a database that has not recorded this
 * migration number and records it afterwards. Most numeric columns default to 0, and timestamps
 * default to the current UTC time on insert. Text columns are mostly nullable.
 */
using FluentMigrator;

namespace Dialogs
{
  /// <summary>
  /// The migration number orders this migration among others; the runner applies pending ones in
  /// ascending order.
  /// </summary>
  [Migration(20180101L)]
  public class CreateBaseTables20180101 : Migration
  {
    public override void Up()
    {
      // id is an auto-incrementing 64-bit key, and money counters are 64-bit. Every other column
      // is nullable or defaulted, so a player row can be inserted without any explicit values.
      this.Create.Table("players")
        .WithColumn("id").AsInt64().PrimaryKey().Identity()
        .WithColumn("sns_id").AsString().Nullable()
        .WithColumn("secret").AsString().Nullable()
        .WithColumn("name").AsString().Nullable()
        .WithColumn("cash_money").AsInt64().WithDefaultValue(0)
        .WithColumn("cash_money_promotion").AsInt64().WithDefaultValue(0)
        .WithColumn("earn_cash_money").AsInt64().WithDefaultValue(0)
        .WithColumn("last_earn_cash_money").AsInt64().WithDefaultValue(0)
        .WithColumn("login_token").AsString().Nullable()
        .WithColumn("language").AsString().Nullable()
        .WithColumn("email").AsString().Nullable()
        .WithColumn("email_verified").AsInt32().WithDefaultValue(0)
        .WithColumn("mobile_number").AsString().Nullable()
        .WithColumn("gm_level").AsInt32().WithDefaultValue(0)
        .WithColumn("state").AsInt32().WithDefaultValue(0)
        .WithColumn("allow_follows").AsBoolean().WithDefaultValue(false)
        .WithColumn("job").AsInt32().WithDefaultValue(0)
        .WithColumn("level").AsInt32().WithDefaultValue(0)
        .WithColumn("server_id").AsInt64().WithDefaultValue(0)
        .WithColumn("option_push").AsInt32().WithDefaultValue(0)
        .WithColumn("push_token").AsString().Nullable()
        .WithColumn("updated_at").AsDateTime().WithDefault(SystemMethods.CurrentUTCDateTime)
        .WithColumn("created_at").AsDateTime().WithDefault(SystemMethods.CurrentUTCDateTime);

      // unique_id carries a unique constraint while staying nullable. player_id defaults to 0 and
      // has no foreign key, so nothing here ties a game to an existing player.
      this.Create.Table("games")
        .WithColumn("id").AsInt64().PrimaryKey().Identity()
        .WithColumn("player_id").AsInt64().WithDefaultValue(0)
        .WithColumn("unique_id").AsString().Nullable().Unique()
        .WithColumn("package_name_postfix").AsString().Nullable()
        .WithColumn("name").AsString().Nullable()
        .WithColumn("desc").AsString().Nullable()
        .WithColumn("type").AsInt32().WithDefaultValue(0)
        .WithColumn("studio_type").AsInt32().WithDefaultValue(0)
        .WithColumn("version").AsInt32().WithDefaultValue(0)
        .WithColumn("beta_version").AsInt32().WithDefaultValue(0)
        .WithColumn("status").AsInt32().WithDefaultValue(0)
        .WithColumn("inspection_status").AsInt32().WithDefaultValue(0)
        .WithColumn("secret").AsString().Nullable()
        .WithColumn("encrypted_type").AsInt32().WithDefaultValue(0)
        .WithColumn("data").AsBinary().Nullable()
        .WithColumn("analytics_data").AsString().Nullable()
        .WithColumn("earn_cash_money").AsInt64().WithDefaultValue(0)
        .WithColumn("last_earn_cash_money").AsInt64().WithDefaultValue(0)
        .WithColumn("updated_at").AsDateTime().WithDefault(SystemMethods.CurrentUTCDateTime)
        .WithColumn("created_at").AsDateTime().WithDefault(SystemMethods.CurrentUTCDateTime);

      // PrimaryKey on both player_id and game_id forms one composite key, so each player has at
      // most one row per game. The three notification options default to true.
      this.Create.Table("player_games")
        .WithColumn("player_id").AsInt64().PrimaryKey()
        .WithColumn("game_id").AsInt64().PrimaryKey()
        .WithColumn("clan_id").AsInt64().WithDefaultValue(0)
        .WithColumn("data").AsBinary().Nullable()
        .WithColumn("game_money").AsInt64().WithDefaultValue(0)
        .WithColumn("trade_money").AsInt64().WithDefaultValue(0)
        .WithColumn("option_update_notification").AsBoolean().WithDefaultValue(true)
        .WithColumn("option_event_notification").AsBoolean().WithDefaultValue(true)
        .WithColumn("option_reward_notification").AsBoolean().WithDefaultValue(true)
        .WithColumn("ban_memo").AsString().Nullable()
        .WithColumn("connected_at").AsDateTime().WithDefault(SystemMethods.CurrentUTCDateTime)
        .WithColumn("created_at").AsDateTime().WithDefault(SystemMethods.CurrentUTCDateTime);

      // Uses the same composite player and game key as player_games, so it also holds one row per
      // pair.
      this.Create.Table("player_games_daily")
        .WithColumn("player_id").AsInt64().PrimaryKey()
        .WithColumn("game_id").AsInt64().PrimaryKey()
        .WithColumn("slot").AsInt32().WithDefaultValue(0)
        .WithColumn("day").AsInt32().WithDefaultValue(0)
        .WithColumn("updated_at").AsDateTime().WithDefault(SystemMethods.CurrentUTCDateTime);

      // Has no primary key or unique constraint, so the schema does not prevent several rows with
      // the same game, clan, type and yearweek.
      this.Create.Table("clan_ranks")
        .WithColumn("game_id").AsInt64()
        .WithColumn("clan_id").AsInt64()
        .WithColumn("type").AsInt32()
        .WithColumn("value").AsInt64().WithDefaultValue(0)
        .WithColumn("yearweek").AsInt32().WithDefaultValue(0)
        .WithColumn("updated_at").AsDateTime().WithDefault(SystemMethods.CurrentUTCDateTime);

      // FluentMigrator columns are NOT NULL unless marked Nullable, so market_item_id, which also
      // has no default, must be supplied on every insert.
      this.Create.Table("market_item_attachments")
        .WithColumn("id").AsInt64().PrimaryKey().Identity()
        .WithColumn("market_item_id").AsInt64()
        .WithColumn("order").AsInt64().WithDefaultValue(0)
        .WithColumn("url").AsString().Nullable()
        .WithColumn("updated_at").AsDateTime().WithDefault(SystemMethods.CurrentUTCDateTime)
        .WithColumn("created_at").AsDateTime().WithDefault(SystemMethods.CurrentUTCDateTime);

      // player_id and shop_item_id are required, since neither is nullable or defaulted; both
      // timestamps are filled on insert.
      this.Create.Table("player_items")
        .WithColumn("id").AsInt64().PrimaryKey().Identity()
        .WithColumn("player_id").AsInt64()
        .WithColumn("shop_item_id").AsInt64()
        .WithColumn("updated_at").AsDateTime().WithDefault(SystemMethods.CurrentUTCDateTime)
        .WithColumn("created_at").AsDateTime().WithDefault(SystemMethods.CurrentUTCDateTime);

      // Only created_at is stamped, so a guestbook row keeps no update time.
      this.Create.Table("player_guestbooks")
        .WithColumn("id").AsInt64().PrimaryKey().Identity()
        .WithColumn("player_id").AsInt64()
        .WithColumn("text").AsString().Nullable()
        .WithColumn("created_at").AsDateTime().WithDefault(SystemMethods.CurrentUTCDateTime);

      // reward_key is a required string and quantity defaults to 0. Without a key, repeated
      // rewards for the same player and reward_key are stored as separate rows.
      this.Create.Table("player_ad_rewards")
        .WithColumn("player_id").AsInt64()
        .WithColumn("reward_key").AsString()
        .WithColumn("quantity").AsInt32().WithDefaultValue(0)
        .WithColumn("created_at").AsDateTime().WithDefault(SystemMethods.CurrentUTCDateTime);
    }

    public override void Down()
    {
    }
  }
}
