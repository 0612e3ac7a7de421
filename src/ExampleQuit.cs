using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ExampleQuit : MonoBehaviour
{
    public Button Quitbtn;
    // Start is called before the first frame update
    void Start()
    {
        Quitbtn.onClick.AddListener(delegate ()
        {
            // Acts only when the Android side reports exit support; otherwise the click has no
            // effect.
            if (MarReceive.GetInstance().isSupportExit())
            {
                MarReceive.GetInstance().Exit();
            }
        });
    }
}
