/*
 * Base component receiving the raw game data query result string.
 */
using UnityEngine;
using UnityEngine.UI;
public abstract class QueryGameDataListener : MonoBehaviour
{
    public abstract void onResourceResult(string msg);
}
