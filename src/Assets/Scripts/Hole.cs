/*
 * Sizes and places a hole from level data. The hole is either kept inside the platform with
 * rounded ends on both sides, or snapped to one edge, where a straight wall replaces that side's
 * half circle.
 */
using UnityEngine;

public class Hole : MonoBehaviour
{
    public Transform leftWall, rightWall, leftHalfCircle, rightHalfCircle, bridge, layerChanger;

    public void SetAppearance(Vector3 scale, Vector3 position, int rotation)
    {
        // Example: input scale (30, 5) becomes x = 2 (bridge length) and y = 0.5 (thickness).
        scale.x = scale.x / 10f - 1f;
        scale.y /= 10f;

        // With rotation 0 and the example above: 3.849 - 0.4 - 1 = 2.449, widened to 2.849.
        // Position 2.6 is clamped to 2.449. Position 3 goes to the right-edge branch, giving xPos
        // = 3.849 - 1 = 2.849.
        var distanceFromCenter = 3.849f - scale.y * .8f - scale.x / 2 * Mathf.Cos(rotation * Mathf.Deg2Rad);
        var distanceFromCenterWithTolerance = distanceFromCenter + 0.4f;

        var level = 3.849f;
        float xPos;
        if (position.x.IsBetween(-distanceFromCenterWithTolerance, distanceFromCenterWithTolerance))
            xPos = Mathf.Clamp(position.x, -distanceFromCenter, distanceFromCenter);
        else if (position.x < 0)
        {
            leftHalfCircle.gameObject.SetActive(false);
            leftWall.gameObject.SetActive(true);
            leftWall.SetLocalScaleY(scale.y);
            leftWall.SetLocalPositionX(-scale.x / 2);
            xPos = -level + scale.x / 2;
        }
        else
        {
            rightHalfCircle.gameObject.SetActive(false);
            rightWall.gameObject.SetActive(true);
            rightWall.SetLocalScaleY(scale.y);
            rightWall.SetLocalPositionX(scale.x / 2);
            xPos = level - scale.x / 2;
        }

        // Both half circles are sized even when one was hidden above; only the active one is
        // visible.
        transform.SetPositionX(xPos);
        transform.rotation = Quaternion.Euler(0, 0, rotation);
        rightHalfCircle.SetLocalPositionX(scale.x / 2);
        rightHalfCircle.SetLocalScaleX(scale.y);
        rightHalfCircle.SetLocalScaleY(scale.y);
        leftHalfCircle.SetLocalPositionX(-scale.x / 2);
        leftHalfCircle.SetLocalScaleX(scale.y);
        leftHalfCircle.SetLocalScaleY(scale.y);
        bridge.SetLocalScaleX(scale.x);
        bridge.SetLocalScaleY(scale.y);
        
        // The layer changer extends 1.12 past the bridge length and is 0.2 thinner than the bridge
        // in y and z.
        layerChanger.localScale = new Vector3(scale.x+1.12f, scale.y - 0.2f, scale.y - 0.2f);
    }
}
