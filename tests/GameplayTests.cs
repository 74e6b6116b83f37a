// Gameplay: health, enemies, bosses, the lightning special, the kunai, the camera and platforms,
// and the rules that they rest on.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class GameplayTests
{
    static GameObject Enemy => GameObject.Find("EnemyBody");

    static void Hit(string target) => Play.Touch("LighteningSpecial", "OnTriggerStay2D", target);

    static void PressSword()
    {
        CrossPlatformInputManager.SetButtonDown("Sword");
        Engine.Frame();
        CrossPlatformInputManager.SetButtonUp("Sword");
    }

    [Fact]
    public void EnemyContactDamagesPushesBackAndTheBarFollowsMaxHealth()
    {
        Play.Load("level1.1");
        GameObject character = GameObject.Find("Character");
        Enemy.SendMessage("OnCollisionEnter2D", new Collision2D(character));
        // The contact takes 10 off the 50 max health that Play.Load writes, leaving 40, so the bar
        // fills to 40 / 50 = 0.8 and the character is pushed back to x velocity -5.
        Assert.Equal(40f, playerHealth.playerH.currentHealth);
        // Fill is compared to three decimal places.
        Assert.Equal(0.8f, healthBar.healthbar_INST.image.fillAmount, 3);
        Assert.Equal(-5f, character.GetComponent<Rigidbody2D>().velocity.x);
        // A max health of 50 gives this blue bar, the same colour the table below expects for 60.
        Assert.Equal(new Color(0f, 0.33f, 1f), healthBar.healthbar_INST.image.color);

        // Each pair is a max health and the bar colour expected once a level opens with it: 70
        // red, 100 green, 200 orange, 60 blue.
        var colours = new[] { (70f, new Color(1f, 0f, 0f)), (100f, new Color(0f, 1f, 0f)),
            (200f, new Color(1f, 0.7f, 0f)), (60f, new Color(0f, 0.33f, 1f)) };
        foreach (var (maxHealth, colour) in colours)
        {
            PlayerPrefs.SetFloat("MaxHealth", maxHealth);
            // Open keeps the prefs, so the bar reads the max health just written instead of the 50
            // that Load sets.
            Play.Open("level1.1");
            Assert.Equal(colour, healthBar.healthbar_INST.image.color);
        }
    }

    [Fact]
    public void ContactDamageWaitsDamageRateAndHealingStopsAtTheMax()
    {
        Play.Load("level1.1");
        var contact = new Collision2D(GameObject.Find("Character"));
        Enemy.SendMessage("OnCollisionEnter2D", contact);
        // Within 0.9 seconds of the last hit, a second contact changes nothing, so health stays at
        // 40.
        Play.Run(0.9f);
        Enemy.SendMessage("OnCollisionEnter2D", contact);
        Assert.Equal(40f, playerHealth.playerH.currentHealth);
        // After 1.1 seconds in all, the damage-rate wait is over and the third contact takes 40
        // down to 30.
        Play.Run(0.2f);
        Enemy.SendMessage("OnCollisionEnter2D", contact);
        Assert.Equal(30f, playerHealth.playerH.currentHealth);
        // Adding 100 to 30 would give 130, but health is held at the max of 50 and the bar reads
        // exactly full.
        playerHealth.playerH.addHealth(100f);
        Assert.Equal(50f, playerHealth.playerH.currentHealth);
        Assert.Equal(1f, healthBar.healthbar_INST.image.fillAmount);
    }

    [Fact]
    public void EnemyWalksWhenGroundedTintsOnHitsAndDiesOnce()
    {
        Play.Load("level1.1");
        var body = Enemy.GetComponent<Rigidbody2D>();
        // Before any ground contact the enemy does not move, even after a frame.
        Engine.Frame();
        Assert.Equal(Vector2.zero, body.velocity);
        // After touching the ground, the next frame sets a walking velocity of (-1, 0).
        Enemy.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Ground")));
        Engine.Frame();
        Assert.Equal(new Vector2(-1f, 0f), body.velocity);

        int start = Play.Score();
        var health = Enemy.GetComponent<enemyHealth>();
        // A hit of 5 tints the sprite to (1, 0.5, 0.5) and sets the camera's pulseShake flag.
        health.addDamage(5f);
        Assert.Equal(new Color(1f, 0.5f, 0.5f), Enemy.GetComponent<SpriteRenderer>().color);
        Assert.True(GameObject.Find("Main Camera").GetComponent<Animator>().GetBool("pulseShake"));
        // Within 0.12 seconds the tint is back to white.
        Play.Run(0.12f);
        Assert.Equal(new Color(1f, 1f, 1f), Enemy.GetComponent<SpriteRenderer>().color);
        // These two hits of 15, after the first 5, must kill: isDead is set and the score rises by
        // exactly 10.
        health.addDamage(15f);
        health.addDamage(15f);
        Assert.True(Enemy.GetComponent<Animator>().GetBool("isDead"));
        Assert.Equal(start + 10, Play.Score());
        // The body is still found 0.9 seconds after death but is gone by 1.1, along with the
        // object named Enemy.
        Play.Run(0.9f);
        Assert.NotNull(Enemy);
        Play.Run(0.2f);
        Assert.Null(GameObject.Find("Enemy"));
        // Enemy runs GameObject.Find again on each read, so this checks the scene rather than a
        // stored reference.
        Assert.Null(Enemy);
    }

    [Fact]
    public void BatTakesItsOwnDamageScoresFiveAndGoesAfterATenthOfASecond()
    {
        Play.Load("level1.1");
        int start = Play.Score();
        // With the bat tag, the lightning uses its damageOnBat value of 20; a kill scores 5, and
        // the bat is gone within 0.12 seconds.
        Enemy.tag = "bat";
        GameObject.Find("LighteningSpecial").GetComponent<lightening_special>().damageOnBat = 20f;
        PressSword();
        Hit("EnemyBody");
        Assert.Equal(start + 5, Play.Score());
        Play.Run(0.12f);
        Assert.Null(GameObject.Find("Enemy"));
    }

    [Fact]
    public void KunaiFliesTheWayTheCharacterFaces()
    {
        Play.Load("level1.1");
        // Holding left for one frame turns the character to face left and sets its x velocity to
        // -5.
        CrossPlatformInputManager.SetAxis("Horizontal", -1f);
        Engine.Frame();
        Assert.False(playerController.playerINST.facingRight);
        Assert.Equal(-5f, GameObject.Find("Character").GetComponent<Rigidbody2D>().velocity.x);
        // A kunai spawned while the character faces left flies at (-10, 0).
        var left = (GameObject)GameObject.Instantiate(Scenes.Kunai, new Vector3(0f, 0f), Quaternion.identity);
        Assert.Equal(new Vector2(-10f, 0f), left.GetComponent<Rigidbody2D>().velocity);
        CrossPlatformInputManager.SetAxis("Horizontal", 1f);
        Engine.Frame();
        // The facing stays right after the axis returns to 0, so the next kunai flies at (+10, 0).
        CrossPlatformInputManager.SetAxis("Horizontal", 0f);
        Engine.Frame();
        var right = (GameObject)GameObject.Instantiate(Scenes.Kunai, new Vector3(0f, 0f), Quaternion.identity);
        Assert.Equal(new Vector2(10f, 0f), right.GetComponent<Rigidbody2D>().velocity);
        // removeForce stops the kunai dead.
        right.GetComponent<KunaiControll>().removeForce();
        Assert.Equal(Vector2.zero, right.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void LighteningDamagesWhileLitThenRechargesWithTheMeter()
    {
        Play.Load("level1.4");
        Engine.Frame();
        int start = Play.Score();
        // Touches before the sword is pressed score nothing, because the bolt is not lit.
        Hit("EnemyBody");
        Hit("EnemyBody");
        Assert.Equal(start, Play.Score());
        PressSword();
        Animator bolt = GameObject.Find("Lightening").GetComponent<Animator>();
        Assert.True(bolt.GetBool("OnLightening"));
        // The three touches made while the bolt is lit add 15 in total.
        Hit("EnemyBody");
        Hit("EnemyBody");
        Hit("Boss1");
        Assert.Equal(start + 15, Play.Score());

        // The bolt goes out within one second.
        Play.Run(1f);
        Assert.False(bolt.GetBool("OnLightening"));
        Play.Run(2.5f);
        // After 2.5 more seconds the recharge meter is half full, read to one decimal; that points
        // to a recharge of about 5 seconds.
        Assert.Equal(0.5f, powerRechargeMeter.powerRechargeMeter_INST.image.fillAmount, 1);
        Play.Run(2.6f);
        // Once the meter has had 5.1 seconds, the special is ready again.
        Assert.True(GameObject.Find("LighteningSpecial").GetComponent<lightening_special>().isPowerReady);
    }

    [Fact]
    public void LighteningStopsAtHitLimitAndWaitsForItsRecharge()
    {
        Play.Load("level1.4");
        Engine.Frame();
        int start = Play.Score();
        PressSword();
        // Six touches on the boss during one bolt add only 25, so touches beyond the bolt's hit
        // limit are ignored.
        for (int i = 0; i < 6; i++)
            Hit("Boss1");
        Assert.Equal(start + 25, Play.Score());
        // At 1.1 seconds the bolt is out but not recharged, so pressing the sword does not light
        // it.
        Play.Run(1.1f);
        PressSword();
        Assert.False(GameObject.Find("Lightening").GetComponent<Animator>().GetBool("OnLightening"));
        // After 5 more seconds the sword lights it again, and the two touches add 10, for 35 in
        // all.
        Play.Run(5f);
        PressSword();
        Hit("EnemyBody");
        Hit("EnemyBody");
        Assert.Equal(start + 35, Play.Score());
    }

    [Fact]
    public void BossesComeInOrderWithTheirBadgesAndTheThirdWinsTheLevel()
    {
        Play.Load("level1.4");
        Transform panel = UIscript.UIscript_INST.BossLifePanel.transform;
        // Each pass checks one boss: its badge is panel child number boss, the only one of
        // children 1 to 3 that is active, and the health panel slides in.
        for (int boss = 1; boss <= 3; boss++)
        {
            Engine.Frame();
            GameObject current = GameObject.Find("Boss" + boss);
            Assert.True(panel.GetChild(boss).gameObject.activeSelf);
            Assert.Equal(1, Enumerable.Range(1, 3).Count(i => panel.GetChild(i).gameObject.activeSelf));
            Assert.True(panel.GetComponent<Animator>().GetBool("slideInHealth"));
            // Damage of 20 × boss (20, 40, 60) kills each boss; this shakes the camera, slides the
            // panel out and opens a left portal.
            current.GetComponent<BossHealth>().addDamage(20f * boss);
            Assert.True(GameObject.Find("Main Camera").GetComponent<Animator>().GetBool("isCameraShake"));
            Assert.False(panel.GetComponent<Animator>().GetBool("slideInHealth"));
            Assert.NotNull(GameObject.Find("LeftPortal"));
            if (boss == 3)
                break;
            Play.Run(0.9f);
            // Unity's overloaded == reports a destroyed object as null, while Assert.Null would
            // see the live C# reference; the boss is gone by 0.9 seconds.
            Assert.True(current == null);
            // The next boss is not there at 0.9 seconds; it is found on the loop's first frame
            // after 0.3 more.
            Assert.Null(GameObject.Find("Boss" + (boss + 1)));
            Play.Run(0.3f);
        }
        Assert.True(UIscript.UIscript_INST.VictoryPanel.activeSelf);
        // After the third boss dies, the victory panel shows, and the scene stays level1.4 for 4.8
        // seconds but is mainmenu by 5.2.
        Play.Run(4.8f);
        Assert.Equal("level1.4", SceneManager.GetActiveScene().name);
        Play.Run(0.4f);
        Assert.Equal("mainmenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WaveOpensPortalsThenEnemiesAtTheirPlacesThenClosesThePortals()
    {
        Play.Load("level1.4");
        bossLittleEnemyGenerator waves = bossLittleEnemyGenerator.littleEnemy_INST;
        // generateWave puts each portal on one of its list's spots and starts the isPortal
        // animation.
        waves.generateWave();
        GameObject left = GameObject.Find("LeftPortal"), right = GameObject.Find("RightPortal");
        Assert.Contains(left.transform.position, waves.LeftPos.Select(spot => spot.transform.position));
        Assert.Contains(right.transform.position, waves.RightPos.Select(spot => spot.transform.position));
        Assert.True(left.GetComponentInChildren<Animator>().GetBool("isPortal"));
        // The enemies appear between 1.9 and 2.1 seconds, each exactly at its portal's position.
        Play.Run(1.9f);
        Assert.Null(GameObject.Find("LeftToRightEnemy"));
        Play.Run(0.2f);
        Assert.Equal(left.transform.position, GameObject.Find("LeftToRightEnemy").transform.position);
        Assert.Equal(right.transform.position, GameObject.Find("RightToLeftEnemy").transform.position);
        // The portals are still there at 3.8 seconds in all and both are gone by 4.0.
        Play.Run(1.7f);
        Assert.NotNull(GameObject.Find("LeftPortal"));
        Play.Run(0.2f);
        Assert.Null(GameObject.Find("LeftPortal"));
        Assert.Null(GameObject.Find("RightPortal"));
    }

    [Fact]
    public void CameraFollowsAboveItsStartingHeightAndStopsInsideALimit()
    {
        Play.Load("level1.1");
        Transform cam = GameObject.Find("Main Camera").transform;
        Transform character = GameObject.Find("Character").transform;
        // The target is below the start and to the right, so only x should follow.
        character.position = new Vector3(10f, -20f);
        Engine.Frame();
        // After one frame the camera has moved only to x = 1, so it eases toward the character
        // instead of jumping.
        Assert.Equal(1f, cam.position.x, 3);
        Play.Run(3f);
        // By 3 seconds x reaches 10, while y stays at 1 because the character is below the
        // camera's starting height.
        Assert.Equal(10f, cam.position.x, 1);
        Assert.Equal(1f, cam.position.y);

        Play.Touch("CameraLimit", "OnTriggerEnter2D", "Character");
        character.position = new Vector3(30f, 0f);
        // While the character is inside the limit trigger, the camera holds at x = 10 even with
        // the character at x = 30.
        Play.Run(1f);
        Assert.Equal(10f, cam.position.x, 1);
        Play.Touch("CameraLimit", "OnTriggerExit2D", "Character");
        Engine.Frame();
        // One frame after the exit, the camera starts following again and has moved to about x =
        // 12.
        Assert.Equal(12f, cam.position.x, 1);
    }

    [Fact]
    public void PlatformMovesToLayerThirteenWhileThePlayerIsInItsTrigger()
    {
        Play.Load("level1.1");
        GameObject platform = GameObject.Find("Platform");
        // An enemy in the trigger leaves the platform on layer 8; only the character moves it to
        // 13, and leaving puts it back on 8.
        Play.Touch("PlatformTrigger", "OnTriggerEnter2D", "EnemyBody");
        Assert.Equal(8, platform.layer);
        Play.Touch("PlatformTrigger", "OnTriggerEnter2D", "Character");
        Assert.Equal(13, platform.layer);
        Play.Touch("PlatformTrigger", "OnTriggerExit2D", "Character");
        Assert.Equal(8, platform.layer);
    }
}
