/*
 * Breakable obstacle that, on a hard enough hit or any contact with the player, swaps itself for
 * the fractured prefab indexed by glassType. The pieces take a quarter of the impact velocity.
 */
using UnityEngine;

public class Glass : MonoBehaviour
{
    public int glassType = -1;

    private void OnCollisionEnter(Collision other)
    {
        // -1 marks glass that cannot break or has already broken. BreakOnCollision sets it so a
        // second contact cannot spawn a second fractured copy.
        if (glassType == -1)
            return;
        // A squared speed of 400 is a relative speed of 20. Objects tagged Player break the glass
        // at any speed.
        if (other.relativeVelocity.sqrMagnitude <= 400f && !other.gameObject.CompareTag("Player"))
            return;
        BreakOnCollision(other.relativeVelocity / 4f);
    }

    private void BreakOnCollision(Vector3 velocity)
    {
        gameObject.SetActive(false);
        VibrationManager.Vibrate(HapticTypes.LightImpact);
        var glass = Instantiate(GameManager.instance.levelGenerator.fracturedObstacles[glassType], transform.position,
            transform.rotation * Quaternion.Euler(0f, 0f, Random.Range(0, 4) * 90f), transform.parent).transform;
        glassType = -1;
        GameManager.instance.levelGenerator.allObstacles.Add(glass.gameObject);
        // Sibling index, name and scale are copied so the copy takes the original's place in the
        // hierarchy.
        glass.SetSiblingIndex(transform.GetSiblingIndex());
        glass.gameObject.name = gameObject.name;
        glass.localScale = transform.localScale;
        foreach (Transform child in glass)
            child.GetComponent<Rigidbody>().velocity = velocity;
        Destroy(this.gameObject);
    }
}
