// Plays a short session as Unity would: the main menu, Play, the first world, level 1.1, then a few
// seconds in the level. Lines starting with "> " tell each step; the rest is the game's own log.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

// Registers Scenes.Build on sceneLoaded before the first load so that every loaded scene gets its
// objects. Then it alternates input or calls on the scripts' static instances with Run, and reads
// the results only after frames have passed.
SceneManager.sceneLoaded += Scenes.Build;
SceneManager.LoadScene("mainmenu");
Run(5.5f);
var menu = mainMenuScript.mainMenu_INST;
Say("main menu: buttons shown " + menu.buttonsAnimator.GetBool("isButtonShown") + ", coins " + menu.coinsText.text);
menu.play_clicked();
Run(1.1f);
Say("Play: world selection open " + menu.world_selection.activeSelf);
menu.world_selected(0);
Say("first world open " + menu.worlds[0].activeSelf);
menu.level_Select("1.1");
Run(0.2f);
Say("level loaded: " + SceneManager.GetActiveScene().name);

// The axis keeps this value until it is set again, and playerController reads it in every
// FixedUpdate.
CrossPlatformInputManager.SetAxis("Horizontal", 1f);
Run(1f);
var character = GameObject.Find("Character");
Say("running right: velocity " + character.GetComponent<Rigidbody2D>().velocity + ", facing right " + playerController.playerINST.facingRight);
var enemy = GameObject.Find("EnemyBody");
// The Collision2D carries the character as the other body, so the enemy sees the character as what
// hit it.
enemy.SendMessage("OnCollisionEnter2D", new Collision2D(character));
Say("enemy contact: health " + playerHealth.playerH.currentHealth + ", pushed back at " + character.GetComponent<Rigidbody2D>().velocity.x);
// Sword stays held across the frames of Run, then is released.
CrossPlatformInputManager.SetButtonDown("Sword");
Run(0.1f);
CrossPlatformInputManager.SetButtonUp("Sword");
GameObject.Find("LighteningSpecial").SendMessage("OnTriggerStay2D", enemy.GetComponent<Collider2D>());
GameObject.Find("LighteningSpecial").SendMessage("OnTriggerStay2D", enemy.GetComponent<Collider2D>());
Run(1.5f);
Say("lightning: enemy gone " + (GameObject.Find("EnemyBody") == null) + ", " + GameObject.Find("Score").GetComponent<UnityEngine.UI.Text>().text);

static void Run(float seconds)
{
    // Each pass is one 0.02-second frame, so one second is about 50 frames; float rounding can add
    // one more.
    for (float t = 0f; t < seconds; t += 0.02f)
        Engine.Frame();
}

static void Say(string line) => System.Console.WriteLine("> " + line);
