/*
 * Holds the player's Rigidbody, fetched in Awake, and an in-hole flag.
 */
using UnityEngine;

public class TouchController : MonoBehaviour
{
    public Rigidbody rb;
    public bool inHole;

    private void Awake()
    {
        rb = GetComponent<Rigidbody>();
    }
}
