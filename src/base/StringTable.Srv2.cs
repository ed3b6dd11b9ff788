using System;

namespace Localization {
	internal partial class StringTable {
		public static String ExchangeItemBought() { return "Center_Exchange_Bought_Item"; }
		public static String ExchangeItemSold() { return "Center_Exchange_Sold_Item"; }
		public static String ExchangeOverRecommendPrice() { return "Center_Cannot_PutExchangeItem_MaxPrice"; }
		public static String GetMaxHpKey() { return "maxHP"; }
		public static String GetMaxMpKey() { return "maxMP"; }
		public static String GetString462() { return "<log4net><appender name=\"Console\" type=\"log4net.Appender.ConsoleAppender\"><layout type=\"log4net.Layout.PatternLayout\"><conversionPattern value=\"%date %-5level %logger - %message%newline\" /></layout></appender><root><level value=\"INFO\" /><appender-ref ref=\"Console\" /></root></log4net>"; }
		public static String GetString463() { return "TestServer.db"; }
		public static String GetString464() { return "Data Source="; }
		public static String GetString465() { return ";Version=3;"; }
		public static String GetString466() { return "/config "; }
		public static String GetString467() { return "/exit"; }
		public static String GetString468() { return "/globaldata"; }
		public static String GetString469() { return "/globalevent"; }
		public static String GetString470() { return "games"; }
		public static String GetString471() { return "genre"; }
		public static String GetString472() { return "player_mails"; }
		public static String GetString473() { return "mail_id"; }
		public static String GetString474() { return "game_id"; }
		public static String GetString475() { return "player_id"; }
		public static String GetString476() { return "sender_id"; }
		public static String GetString477() { return "item_data_id"; }
		public static String GetString478() { return "item_count"; }
		public static String GetString479() { return "data"; }
		public static String GetString480() { return "read_at"; }
		public static String GetString481() { return "created_at"; }
		public static String GetString482() { return "player_games"; }
		public static String GetString483() { return "job"; }
		public static String GetString484() { return "game_ranks"; }
		public static String GetString485() { return "yearweek"; }
		public static String GetString486() { return "main"; }
		public static String GetString487() { return "player_exchange_items"; }
		public static String GetString488() { return "item_id"; }
		public static String GetString489() { return "item_category"; }
		public static String GetString490() { return "item_order"; }
		public static String GetString491() { return "item_grade"; }
		public static String GetString492() { return "item_level"; }
		public static String GetString493() { return "settlement_amount"; }
		public static String GetString494() { return "sub_state"; }
		public static String GetString495() { return "delete_type"; }
		public static String GetString496() { return "until_at"; }
		public static String GetString497() { return "updated_at"; }
		public static String GetString498() { return "game_storages"; }
		public static String GetString499() { return "storage_id"; }
		public static String GetString500() { return "player_games_daily"; }
		public static String GetString501() { return "ban_until_at"; }
		public static String GetWeightKey() { return "percent"; }
		public static String mso() { return "server.id"; }
		public static String msp() { return "game.id"; }
		public static String msq() { return "server.port"; }
		public static String msr() { return "server.debug"; }
		public static String mss() { return "container"; }
		public static String mst() { return "db.host"; }
		public static String msu() { return "db.user_id"; }
		public static String msv() { return "db.user_password"; }
		public static String msw() { return "db.name"; }
		public static String msx() { return "redis.host"; }
		public static String msy() { return "redis.password"; }
		public static String msz() { return "io.netty.allocator.numHeapArenas"; }
		public static String mta() { return "io.netty.allocator.numDirectArenas"; }
		public static String mtb() { return "Server Debug = "; }
		public static String mtc() { return "isContainer = "; }
		public static String mtd() { return "Server ID = "; }
		public static String mte() { return "Game ID = "; }
		public static String mtf() { return "Server Port = "; }
		public static String mtg() { return "Redis Host = "; }
		public static String mvl() { return "Server certificate error: {0} ({1})"; }
		public static String mvm() { return "Network server listening on port "; }
		public static String mvn() { return " (TCP)."; }
		public static String mvo() { return "First chance exception"; }
		public static String mvp() { return "2"; }
		public static String mvq() { return "Failed to process a packet"; }
		public static String mvr() { return "Exception caught in the client channel"; }
		public static String mvt() { return "Hello"; }
		public static String mvv() { return " seconds until the game starts!"; }
		public static String mvw() { return "127.0.0.1:5000"; }
		public static String mvx() { return "The game will start shortly!"; }
		public static String peo() { return "handler"; }
		public static String pvx() { return "framing-dec"; }
		public static String pvy() { return "protobuf-decoder"; }
		public static String pvz() { return "framing-enc"; }
		public static String pwa() { return "protobuf-encoder"; }
		public static String pwb() { return "protobuf-extension-encoder"; }
		public static String pwc() { return "flush-batch"; }
		public static String pwd() { return "Unobserved task exception"; }
	}
}
