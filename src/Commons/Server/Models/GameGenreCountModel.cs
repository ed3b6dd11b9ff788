/*
 * Pairs a genre number with a count for that genre.
 */
namespace Commons.Server.Models
{
    public class GameGenreCountModel
    {
        #region prop
        public int genre;
        public int count;
        #endregion
    }
}
