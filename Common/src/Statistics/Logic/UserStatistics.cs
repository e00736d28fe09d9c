using UnityEngine;

namespace Statistics.Logic
{
    /// <summary>
    /// The player's statistics, stored in PlayerPrefs as finished games leave them.
    /// </summary>
    public static class UserStatistics
    {
        const string TOTAL_GAME_PLAYED = "TotalGamePlayed";
        const string TOTAL_GAME_WON = "TotalGameWon";
        const string BEST_REMAINING_CARDS = "BestRemainingCards";
        const string TOTAL_REMAINING_CARDS = "TotalRemainingCards";

        public static int GetTotalGamePlayed()
        {
            return PlayerPrefs.GetInt(TOTAL_GAME_PLAYED);
        }

        public static int GetTotalGameWon()
        {
            return PlayerPrefs.GetInt(TOTAL_GAME_WON);
        }

        /// <summary>
        /// Most cards left in the deck at a win.
        /// </summary>
        public static int GetBestRemainingCards()
        {
            return PlayerPrefs.GetInt(BEST_REMAINING_CARDS);
        }

        /// <summary>
        /// Games won per hundred played, 0 when none was played.
        /// </summary>
        public static float GetWinningPercentage()
        {
            int played = GetTotalGamePlayed();
            return played == 0 ? 0.0f : GetTotalGameWon() * 100.0f / played;
        }

        /// <summary>
        /// Cards left in the deck per game won, 0 when none was won.
        /// </summary>
        public static float GetAverageRemainingCards()
        {
            int won = GetTotalGameWon();
            return won == 0 ? 0.0f : (float)PlayerPrefs.GetInt(TOTAL_REMAINING_CARDS) / won;
        }

        public static void ResetStatistics()
        {
            PlayerPrefs.SetInt(TOTAL_GAME_PLAYED, 0);
            PlayerPrefs.SetInt(TOTAL_GAME_WON, 0);
            PlayerPrefs.SetInt(BEST_REMAINING_CARDS, 0);
            PlayerPrefs.SetInt(TOTAL_REMAINING_CARDS, 0);
        }
    }
}
