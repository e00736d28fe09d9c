/*
 * Stores four counts in PlayerPrefs, recomputes StatisticsManager's figures, and builds a main
 * menu whose statistics panel has one row per title, with a Value and a Word text under Cell. The
 * StatisticsController fills those rows. The tests then open the reset window, answer it with Yes,
 * No or the Android back key, and read back the rows and the stored counts. Waiting five frames of
 * 0.1 s after each action lets the window finish opening or closing. PlayerPrefs and the back flag
 * are static, so the constructor stores fresh counts and clears the flag before each test.
 */
using System.Linq;
using Common;
using MainMenu;
using Statistics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StatisticsTests
{
    /// <summary>
    /// Names of the title texts, in row order.
    /// </summary>
    static readonly string[] s_titles = { "TotalPlayed01", "TotalWon02", "WinningRatio03", "BestRemaining04", "AverageRemaining05" };
    /// <summary>
    /// Derived from the stored counts: 4 wins out of 10 games is 40.0%, and 30 remaining cards over
    /// 4 wins averages 7.50.
    /// </summary>
    static readonly string[] s_shown = { "Games played|10|games", "Games won|4|games", "Winning ratio|40.0|%", "Best remaining cards|12|cards", "Average remaining cards|7.50|cards" };

    readonly MainMenuController m_menu;
    readonly Transform m_group;
    readonly StatisticsController m_controller;

    public StatisticsTests()
    {
        // The counts are stored and recomputed before the screen is built, so the first frame
        // already shows these figures.
        Store(10, 4, 12, 30);
        StatisticsManager.Instance.UpdateStatistics();
        m_menu = Scene.Create("MainMenu", null).AddComponent<MainMenuController>();
        Transform panel = Scene.Create("StatisticsPanel", m_menu.transform).transform;
        m_group = Scene.Create("StatisticsGroup", Scene.Create("Content", panel).transform).transform;
        foreach (string title in s_titles)
        {
            Transform row = Scene.Create("Row", m_group).transform;
            Scene.Create(title, row).AddComponent<Text>();
            Transform cell = Scene.Create("Cell", row).transform;
            Scene.Create("Value", cell).AddComponent<Text>();
            Scene.Create("Word", cell).AddComponent<Text>();
        }
        m_controller = Scene.Create("StatisticsController", m_menu.transform).AddComponent<StatisticsController>();
        m_controller.m_statisticsPanel = panel;
        m_controller.SetMainMenuController(m_menu);
        // The flag is static, so it is cleared here; otherwise a back press left over from another
        // test could close the window.
        Global.AndroidBackPressed = false;
        Scene.RunFrames(1);
    }

    static void Store(int played, int won, int best, int remaining)
    {
        PlayerPrefs.SetInt("TotalGamePlayed", played);
        PlayerPrefs.SetInt("TotalGameWon", won);
        PlayerPrefs.SetInt("BestRemainingCards", best);
        PlayerPrefs.SetInt("TotalRemainingCards", remaining);
    }

    string[] Rows()
    {
        // One string per row: the title, value and unit joined by "|", in the same form as
        // s_shown.
        return m_group.Cast<Transform>().Select(row => string.Join("|", row.GetChild(0).GetComponent<Text>().text, row.Find("Cell").Find("Value").GetComponent<Text>().text, row.Find("Cell").Find("Word").GetComponent<Text>().text)).ToArray();
    }

    void Choose(string button)
    {
        // The window exists under the menu only after a reset has been requested, so it is looked
        // up by name each time.
        m_menu.transform.Find("ConfirmationWindow").Find(button).GetComponent<Button>().onClick.Invoke();
        Scene.RunFrames(5);
    }

    void OpenReset()
    {
        m_controller.OnResetStatisticsClick();
        Scene.RunFrames(5);
    }

    [Fact]
    public void TheScreenShowsTheStoredStatistics()
    {
        Assert.Equal(s_shown, Rows());
    }

    [Fact]
    public void YesResetsEveryStatisticToZero()
    {
        OpenReset();
        Assert.True(m_controller.IsResetStatsWindowOpen());
        // After five frames the window is at full scale, with a background at 0.7 alpha behind it.
        Assert.Equal(Vector3.one, m_menu.transform.Find("ConfirmationWindow").localScale);
        Assert.Equal("Reset all statistics?", m_menu.transform.Find("ConfirmationWindow").Find("Message").GetComponent<Text>().text);
        Assert.Equal(0.7f, m_menu.transform.Find("DarkBackground").GetComponent<Image>().color.a);

        Choose("Yes");
        Assert.False(m_controller.IsResetStatsWindowOpen());
        // Yes removes the background and sets every figure and every stored count to zero.
        Assert.Null(m_menu.transform.Find("DarkBackground"));
        Assert.Equal(new[] { "Games played|0|games", "Games won|0|games", "Winning ratio|0.0|%", "Best remaining cards|0|cards", "Average remaining cards|0.00|cards" }, Rows());
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { "TotalGamePlayed", "TotalGameWon", "BestRemainingCards", "TotalRemainingCards" }.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void NoAndTheBackKeyCloseTheWindowUnchanged()
    {
        OpenReset();
        Choose("No");
        Assert.False(m_controller.IsResetStatsWindowOpen());

        OpenReset();
        // The back key is signalled through the static flag; ExecuteBack is expected to close the
        // window and clear the flag.
        Global.AndroidBackPressed = true;
        m_controller.ExecuteBack();
        Scene.RunFrames(5);
        Assert.False(m_controller.IsResetStatsWindowOpen());
        Assert.False(Global.AndroidBackPressed);
        Assert.Equal(s_shown, Rows());
        Assert.Equal(10, PlayerPrefs.GetInt("TotalGamePlayed"));
    }

    [Fact]
    public void ClicksWhileTheWindowAnimatesAreIgnored()
    {
        // The second click comes while the window is still opening and must not create a second
        // window; the Yes click comes before any frame has run and must be ignored too.
        m_controller.OnResetStatisticsClick();
        m_controller.OnResetStatisticsClick();
        Choose("Yes");
        Assert.Single(m_menu.transform.Cast<Transform>(), child => child.name == "ConfirmationWindow");
        Assert.Equal(10, PlayerPrefs.GetInt("TotalGamePlayed"));
    }

    [Fact]
    public void TheRatiosAreZeroWithNoGamePlayedOrWon()
    {
        Store(0, 0, 0, 0);
        StatisticsManager.Instance.UpdateStatistics();
        // Index 2 holds the winning ratio and index 4 the average; with no games played, both stay
        // at zero.
        Assert.Equal(new[] { "0.0", "0.00" }, new[] { StatisticsManager.Instance.Statistics[2].Value, StatisticsManager.Instance.Statistics[4].Value });

        // Games played but none won still give zeros: the average shows 0.00 when there are no
        // wins to divide by.
        Store(5, 0, 0, 0);
        StatisticsManager.Instance.UpdateStatistics();
        Assert.Equal(new[] { "0.0", "0.00" }, new[] { StatisticsManager.Instance.Statistics[2].Value, StatisticsManager.Instance.Statistics[4].Value });
    }
}
