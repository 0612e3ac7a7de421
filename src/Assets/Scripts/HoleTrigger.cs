/*
 * Trigger volume of a hole. Objects tagged Friend, Enemy or Neutral move to the HoleObstacles
 * layer while inside and to Obstacle on exit. The player is marked inHole, gets mass 1 and the
 * HolePlayer layer. On exit, the player either triggers a drop game over or gets mass 1000 and the
 * Hole layer back.
 */
using UnityEngine;

public class HoleTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject == null)
            return;
        if (collision.gameObject.CompareTag("Friend") || collision.gameObject.CompareTag("Enemy") || collision.gameObject.CompareTag("Neutral"))
            collision.gameObject.SetLayer("HoleObstacles");
        else if (collision.gameObject.CompareTag("Player"))
        {
            collision.gameObject.GetComponentInParent<TouchController>().inHole = true;
            collision.gameObject.GetComponent<Rigidbody>().mass = 1;
            collision.gameObject.SetLayer("HolePlayer");
        }
    }

    private void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject == null)
            return;
        if (collision.gameObject.CompareTag("Friend") || collision.gameObject.CompareTag("Enemy") || collision.gameObject.CompareTag("Neutral"))
            collision.gameObject.SetLayer("Obstacle");
        else if (collision.gameObject.CompareTag("Player"))
        {
            // A local z above 0.8 on exit counts as falling through the hole rather than passing
            // over it.
            if (collision.transform.localPosition.z > .8f)
            {
                // The hole's parent name is parsed as a row number; gameOverLine is that row plus
                // one.
                LevelGenerator.gameOverLine = transform.parent.name.ToInt(
                    "Collided enemy name: " + transform.parent.name) + 1;
                if (GameManager.instance.levelGenerator.bestHeight <
                    GameManager.instance.levelGenerator.data_column_length - LevelGenerator.gameOverLine)
                    GameManager.instance.levelGenerator.bestHeight =
                        GameManager.instance.levelGenerator.data_column_length - LevelGenerator.gameOverLine;
                // false selects the drop animation instead of the fracture effect.
                GameManager.instance.gameOver(false);
            }
            else
            {
                collision.gameObject.GetComponent<Rigidbody>().mass = 1000;
                collision.gameObject.SetLayer("Hole");
                collision.gameObject.GetComponentInParent<TouchController>().inHole = false;
            }
        }
    }
}
