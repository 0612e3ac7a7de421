/*
 * Moves the camera forward along z at the speed last set, but only while the game runs;
 * resetCamera stops it and puts it back where Awake found it.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private float speed;
    private Vector3 startPosition;

    private void Awake()
    {
        startPosition = transform.position;
    }

    private void Update()
    {
        if (GameManager.isRunning)
            transform.position += Vector3.forward * speed * Time.deltaTime;
    }

    public void setSpeed(float speed)
    {
        this.speed = speed;
    }

    public void resetCamera()
    {
        speed = 0;
        transform.position = startPosition;
    }
}
