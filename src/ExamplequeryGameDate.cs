/*
 * Sends a URL query to Android via MarReceive and logs the raw result string that comes back as
 * message type 8.
 */
using UnityEngine;
using UnityEngine.UI;
public class ExamplequeryGameDate : QueryGameDataListener
{
    // Start is called before the first frame update
    void Start()
    {
        MarReceive.GetInstance().initQueryGameDataListener(this);
    }


    public void queryGameDate(string Url)
    {
        MarReceive.GetInstance().queryGameData(Url);
    }

    public override void onResourceResult(string msg)
    {
        Debug.Log(msg);
    }
}
