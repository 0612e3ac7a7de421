/*
 * Every haptic type triggers the same plain Handheld.Vibrate call.
 */
using UnityEngine;

public enum HapticTypes
{
    Success,
    Failure,
    LightImpact
}

public static class VibrationManager
{
    public static void Vibrate(HapticTypes type)
    {
        Handheld.Vibrate();
    }
}
