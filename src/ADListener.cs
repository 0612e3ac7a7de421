/*
 * Base component that receives the reward video result code MarReceive forwards.
 */
using UnityEngine;
using UnityEngine.UI;
public abstract class ADListener : MonoBehaviour
{
    public abstract void RewardVideo(string code);
}
