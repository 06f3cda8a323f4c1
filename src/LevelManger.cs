using UnityEngine;

public class LevelManger : MonoBehaviour
{
    public static LevelManger ins;

    void Awake()
    {
        ins = this;
    }

    /// <summary>
    /// Keeps the stars of the level in "CurrentLevel" and unlocks the level after it.
    /// </summary>
    public void LevelCompleted(int stars)
    {
        int level = PlayerPrefs.GetInt("CurrentLevel");
        PlayerPrefs.SetInt("Level" + level + "Stars", stars);
        PlayerPrefs.SetInt("Level" + (level + 1) + "Unlocked", 1);
    }
}
