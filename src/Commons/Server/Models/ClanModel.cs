/*
 * Holds one clan's stored fields, together with integer constants for the ways of joining and for
 * member roles. It has no database or logic of its own, so the code that loads or saves clans
 * fills and reads these properties.
 */
using System;

namespace Commons.Server.Models
{
    public class ClanModel
    {
        #region
        /// <summary>
        /// Values meant for join_type; the property is a plain int, so nothing stops other numbers
        /// from being stored.
        /// </summary>
        public class JoinType
        {
            public const int IMMEDIATE = 0;
            public const int REQUEST = 1;
            public const int PRIVATE = 2;
        }
        /// <summary>
        /// The role constants are spaced apart (0, 800, 1000), and nothing in this class holds a
        /// member's role.
        /// </summary>
        public class Role
        {
            public const int NORMAL = 0;
            public const int SUB_MASTER = 800;
            public const int MASTER=1000;
        }
        #endregion
        #region prop
        public long id { get; set; }
        public long game_id { get; set; }
        public string name { get; set; }
        public string notice { get; set; }
        public string desc { get; set; }
        public int state { get; set; }
        public long master_player_id { get; set; }
        public long sub_master_player_id { get; set; }
        public int join_type { get; set; }
        public int players { get; set; }
        public int week_score { get; set; }
        public DateTime updated_at { get; set; }
        public DateTime created_at { get; set; }
        public string game_name { get; set; }

        /// <summary>
        /// Starts at 50 for each new instance unless a caller assigns another value.
        /// </summary>
        public int maxPlayers { get; set; } = 50;
        #endregion
    }
}
