using UnityEngine;

/// <summary>
/// Level unlocks: four worlds of four levels, "1.1" to "4.4", each unlocked by the one before.
/// </summary>
public class playerPrefScript : MonoBehaviour {

    public static playerPrefScript playerPref_INST;

	// Use this for initialization
	void Start () {
        playerPref_INST = this;
	}

    /// <summary>
    /// Unlocks and returns the level after currentLevel, e.g. "1.2" gives "1.3" and "1.4" gives "2.1".
    /// </summary>
    public string nextLevelUnlock(string currentLevel)
    {
        int world = currentLevel[0] - '0';
        int level = currentLevel[2] - '0';
        string nextLevel = level < 4 ? world + "." + (level + 1) : (world + 1) + ".1";
        PlayerPrefs.SetInt(nextLevel, 1);
        return nextLevel;
    }
}
