/*
 * Keeps the level score in a static field, which outlives scene loads, and shows it in this
 * object's Text. Start saves the score as previousLevelScore, and a restart reads that value back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour
{
    private static int score = 0;
  
    private Text scoreText;
    public static ScoreScript score_INST;
	// Use this for initialization
	void Start ()
    {
        score_INST = this;
        scoreText = GetComponent<Text>();
        // The level's starting score, restored by a restart.
        SetScoreInPrevious();
		Debug.Log("High Score: "+PlayerPrefs.GetInt("HighScore"));
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void IncrementScore(int scoreVal)
    {
        score += scoreVal;
        scoreText.text = "Score: " + score;
        PlayerPrefs.SetInt("Score", score);

        // HighScore is written only when the score beats it, so it never decreases here.
        if (PlayerPrefs.GetInt("HighScore") < score)
        {
            PlayerPrefs.SetInt("HighScore", score);
        }
    }

    public void GetScoreInPrevious()
    {
        // With a starting score of 40, earning 15 gives 55, and a restart returns it to 40.
        score = PlayerPrefs.GetInt("previousLevelScore");
        scoreText.text = "Score: " + score;
    }

    public void SetScoreInPrevious()
    {
        PlayerPrefs.SetInt("previousLevelScore", score);
    }
}
