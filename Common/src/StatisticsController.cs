/*
 * Drives the statistics screen. On Start it copies the StatisticsManager entries into the panel's
 * child objects and stretches the panel to its anchors. A reset click spawns a confirmation window
 * over a dark background supplied by MainMenuController. The window's callback either wipes
 * UserStatistics and rewrites the value texts in place, or cancels. In both cases the window and
 * background then animate out, and m_isAnimating blocks clicks and choices while a show or hide
 * coroutine runs.
 */
using MainMenu;
using Statistics;
using Statistics.Logic;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Localization;
using Common.MultiResolution;
using Common;
using Common.Menu;

public class StatisticsController : MonoBehaviour
{

    //---------------------
    // Variables
    //---------------------

    #region Attributes

    [SerializeField]
    public Transform m_statisticsPanel;

    [SerializeField]
    public MainMenuController m_mainMenuController;

    /// <summary>
    /// Set when the reset window is spawned and never cleared here, so IsResetStatsWindowOpen
    /// reports open unless the object has been destroyed, which Unity's equality treats as null.
    /// </summary>
    Transform m_confirmationWindow;

    /// <summary>
    /// True while a show or hide animation runs; clicks and choices are ignored then.
    /// </summary>
    bool m_isAnimating;

    #endregion

    //---------------------
    // Methods
    //---------------------

    #region Initialization

    private void Start()
    {
        // Indexes StatisticsManager.Instance.Statistics, so UpdateStatistics must have filled that
        // list beforehand.
        FillStatisticsPanel();

        m_statisticsPanel.localScale = MultiResolutionConstants.GenericPanelScale;
        m_statisticsPanel.GetComponent<RectTransform>().offsetMin = new Vector2(0.0f, 0.0f);
        m_statisticsPanel.GetComponent<RectTransform>().offsetMax = new Vector2(0.0f, 0.0f);
    }

    #endregion

    #region Logic

    public void ExecuteBack()
    {
        // An Android back press while the reset window exists counts as cancelling it.
        if (Global.AndroidBackPressed && m_confirmationWindow != null)
        {
            OnResetStatisticsChoice(false);
        }
    }

    #endregion

    #region Getter and Setters

    public bool IsResetStatsWindowOpen()
    {
        return m_confirmationWindow != null;
    }

    public void SetMainMenuController(MainMenuController mmc)
    {
        m_mainMenuController = mmc;
    }

    #endregion

    #region Inner Methods

    void FillStatisticsPanel()
    {
        // Row i of StatisticsGroup takes entry i of the manager's list, so the hierarchy needs at
        // least five rows in that order.
        for (int i = 0; i < StatisticsManager.STAT_ELEMENT_COUNT; i++)
        {
            // Get title, value and extra word.
            Transform statsElementTitle = m_statisticsPanel.GetChild(0).Find("StatisticsGroup").GetChild(i).GetChild(0);
            Transform statsElementValue = m_statisticsPanel.GetChild(0).Find("StatisticsGroup").GetChild(i).Find("Cell").Find("Value");
            Transform statsElementExtra = m_statisticsPanel.GetChild(0).Find("StatisticsGroup").GetChild(i).Find("Cell").Find("Word");

            // Title text.
            LocalizeText localizeTitle = statsElementTitle.gameObject.AddComponent<LocalizeText>();
            // Each call adds a new LocalizeText component, so filling the panel twice stacks
            // components on the same object.
            localizeTitle.LocalizationKey = StatisticsManager.Instance.Statistics[i].Title;
            localizeTitle.Refresh();

            // Value text.
            statsElementValue.GetComponent<Text>().text = StatisticsManager.Instance.Statistics[i].Value;

            // Extra text.
            LocalizeText localizeExtra = statsElementExtra.gameObject.AddComponent<LocalizeText>();
            localizeExtra.LocalizationKey = StatisticsManager.Instance.Statistics[i].ExtraWord;
            localizeExtra.Refresh();
        }
    }

    #endregion

    #region OnClick

    public void OnResetStatisticsClick()
    {
        // Ignored mid-animation, so a second click cannot spawn another window while one is still
        // appearing.
        if (!m_isAnimating)
        {
            // Create Black fullscreen background
            m_mainMenuController.CreateDarkBackground();

            // Create statistics confirmation window.
            m_confirmationWindow = MenuElementSpawner.CreateConfirmationWindow(m_statisticsPanel.parent, LocalizationManager.Instance.GetString("ResetStatisticsConfirmationId"), OnResetStatisticsChoice);

            StartCoroutine(ShowResetStatisticsWindow(true));
        }
    }

    /// <summary>
    /// Callback handed to the confirmation window; a choice made before the show animation ends is
    /// dropped.
    /// </summary>
    void OnResetStatisticsChoice(bool confirmReset)
    {
        if (!m_isAnimating)
        {
            // The manager's Statistics list keeps the old strings after a reset until
            // UpdateStatistics runs again.
            if (confirmReset)
            {
                // Set all statistics to null.
                UserStatistics.ResetStatistics();

                // Refresh the statistics panel info, all values zero.
                RefreshValuesInStatsPanel(m_statisticsPanel.GetChild(0).Find("StatisticsGroup"));
            }
            else
            {
                // Consumes the Android back flag so the same press is not handled again.
                Global.AndroidBackPressed = false;
            }

            StartCoroutine(ShowResetStatisticsWindow(false));
        }
    }

    /// <summary>
    /// The dark background animates alongside, but only the window animation is awaited before the
    /// flag clears.
    /// </summary>
    IEnumerator ShowResetStatisticsWindow(bool show)
    {
        m_isAnimating = true;
        
        StartCoroutine(m_mainMenuController.ShowDarkBackground(show));
        yield return StartCoroutine(m_mainMenuController.ShowWindow(show, m_confirmationWindow));

        m_isAnimating = false;
    }

    void RefreshValuesInStatsPanel(Transform statsGroup)
    {
        // Go through each statistic and update values.
        foreach (Transform currStat in statsGroup)
        {
            // Get name to check the statistic, remove index.
            var childName = currStat.GetChild(0).name;
            // Drops the last two characters, so a name like "TotalWon01" matches "TotalWon"; a
            // name shorter than two characters makes Remove throw.
            var name = childName.Remove(childName.Length - 2);

            // Get the new value.
            string newVal = string.Empty;

            switch (name)
            {
                case "TotalPlayed":
                    newVal = UserStatistics.GetTotalGamePlayed().ToString();
                    break;
                case "TotalWon":
                    newVal = UserStatistics.GetTotalGameWon().ToString();
                    break;
                case "WinningRatio":
                    newVal = UserStatistics.GetWinningPercentage().ToString("n1");
                    break;
                case "BestRemaining":
                    newVal = UserStatistics.GetBestRemainingCards().ToString();
                    break;
                case "AverageRemaining":
                    newVal = UserStatistics.GetAverageRemainingCards().ToString("n2");
                    break;
                // Unmatched rows keep an empty string, which blanks their value. The write below
                // assumes child 1 is the Cell and its first child is the Value text.
                default:
                    break;
            }

            // Refresh the value.
            currStat.GetChild(1).GetChild(0).GetComponent<Text>().text = newVal;
        }
    }

    #endregion
}
