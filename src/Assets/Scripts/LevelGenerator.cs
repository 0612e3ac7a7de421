/*
 * Holds the level's obstacles, the player link, the row count and the best height; on Start it
 * hands over to GameManager's first-launch process. levelNumber reads the saved level, 1 when none
 * is saved, and destroyLevel destroys every listed obstacle and then empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelGenerator : MonoBehaviour
{
    public static int gameOverLine;
    public PlayerController playerController;
    public int playerColorIndex;
    public int bestHeight;
    public int data_column_length;
    public GameObject[] fracturedObstacles;
    public List<GameObject> allObstacles = new List<GameObject>();

    /// <summary>
    /// The level being played
    /// </summary>
    public int levelNumber
    {
        get { return SaveLoadManager.getLevel(); }
    }

    private void Start()
    {
        GameManager.instance.FirstLaunchProcess();
    }

    public void destroyLevel()
    {
        foreach (var obstacle in allObstacles)
            Destroy(obstacle);
        allObstacles.Clear();
    }
}
