/*
 * Starts an Alipay payment on Android by calling a static Java method with app credentials,
 * product name and amount.
 */
using UnityEngine;

public class EkStoreAlipay : MonoBehaviour {
    static string alipayClassName = "com.belnonor.zhifubao.Ekzhifubao";
    /// <summary>
    /// 产品购买项目
    /// </summary>
    public static void alipayProduct(string productName,string money) {
        // With no network the method returns silently and no payment screen is opened.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        AndroidJavaClass jc = new AndroidJavaClass(alipayClassName);
        if (jc != null) {
            jc.CallStatic("showAlipayActivity", "YOUR_ALIPAY_APP_ID", "YOUR_ALIPAY_PRIVATE_KEY", productName, money);
        }
    }
}
