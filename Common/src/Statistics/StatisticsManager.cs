/*
 * Holds the formatted numbers for the statistics screen in a lazily created ScriptableObject
 * singleton. UpdateStatistics rebuilds the Statistics list from the current UserStatistics totals
 * as five entries, each pairing a title localization key, a preformatted value string and an
 * extra-word key. Statistics stays null until UpdateStatistics runs, since nothing else assigns
 * it. After that it is a snapshot that does not follow later changes to UserStatistics.
 */
using System.Collections.Generic;

using Common;
using Statistics.Logic;

using UnityEngine;

namespace Statistics
{
    public class StatisticsManager : ScriptableObject
    {
        /// <summary>
        /// Static instance of the statistics manager. Our singleton.
        /// </summary>
        static StatisticsManager m_instance;

        /// <summary>
        /// Constants
        /// </summary>
        public const int STAT_ELEMENT_COUNT = 5;

        //-------------------------------
        // Getters and Setters
        //-------------------------------

        #region Getters and Setters

        /// <summary>
        /// Instance getter and setter.
        /// </summary>
        public static StatisticsManager Instance
        {
            get
            {
                // Uses Unity's null comparison, so a destroyed instance is replaced by a fresh one
                // as well.
                if (m_instance == null)
                {
                    m_instance = ScriptableObject.CreateInstance(
                       typeof(StatisticsManager)) as StatisticsManager;
                }

                return m_instance;
            }
        }

        #endregion

        //-------------------------------
        // Statistic Value Getters and Setters
        //-------------------------------

        #region Statistic
        public List<StatElement> Statistics;
        #endregion

        //-------------------------------
        // Methods
        //-------------------------------

        #region Object and Game Flow State Stuff to Init and Setup Game
        private StatisticsManager()
        {
        }
        #endregion //Object and Game States

        #region Game Logic Methods

        void CreateStatistics()
        {
            // Order matters, because the statistics screen fills row n from entry n. "n1" and "n2"
            // give one and two decimals with culture group separators, so 3.456 becomes "3.46".
            Statistics = new List<StatElement>
                {
                new StatElement("TotalPlayedId", UserStatistics.GetTotalGamePlayed().ToString(), "GamesId"),
                new StatElement("TotalWonId", UserStatistics.GetTotalGameWon().ToString(), "GamesId"),
                new StatElement("WinningRatioId", UserStatistics.GetWinningPercentage().ToString("n1"), "%"),
                new StatElement("BestRemainingId", UserStatistics.GetBestRemainingCards().ToString(), "CardsId"),
                new StatElement("AverageRemainingId", UserStatistics.GetAverageRemainingCards().ToString("n2"), "CardsId")
            };
        }

        public void UpdateStatistics()
        {
            CreateStatistics();
        }
        #endregion //Game Logic Methods
    }
}
