/*
 * Base component receiving redeem results parsed by MarReceive from Android.
 */
using UnityEngine;
using UnityEngine.UI;
public abstract class GiftListener : MonoBehaviour
{
    public abstract void onRedeemResult(int propNumber, string propType, string msg);
}
