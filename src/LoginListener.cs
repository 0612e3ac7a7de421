/*
 * Base component receiving SDK initialization and login outcomes forwarded by MarReceive.
 */
using UnityEngine;
using UnityEngine.UI;
public abstract class LoginListener : MonoBehaviour
{

    public abstract void InitSDKSuccessful();

    public abstract void InitSDKFail();

    public abstract void LoginSuccess();

    public abstract void LoginFail();
}
