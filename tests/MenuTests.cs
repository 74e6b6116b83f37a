// The main menu and the rules that it rests on.
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static mainMenuScript Menu => mainMenuScript.mainMenu_INST;

    [Fact]
    public void MenuStartShowsSplashOnceWritesDefaultsOnceAndFiresLightening()
    {
        // With the first-run flag set, the menu shows the splash panel and writes the default
        // prefs checked below.
        isFirstRunGlobal.isFirstOnRun = true;
        Play.Load("mainmenu");
        Assert.True(Menu.gameart_panel.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("Thunder Charm"));
        Assert.Equal("Savior Charm", PlayerPrefs.GetString("powerCategory"));
        Assert.Equal(50f, PlayerPrefs.GetFloat("MaxHealth"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("KunaiPower"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("1.1"));
        // At 4.8 seconds the buttons are still hidden and the lightning effect has fired; by 5.2
        // the buttons are shown.
        Play.Run(4.8f);
        Assert.False(Menu.buttonsAnimator.GetBool("isButtonShown"));
        Assert.True(Menu.lighteningEffectAnimator.GetBool("lighteningEffect"));
        Play.Run(0.4f);
        Assert.True(Menu.buttonsAnimator.GetBool("isButtonShown"));
        // With the flag cleared by hand, the effect is set again within 7 seconds, so it fires
        // repeatedly.
        Menu.lighteningEffectAnimator.SetBool("lighteningEffect", false);
        Play.Run(7f);
        Assert.True(Menu.lighteningEffectAnimator.GetBool("lighteningEffect"));

        PlayerPrefs.SetInt("coins", 120);
        // These prefs are written before the second open, to show that later opens keep them
        // instead of restoring the defaults.
        PlayerPrefs.SetFloat("MaxHealth", 70f);
        Play.Open("mainmenu");
        Assert.False(Menu.gameart_panel.activeSelf);
        Assert.Equal("120", Menu.coinsText.text);
        Assert.Equal(70f, PlayerPrefs.GetFloat("MaxHealth"));
        // Without the splash, the buttons appear between 0.9 and 1.1 seconds.
        Play.Run(0.9f);
        Assert.False(Menu.buttonsAnimator.GetBool("isButtonShown"));
        Play.Run(0.2f);
        Assert.True(Menu.buttonsAnimator.GetBool("isButtonShown"));
    }

    [Fact]
    public void PlayOpensWorldSelectionThenTheFirstWorldLoadsLevelOneOne()
    {
        Play.Load("mainmenu");
        Menu.play_clicked();
        Assert.True(Menu.playBtn.GetComponent<Animator>().GetBool("playClick"));
        // World selection opens between 0.9 and 1.1 seconds after Play is pressed, replacing the
        // start panel.
        Play.Run(0.9f);
        Assert.False(Menu.world_selection.activeSelf);
        Play.Run(0.2f);
        Assert.True(Menu.world_selection.activeSelf);
        Assert.False(Menu.start_panel.activeSelf);

        Menu.world_selected(0);
        Engine.Frame();
        Assert.True(Menu.worlds[0].activeSelf);
        Assert.False(Menu.world_selection.activeSelf);
        Transform levels = Menu.worlds[0].transform;
        // In world 0 the first child of level 1.1's entry is hidden, while level 1.2's is shown
        // until its pref is set; the menu re-reads the pref on the next frame.
        Assert.False(levels.GetChild(0).GetChild(0).gameObject.activeSelf);
        Assert.True(levels.GetChild(1).GetChild(0).gameObject.activeSelf);
        PlayerPrefs.SetInt("1.2", 1);
        Engine.Frame();
        Assert.False(levels.GetChild(1).GetChild(0).gameObject.activeSelf);

        Menu.back_btn_world();
        Assert.True(Menu.world_selection.activeSelf);
        Assert.False(Menu.worlds[0].activeSelf);
        Menu.back_btn_start();
        Assert.True(Menu.start_panel.activeSelf);
        Assert.False(Menu.playBtn.GetComponent<Animator>().GetBool("playClick"));

        Menu.level_Select("1.1");
        Assert.True(Menu.loading_panel.activeSelf);
        Engine.Frame();
        // One frame after a level is picked, the loading meter reads 2/3 while the menu is still
        // active; level1.1 is running within 0.1 seconds.
        Assert.Equal(2f / 3f, Menu.loadingMeter.fillAmount, 3);
        Assert.Equal("mainmenu", SceneManager.GetActiveScene().name);
        Play.Run(0.1f);
        Assert.Equal("level1.1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LockedWorldAndLevelAreIgnored()
    {
        Play.Load("mainmenu");
        // play_delay opens world selection directly, skipping the button animation.
        Menu.play_delay();
        // On a fresh install world 1 stays closed, and level 1.2 starts no loading.
        Menu.world_selected(1);
        Assert.True(Menu.world_selection.activeSelf);
        Assert.All(Menu.worlds, world => Assert.False(world.activeSelf));
        Menu.level_Select("1.2");
        Play.Run(0.2f);
        Assert.False(Menu.loading_panel.activeSelf);
        Assert.Equal("mainmenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ShopReplaysItsOpenAnimationOnEveryVisit()
    {
        Play.Load("mainmenu");
        Animator shop = Menu.shop_panel.GetComponent<Animator>();
        for (int visit = 0; visit < 2; visit++)
        {
            Menu.shop_clicked();
            Assert.True(Menu.shop_panel.activeSelf);
            Assert.False(Menu.start_panel.activeSelf);
            // On each visit the open flag starts false and becomes true within 0.12 seconds.
            Assert.False(shop.GetBool("isShopOpened"));
            Play.Run(0.12f);
            Assert.True(shop.GetBool("isShopOpened"));
            Menu.back_btn_start();
            Assert.False(Menu.shop_panel.activeSelf);
            Assert.True(Menu.start_panel.activeSelf);
        }
    }

    [Fact]
    public void WatchedAdPaysFiveHundredCoinsOnce()
    {
        Play.Load("mainmenu");
        Assert.True(Menu.getMoreCoinsButton.activeSelf);
        // A fresh install has 0 coins, so one finished ad brings the count to 500.
        Menu.getMoreCoinsPressed();
        Engine.Frame();
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
        Assert.Equal("500", Menu.coinsText.text);
        Assert.True(Menu.CoinsRewardedPanel.activeSelf);
        // The reward panel closes within 2.1 seconds, and no second payment is made.
        Play.Run(2.1f);
        Assert.False(Menu.CoinsRewardedPanel.activeSelf);
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void SkippedAdPaysNothing()
    {
        Play.Load("mainmenu");
        // A skipped ad pays nothing and shows no reward panel.
        Advertisement.result = ShowResult.Skipped;
        Menu.getMoreCoinsPressed();
        Play.Run(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Assert.False(Menu.CoinsRewardedPanel.activeSelf);
    }

    [Fact]
    public void SoundToggleMutesOnOddPressesAndTheLevelAppliesIt()
    {
        Play.Load("mainmenu");
        Image button = Menu.SoundButton.GetComponent<Image>();
        // Odd presses mute with the off sprite and even presses restore volume 1; the pref follows
        // each press.
        Menu.toggleSound();
        Assert.Equal(0f, AudioListener.volume);
        Assert.Same(Menu.SoundOff, button.sprite);
        Menu.toggleSound();
        Assert.Equal(1f, AudioListener.volume);
        Assert.Same(Menu.SoundOn, button.sprite);
        Assert.Equal(1f, PlayerPrefs.GetFloat("sound"));
        Menu.toggleSound();
        Assert.Equal(0f, PlayerPrefs.GetFloat("sound"));

        // The level sets the volume from the saved 0 pref, overriding the 1 set here.
        AudioListener.volume = 1f;
        Play.Open("level1.1");
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void ShareStartsAChooserWithTheStoreLinkAndRateAndMoreGamesOpenTheStore()
    {
        Play.Load("mainmenu");
        // All three calls are captured in one console string, and each is matched on its own.
        string printed = Play.Printed(() => { Menu.share(); Menu.RateUs(); Menu.MoreGames(); });
        // share must start an Android chooser holding a plain-text SEND intent with the app's
        // store page for this identifier.
        Assert.Contains("startActivity android.content.Intent.createChooser(android.content.Intent"
            + ".setAction(android.intent.action.SEND).setType(text/plain)"
            + ".putExtra(android.intent.extra.SUBJECT, Share App)"
            + ".putExtra(android.intent.extra.TEXT, https://play.google.com/store/apps/details?id="
            + Application.identifier + "), Share Via)", printed);
        // RateUs opens the store entry for this app, and MoreGames opens a store search for the
        // company name.
        Assert.Contains("OpenURL market://details?id=" + Application.identifier, printed);
        Assert.Contains("OpenURL market://search?q=pub:" + Application.companyName, printed);
    }

    [Fact]
    public void PlayButtonSoundsAndManagerLoadsTheNamedScene()
    {
        Play.Load("mainmenu");
        var button = GameObject.Find("Play").GetComponent<audioScriptPlayButton>();
        button.soundButton();
        // soundButton plays the playSound clip through the object's AudioSource.
        Assert.True(button.GetComponent<AudioSource>().isPlaying);
        Assert.Same(button.playSound, button.GetComponent<AudioSource>().clip);
        // eventButton loads the named scene at once, without the loading panel.
        GameObject.Find("Manager").GetComponent<manager>().eventButton("level2.3");
        Assert.Equal("level2.3", SceneManager.GetActiveScene().name);
    }
}
