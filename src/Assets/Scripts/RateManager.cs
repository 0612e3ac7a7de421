using UnityEngine;

public class RateManager : MonoBehaviour
{
    private const float cooldown = 30f;
    private static float lastCooledDown = float.NegativeInfinity;

    /// <summary>
    /// True when the cooldown has passed since it last said true; then the cooldown starts again
    /// </summary>
    public static bool isCooledDown()
    {
        if (Time.time - lastCooledDown < cooldown)
            return false;
        lastCooledDown = Time.time;
        return true;
    }
}
