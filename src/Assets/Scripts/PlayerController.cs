/*
 * Handles the player's reactions: setActive switches touch input and shows the mesh only when
 * turning on; fractureAnimation freezes the body and hides the mesh; dropAnimation moves the
 * player forward about one unit over one second of game time. While the game runs, an Enemy
 * collision ends the game and a Finish trigger moves to the next level.
 */
using System.Collections;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public TouchController touchController;
    public Material glowMaterial;

    public void setActive(bool active)
    {
        touchController.enabled = active;
        if (active)
            GetComponent<MeshRenderer>().enabled = true;
    }

    public void fractureAnimation()
    {
        touchController.rb.constraints = RigidbodyConstraints.FreezeAll;
        GetComponent<MeshRenderer>().enabled = false;
    }

    public IEnumerator dropAnimation()
    {
        for (var time = 0f; time < 1f; time += Time.deltaTime)
        {
            transform.localPosition += Vector3.forward * Time.deltaTime;
            yield return null;
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        if (!GameManager.isRunning || !other.gameObject.CompareTag("Enemy"))
            return;
        var levelGenerator = GameManager.instance.levelGenerator;
        var row = other.transform.parent.name;
        // The row is the enemy's parent name plus one, so row "3" gives 4; a non-numeric name logs
        // an error and gives 1.
        LevelGenerator.gameOverLine = row.ToInt("Collided enemy name: " + row) + 1;
        // The best height only grows, by comparing against the row count minus the line, for
        // example 10 - 4 = 6.
        levelGenerator.bestHeight = Mathf.Max(levelGenerator.bestHeight,
            levelGenerator.data_column_length - LevelGenerator.gameOverLine);
        GameManager.instance.gameOver();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (GameManager.isRunning && other.gameObject.CompareTag("Finish"))
            GameManager.instance.nextLevel();
    }
}
