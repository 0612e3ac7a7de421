/*
 * Sends the typed redeem code to Android through MarReceive and shows whether any props were
 * granted.
 */
using UnityEngine;
using UnityEngine.UI;
public class ExampleGift : GiftListener
{
    public InputField InputField;
    public Text textmsg;
    // Start is called before the first frame update
    void Start()
    {
        MarReceive.GetInstance().initGiftListener(this);
    }

    public void GetGift()
    {
        string str = InputField.textComponent.text;
        MarReceive.GetInstance().Gift(str);
    }

    public override void onRedeemResult(int propNumber, string propType, string msg)
    {
        // Any positive propNumber counts as success, and zero or negative shows the failure text;
        // propType and msg are not used.
        if (propNumber>0)
        {
            textmsg.text = "道具下放成功";
            Debug.Log("道具下放成功");
        }
        else
        {
            textmsg.text = "道具下放失败";
            Debug.Log("道具下放失败");
        }
    }
}
