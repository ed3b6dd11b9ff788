/*
 * Maps game log rows, each with a numeric type, a text payload, two player ids and a creation
 * time. Trade entries can be rendered as readable text. GetTradeText parses text as JSON and lists
 * what each side of a trade gave. GameTradeLogData holds the trade's names and item lists as
 * strings.
 */
using System;
using System.Text;
using MoonSharp.Interpreter;
using Commons.Server;
using GameData;

namespace Commons.Server.Models {
    public class GameLogModel { 
        public long id { get; set; }
        public long game_id { get; set; }
        public int type { get; set; }
        public string text { get; set; }
        public long player_id_1 { get; set; }
        public long player_id_2 { get; set; }
        public DateTime created_at { get; set; }

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger
           (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static class Type
        {
            public const int TRADE = 1;
            public const int GM_COMMAND = 2;
        }

        /// <summary>
        /// Expects text with senderName, receiverName, senderItems and receiverItems, where each
        /// item has a dataID and a count. It prints one header line per direction, one line per
        /// item, and a blank line between the two sides.
        /// </summary>
        public string GetTradeText()
        {
            var json = JsonParser.ToParams(text);
            var sb = new StringBuilder();
            sb.AppendFormat("{0} => {1}\n", json["senderName"].AsString, json["receiverName"].AsString);
            foreach (var item in json["senderItems"].AsArray)
            {
                sb.AppendFormat("Item #{0} x {1}\n", item["dataID"].AsInt, item["count"].AsInt);
            }

            sb.AppendLine();
            sb.AppendFormat("{0} => {1}\n", json["receiverName"].AsString, json["senderName"].AsString);
            foreach (var item in json["receiverItems"].AsArray)
            {
                sb.AppendFormat("Item #{0} x {1}\n", item["dataID"].AsInt, item["count"].AsInt);
            }

            return sb.ToString();
        }
    }

    public class GameTradeLogData
    {
        public string senderName { get; set; }
        public string senderItems { get; set; }

        public string receiverName { get; set; }
        public string receiverItems { get; set; }
    }
}
