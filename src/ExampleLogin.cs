/*
 * Registers as the login listener and asks Android to log in. On success it records isLogin and
 * loads the Game scene after one second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ExampleLogin : LoginListener
{
    // Start is called before the first frame update
    void Start()
    {
        MarReceive.GetInstance().initLoginListener(this);
    }

    public void login() {
        MarReceive.GetInstance().Login();
    }

    public override void InitSDKFail()
    {
        Debug.Log("初始化失败");
    }

    public override void InitSDKSuccessful()
    {
        Debug.Log("初始化成功");
    }

    public override void LoginFail()
    {
        Debug.Log("登录失败");
        MarReceive.GetInstance().isLogin = false;
    }

    public override void LoginSuccess()
    {

        Debug.Log("登录成功");
        // Invoke is delayed, so isLogin is already true when StartGame loads the scene.
        Invoke("StartGame", 1f);
        MarReceive.GetInstance().isLogin = true;
    }

    void StartGame()
    {
        SceneManager.LoadScene("Game");
    }
}
