// The level UI: pause, death, continue, next level and the score.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
    static UIscript UI => UIscript.UIscript_INST;

    [Fact]
    public void PauseFreezesAndAsksForAnInterstitialResumeAndMainMenuRestartTime()
    {
        Play.Load("level1.1");
        // The coins pref is read when a level opens, so the scene is reopened before the text is
        // checked.
        PlayerPrefs.SetInt("coins", 40);
        Play.Open("level1.1");
        Assert.Equal("40", UI.coinsText.text);
        UI.panelWin.SetActive(true);
        // pause sets the time scale to 0 and hides the win panel even if it was showing.
        UI.pause();
        Assert.Equal(0f, Time.timeScale);
        Assert.False(UI.panelWin.activeSelf);
        // The interstitial request shows up as console output on the frame after the pause.
        Assert.Contains("Ad shown: video", Play.Printed(() => Engine.Frame()));
        UI.resume();
        Assert.Equal(1f, Time.timeScale);
        UI.pause();
        // Going to the main menu from pause restores a time scale of 1 before the menu scene runs.
        UI.mainMenu();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("mainmenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DeathShowsTheRestartPanelAndRestartReplaysFromTheStartingScore()
    {
        Play.Load("level1.1");
        // Points from a first run are carried into the reopened level, so the starting score is
        // read after Open.
        ScoreScript.score_INST.IncrementScore(7);
        Play.Open("level1.1");
        int startingScore = Play.Score();
        ScoreScript.score_INST.IncrementScore(10);
        // Damage of 50 uses up all 50 health: the restart panel replaces the main panel, time
        // stops, and an interstitial is flagged.
        playerHealth.playerH.addDamage(50f);
        Assert.True(UI.panelRestart.activeSelf);
        Assert.False(UI.Panel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(AdCallerScript.showInterstitial);

        // Restart reloads the level; the 10 points earned in it are dropped and the score returns
        // to the level's starting value.
        UI.restart();
        Engine.Frame();
        Assert.Equal("level1.1", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(UI.panelRestart.activeSelf);
        Assert.Equal(startingScore, Play.Score());

        // Falling into the fall zone counts as a death as well.
        Play.Touch("FallZone", "OnTriggerEnter2D", "Character");
        Assert.True(UI.panelRestart.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void WatchedAdRevivesWithTwentyFiveHealthAtTheStartOncePerAd()
    {
        Play.Load("level1.1");
        GameObject character = GameObject.Find("Character");
        character.transform.position = new Vector3(7f, -5f);
        playerHealth.playerH.addDamage(50f);
        // Load sets the ad result to Finished, so Continue counts as a watched ad and revives the
        // character.
        UI.Continue();
        Engine.Frame();
        Assert.Equal(25f, playerHealth.playerH.currentHealth);
        // The revived character is put back at the level start, (0, 0), not where it died.
        Assert.Equal(new Vector3(0f, 0f), character.transform.position);
        Assert.False(UI.panelRestart.activeSelf);
        Assert.True(UI.Panel.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        // Losing the 25 revived health ends in the restart panel again, with no second automatic
        // revive.
        playerHealth.playerH.addDamage(25f);
        Play.Run(0.1f);
        Assert.True(UI.panelRestart.activeSelf);
    }

    [Fact]
    public void NextLevelUnlocksAndLoadsTheFollowingLevel()
    {
        Play.Load("level1.1");
        // nextLevel writes 1 to the next level's key and loads that level.
        UI.nextLevel();
        Assert.Equal("level1.2", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("1.2"));
        Play.Open("level1.4");
        // After level1.4 the next level is the first of world 2, level2.1.
        UI.nextLevel();
        Assert.Equal("level2.1", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("2.1"));
    }

    [Fact]
    public void ScoreShowsAndSavesAndHighScoreNeverFalls()
    {
        Play.Load("level1.1");
        ScoreScript.score_INST.IncrementScore(7);
        Play.Open("level1.1");
        ScoreScript score = ScoreScript.score_INST;
        int start = Play.Score();
        score.IncrementScore(10);
        // Each increment updates the on-screen text and saves the Score pref.
        Assert.Equal("Score: " + (start + 10), GameObject.Find("Score").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(start + 10, PlayerPrefs.GetInt("Score"));
        Assert.Equal(start + 10, PlayerPrefs.GetInt("HighScore"));
        // A stored high score above the current score is not lowered by later increments.
        PlayerPrefs.SetInt("HighScore", start + 1000);
        score.IncrementScore(5);
        Assert.Equal(start + 15, PlayerPrefs.GetInt("Score"));
        Assert.Equal(start + 1000, PlayerPrefs.GetInt("HighScore"));
        // GetScoreInPrevious shows the score from when the level opened, without this level's 15
        // points.
        score.GetScoreInPrevious();
        Assert.Equal("Score: " + start, GameObject.Find("Score").GetComponent<UnityEngine.UI.Text>().text);
    }
}
