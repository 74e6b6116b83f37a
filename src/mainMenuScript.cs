/*
 * Runs the main menu: splash and button animations, world and level selection gated by PlayerPrefs
 * unlock keys, the shop panel, the coin display, rewarded-video coins, the sound toggle, and
 * Android share and store links. Start seeds default prefs on a first install. Level loading runs
 * as a coroutine that fills a loading meter. Unlock keys are level names such as 1.1, set to 1
 * when unlocked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mainMenuScript : MonoBehaviour
{

    public static mainMenuScript mainMenu_INST;
    public Button playBtn;
    public Animator lighteningEffectAnimator;
    public Animator buttonsAnimator;
    Animator animator;
    Animator CanvasAnimator;
    Animator ShopAnimator;
    public Text coinsText;

    //sound
    public Sprite SoundOn;
    public Sprite SoundOff;
    public GameObject SoundButton;

    //Rewarded Video
    public GameObject getMoreCoinsButton;
    public GameObject CoinsRewardedPanel;

    public GameObject start_panel;
    public GameObject world_selection;
    public GameObject gameart_panel;
    public GameObject loading_panel;
    public GameObject shop_panel;
    public Image loadingMeter;
    public GameObject[] worlds;
    /// <summary>
    /// Counts sound presses since this menu loaded; see toggleSound.
    /// </summary>
    int soundPresses;
    /// <summary>
    /// Unlock keys of each world's first level, indexed by the world number passed to
    /// world_selected.
    /// </summary>
    string[] worldsName = new string[] { "1.1", "1.2", "1.3", "1.4" };
    string[] levels = new string[] { "1.2", "1.3", "1.4", "2.1", "2.2", "2.3", "2.4", "3.1", "3.2", "3.3", "3.4", "4.1", "4.2", "4.3", "4.4" };
    // Use this for initialization
    void Start()
    {
        mainMenu_INST = this;
        // Checked before GameArtSplash clears the flag, so exactly one of the two animateButtons
        // calls is scheduled: 1 second here, or 5 seconds after the splash.
        if(!isFirstRunGlobal.isFirstOnRun)
        Invoke("animateButtons",1f);
        GameArtSplash();
        CanvasAnimator = GetComponent<Animator>();
        ShopAnimator = shop_panel.GetComponent<Animator>();
        animator = playBtn.GetComponent<Animator>();
        // Repeats every 10 seconds, starting after 2.
        InvokeRepeating("lighteningEffect",2f, 10f);
        // GetInt returns 0 when the key is absent, so this runs only on a fresh install and then
        // marks itself done.
        if (PlayerPrefs.GetInt("AppInstallRun") == 0)
        {
            InitializePrefs();
            PlayerPrefs.SetInt("AppInstallRun", 1);
        }
        RefreshCoinText();
    }
    
    /// <summary>
    /// Starting inventory: two of each charm, each category's selection and index, 50 max health, 3
    /// blade power, full sound and the first level unlocked.
    /// </summary>
    public void InitializePrefs()
    {
        Debug.Log("Initializing preferences");
        PlayerPrefs.SetInt("Life Charm",2);
        PlayerPrefs.SetInt("Savior Charm",2);
        PlayerPrefs.SetInt("Thunder Charm",2);

        PlayerPrefs.SetString("healthCategory","Life Charm");
        PlayerPrefs.SetString("powerCategory","Savior Charm");
        PlayerPrefs.SetString("magicCategory","Thunder Charm");

        PlayerPrefs.SetFloat("MaxHealth",50);
        PlayerPrefs.SetFloat("KunaiPower",3);

        PlayerPrefs.SetInt("healthCategoryIndex",0);
        PlayerPrefs.SetInt("powerCategoryIndex",0);
        PlayerPrefs.SetInt("magicCategoryIndex",0);

        PlayerPrefs.SetInt("extraCategoryIndex",0);
        PlayerPrefs.SetFloat("sound",1f);
        // Unlocks level 1.1, which is also world 1's key in worldsName.
        PlayerPrefs.SetInt("1.1",1);
    }

    public void RefreshCoinText()
    {
        coinsText.text = PlayerPrefs.GetInt("coins") + string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame so the button follows ad availability.
        if(AdCallerScript.availibleVideo)
        {
            getMoreCoinsButton.SetActive(true);
        }else
        {
            getMoreCoinsButton.SetActive(false);
        }
        // watched is a static flag that the in-level HUD also polls; whichever script sees it
        // clears it, and here it grants 500 coins.
        if(AdCallerScript.watched)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")+500);
            CoinsRewardedPanel.SetActive(true);
            RefreshCoinText();
            Invoke("hideCoinRewardedPanel",2f);
            AdCallerScript.watched = false;
        }
    }

    public void hideCoinRewardedPanel()
    {
        CoinsRewardedPanel.SetActive(false);
    }

    public void getMoreCoinsPressed()
    {
        AdCallerScript.watch = true;
    }
    void lighteningEffect()
    {
        lighteningEffectAnimator.SetTrigger("lighteningEffect");
    }

    public void play_clicked()
    {
        animator.SetBool("playClick", true);
        Debug.Log("Clickkkkk");
        // The one-second delay lets the play button's click animation run before the panels
        // switch.
        Invoke("play_delay", 1f);

    }
    public void shop_clicked()
    {

        shop_panel.SetActive(true);
        start_panel.SetActive(false);
        // Setting the bool to false, then to true 0.1 seconds later, gives the animator a fresh
        // change each time the shop opens.
        ShopAnimator.SetBool("isShopOpened", false);
        Invoke("shopAnimDelay", 0.1f);
    }

    public void shopAnimDelay()
    {
        ShopAnimator.SetBool("isShopOpened", true);
    }


    public void play_delay()
    {
        world_selection.SetActive(true);
        start_panel.SetActive(false);
    }

    public void world_selected(int world)
    {
        // All worlds are hidden first, so a locked world leaves world selection shown with no
        // world open.
        foreach (GameObject world2 in worlds)
        {
            world2.SetActive(false);
        }
        // worlds must line up with worldsName, index by index.
        if (PlayerPrefs.GetInt(worldsName[world]) == 1)
        {
            world_selection.SetActive(false);
            worlds[world].SetActive(true);
        }
    }

    public void back_btn_start()
    {
        foreach (GameObject world in worlds)
        {
            world.SetActive(false);
        }
        world_selection.SetActive(false);
        shop_panel.SetActive(false);
        start_panel.SetActive(true);
        if (animator != null)
        {
            animator.SetBool("playClick", false);

        }
    }

    public void back_btn_world()
    {
        foreach (GameObject world in worlds)
        {
            world.SetActive(false);
        }
        world_selection.SetActive(true);
    }
    public void level_Select(string levelName)
    {

        // Selecting a level whose key is not 1 does nothing.
        if (PlayerPrefs.GetInt(levelName) == 1)
        {
            StartCoroutine(LoadAsyncScene("level" + levelName));
            loading_panel.SetActive(true);
        }
    }
    IEnumerator LoadAsyncScene(string sceneName)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);

        while (!operation.isDone)
        {
            // Unity reports load progress up to 0.9 before activation, so dividing by 0.9 maps
            // that to a full bar; 0.45 becomes 0.5.
            float progress = Mathf.Clamp01(operation.progress / .9f);
            loadingMeter.fillAmount = progress;
            yield return null;
        }
    }

    public void GameArtSplash()
    {
        if (isFirstRunGlobal.isFirstOnRun)
        {
            gameart_panel.SetActive(true);
            Invoke("animateButtons",5f);
            isFirstRunGlobal.isFirstOnRun = false;
        }
    }
    public void animateButtons(){
        Debug.Log("shown");
        buttonsAnimator.SetBool("isButtonShown",true);
    }
    public void share()
    {
        string shareSubject = "Share App";
        // The shared text is the store page link built from this app's identifier.
        string shareMessage = "https://play.google.com/store/apps/details?id=" + Application.identifier;

        // Builds an Android send intent with a subject and text, wraps it in a chooser and starts
        // it from the current activity; these calls depend on the Android runtime.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), shareSubject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareMessage);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", jChooser);
    }

    public void MoreGames()
    {
        // Opens the store search for all apps under this app's company name.
        Application.OpenURL("market://search?q=pub:" + Application.companyName);
    }

    public void RateUs()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public void toggleSound()
    {
        // soundPresses starts at 0 on each menu load: odd presses mute, even presses restore, so the
        // first press always mutes.
        soundPresses++;
        SoundButton.GetComponent<Image>().sprite = SoundOff;
        AudioListener.volume = 0;
        if(soundPresses>1)
        {
            AudioListener.volume = 1;
            SoundButton.GetComponent<Image>().sprite = SoundOn;
            soundPresses = 0;
        }
        // Stored so UIscript applies the same volume in levels.
        PlayerPrefs.SetFloat("sound",AudioListener.volume);
    }
}
