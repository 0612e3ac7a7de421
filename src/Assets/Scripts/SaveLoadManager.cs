using UnityEngine;

public static class SaveLoadManager
{
    public static int getLevel()
    {
        return PlayerPrefs.GetInt("level", 1);
    }

    public static void increaseLevel()
    {
        PlayerPrefs.SetInt("level", getLevel() + 1);
    }

    /// <summary>
    /// -1 until the first launch has run
    /// </summary>
    public static int getLevelCycle()
    {
        return PlayerPrefs.GetInt("levelCycle", -1);
    }

    public static void setLevelCycle(int cycle)
    {
        PlayerPrefs.SetInt("levelCycle", cycle);
    }

    /// <summary>
    /// Draws once whether this install reports its level statistics
    /// </summary>
    public static void randomizeDataLevel()
    {
        PlayerPrefs.SetInt("dataSource", Random.Range(0, 2));
    }

    public static bool isDataSource()
    {
        return PlayerPrefs.GetInt("dataSource", 0) == 1;
    }
}
