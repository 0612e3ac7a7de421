/*
 * Keeps a smoothed frame time and draws it each GUI pass as a white label in the top-left corner,
 * showing both milliseconds per frame and frames per second.
 */
using UnityEngine;

public class FPSIndicator : MonoBehaviour
{
    private float deltaTime;

    private void Update()
    {
        // Exponential moving average: each frame closes 10% of the gap to the latest unscaled
        // delta, so the reading ignores Time.timeScale and damps spikes.
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
    }

    private void OnGUI()
    {
        var w = Screen.width;
        var h = Screen.height;
        var style = new GUIStyle();

        var rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 100;
        style.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        var ms = deltaTime * 1000.0f;
        var fps = 1.0f / deltaTime;
        var text = string.Format("{0:0.0} ms ({1:0.} fps)", ms, fps);
        GUI.Label(rect, text, style);
    }
}
