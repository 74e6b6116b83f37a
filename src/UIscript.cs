/*
 * Runs the in-level HUD: the pause, restart, win, victory and boss-life panels, the coin count and
 * scene changes. Other scripts reach it through the static instance set in Start. The restart
 * panel pauses time and flags an interstitial. A rewarded ad, reported through
 * AdCallerScript.watched and polled each frame, resumes play with health and position restored.
 * Restart reloads the current scene after rolling the score back to the level's starting value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIscript : MonoBehaviour
{


    public GameObject panelRestart;
    public GameObject pausePanel;
    public GameObject panelWin;
    public GameObject BossLifePanel;
    public GameObject VictoryPanel;
    public GameObject Panel;

    public Text coinsText;

    public static UIscript UIscript_INST;

    // Use this for initialization
    void Start()
    {
        UIscript_INST = this;
        UpdateCoinsText();
        // Reapplies the saved volume, or 1 when no value is stored, so the menu's mute choice
        // carries into levels.
        AudioListener.volume =  PlayerPrefs.GetFloat("sound",1);
    }

    // Update is called once per frame
    void Update()
    {
        if(AdCallerScript.watched)
        {
            // Cleared first so the reward is granted only once per watched ad.
            AdCallerScript.watched = false;
            Time.timeScale = 1;
            panelRestart.SetActive(false);
            Panel.SetActive(true);
            playerHealth.playerH.addHealth(25);
            playerController.playerINST.changePosition();
        }
    }

    public void pause()
    {
        Time.timeScale = 0;
        panelWin.SetActive(false);
        AdCallerScript.showInterstitial = true;
    }

    public void resume()
    {
        Time.timeScale = 1;
    }

    public void restart()
    {
        // The score is rolled back before the reload so the reloaded level starts from its saved
        // starting score.
        ScoreScript.score_INST.GetScoreInPrevious();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1;
        panelRestart.SetActive(false);
        panelWin.SetActive(false);
    }

    public void mainMenu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("mainmenu");
    }

    public void nextLevel()
    {
        Time.timeScale = 1;
        string currentLevelName = SceneManager.GetActiveScene().name;
        // Drops the first five characters of the scene name, so a scene named level1.2 yields 1.2.
        // nextLevelUnlock takes that form, and the load adds the prefix back.
        currentLevelName = currentLevelName.Substring(5);
        Debug.Log("hahahahha-----"+currentLevelName);
        string nextLevelName = playerPrefScript.playerPref_INST.nextLevelUnlock(currentLevelName);
        SceneManager.LoadScene("level"+nextLevelName);
    }

    public void ShowBossPanel(int badgeNum)
    {
        HideBadges();
        Debug.Log(badgeNum);
        BossLifePanel.transform.GetChild(badgeNum).gameObject.SetActive(true);
        Animator anim = BossLifePanel.GetComponent<Animator>();
        anim.SetBool("slideInHealth", true);
    }

    public void HideBadges()
    {
        // Only children 1 to 3 are badges; child 0 is left as it is.
        BossLifePanel.transform.GetChild(1).gameObject.SetActive(false);
        BossLifePanel.transform.GetChild(2).gameObject.SetActive(false);
        BossLifePanel.transform.GetChild(3).gameObject.SetActive(false);
    }

    public void HideBossPanel()
    {
        Animator anim = BossLifePanel.GetComponent<Animator>();
        anim.SetBool("slideInHealth", false);
    }

    public void Victory()
    {
        VictoryPanel.SetActive(true);
        Invoke("mainMenu",5f);
    }

    public void showRestartPanel()
    {
        panelRestart.SetActive(true);
        Panel.SetActive(false);
        AdCallerScript.showInterstitial = true;
        Time.timeScale = 0;
    }

    public void Continue()
    {
        AdCallerScript.watch = true;
    }

    public void UpdateCoinsText()
    {
        coinsText.text = PlayerPrefs.GetInt("coins") + string.Empty;
    }

}
