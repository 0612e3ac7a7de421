/*
 * Base component receiving a purchase result code plus product and order ids.
 */
using UnityEngine;
using UnityEngine.UI;
public abstract class PayListener : MonoBehaviour
{
    public abstract void PayResult(int code, string productId, string orderId);
}
