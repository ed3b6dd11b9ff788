using System;


namespace Commons.Server.Models
{
    /// <summary>
    /// Links a player and a game to a bag_id, identified by its own id.
    /// </summary>
    public class PlayerGameBagModel
    {
        #region prop
        public Int64 id { get; set; }
        public Int64 player_id { get; set; }
        public Int64 game_id { get; set; }
        public int bag_id { get; set; }
        #endregion
    }
}
