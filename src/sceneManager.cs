/*
 * Wires three buttons to load the ExampleGift, ExamplePay and ExampleAD scenes asynchronously;
 * each scene name must be in the build settings or loading fails.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class sceneManager : MonoBehaviour
{
    public Button Giftbtn;
    public Button Paybtn;
    public Button ADbtn;
    void Start()
    {
        Giftbtn.onClick.AddListener(delegate ()
        {
            SceneManager.LoadSceneAsync("ExampleGift");
        });
        Paybtn.onClick.AddListener(delegate ()
        {
            SceneManager.LoadSceneAsync("ExamplePay");
        });
        ADbtn.onClick.AddListener(delegate ()
        {
            SceneManager.LoadSceneAsync("ExampleAD");
        });
    }

    void Update()
    {

    }
}
