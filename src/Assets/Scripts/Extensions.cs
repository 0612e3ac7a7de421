/*
 * Small helpers: an inclusive range test, setters that change one component of a transform's scale
 * or position, an alpha changer for colours, and a layer setter that looks the layer up by name.
 * Because Vector3 and Color are value types, each helper copies the value, changes one field and
 * writes it back, or returns the changed copy.
 */
using UnityEngine;

public static class Extensions
{
    public static bool IsBetween(this float value, float min, float max)
    {
        return value >= min && value <= max;
    }

    public static void SetLocalScaleX(this Transform transform, float x)
    {
        var scale = transform.localScale;
        scale.x = x;
        transform.localScale = scale;
    }

    public static void SetLocalScaleY(this Transform transform, float y)
    {
        var scale = transform.localScale;
        scale.y = y;
        transform.localScale = scale;
    }

    public static void SetLocalPositionX(this Transform transform, float x)
    {
        var position = transform.localPosition;
        position.x = x;
        transform.localPosition = position;
    }

    public static void SetPositionX(this Transform transform, float x)
    {
        var position = transform.position;
        position.x = x;
        transform.position = position;
    }

    public static Color WithAlpha(this Color color, float a)
    {
        color.a = a;
        return color;
    }

    public static void SetLayer(this GameObject gameObject, string layerName)
    {
        gameObject.layer = LayerMask.NameToLayer(layerName);
    }

    /// <summary>
    /// A failed parse logs the given message and returns 0, since TryParse leaves 0 in its output.
    /// </summary>
    public static int ToInt(this string text, string errorMessage)
    {
        int number;
        if (!int.TryParse(text, out number))
            Debug.LogError(errorMessage);
        return number;
    }
}
