/*
 * Sample purchase flow that pays for a fixed one-unit product once logged in and confirms delivery
 * back to Android on success.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ExamplePay : PayListener
{
    public Text text;
    // Start is called before the first frame update
    void Start()
    {
        MarReceive.GetInstance().initPayListener(this);
    }


    public void Pay()
    {
        // When not logged in, this only starts login; Pay must be called again after LoginSuccess
        // sets isLogin.
        if (!MarReceive.GetInstance().isLogin)
        {
            MarReceive.GetInstance().Login();
        }
        else
        {
            int Price = 1;
            string ProductId = "banana";
            string ProductName = "banana";
            string ProductDesc = "这是一根香蕉";
            MarReceive.GetInstance().Pay(Price, ProductId, ProductName, ProductDesc);
        }
    }

    public override void PayResult(int code, string productId, string orderId)
    {
        if (code == 0)
        {
            // This is string concatenation, so each success appends the character 1 and "0"
            // becomes "01"; codes other than 0 and 1 do nothing.
            text.text = text.text+1;
            MarReceive.GetInstance().setPropDeliveredComplete(orderId);
            Debug.Log("支付成功");
        }
        else if (code == 1)
        {
            Debug.Log("支付失败");
        }
    }

}
