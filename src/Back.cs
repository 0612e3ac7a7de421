using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Back : MonoBehaviour
{
    private Button Backbtn;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a Button on the same GameObject; GetComponent returns null otherwise.
        Backbtn = GetComponent<Button>();
        Backbtn.onClick.AddListener(delegate ()
        {
            SceneManager.LoadScene("main");
        });
    }
}
