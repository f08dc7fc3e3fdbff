/*
 * Singleton that forwards SDK actions (init, login, payment, logout, payment stats, item purchase,
 * more games, share) to the current Android activity through Unity's AndroidJavaObject.
 * GetInStance must be called first, because it fetches the UnityPlayer class and its
 * currentActivity into the static fields that every other method uses. Each method is a single
 * named Java call.
 */
using UnityEngine;

public class CallDeviceAPI
{
    private static CallDeviceAPI mCallDeviceAPI = null;

    private static AndroidJavaClass jc;
    private static AndroidJavaObject jo;

    private CallDeviceAPI()
    {

    }

    public static CallDeviceAPI GetInStance()
    {
        if (mCallDeviceAPI == null)
        {
            mCallDeviceAPI = new CallDeviceAPI();

            // The activity handle is fetched once, on first access, and reused after that.
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        return mCallDeviceAPI;
    }

    public void Initialization()
    {
        Debug.Log("Initialization---------");
        jo.Call("InitSdk");
    }

    public void LoginGame()
    {
        jo.Call("LoginGame");
    }

    public void PayMoney(string payCode, string money, int buyCount)
    {
        jo.Call("PayMoney", new object[]{payCode, money});
    }

    public void LogOut()
    {
        jo.Call("LogOut");
    }
    
    public void PayStat(int money, int diamondAmount)
    {
        // Both ints are widened to float, so the Java side receives float arguments.
        jo.Call("PayStat", (float)money, (float)diamondAmount);
    }

  /*
   * 购买道具统
   * 
   * itemName 道具名称
	 * itemTotalPrice	道具总价
	 * itemAmount 道具数量
   */
    public void DealVirtual(string itemName, int itemTotalPrice, int itemAmount)
    {
        // Java receives the name, then the amount, then the total price.
        jo.Call("DealVirtual", new object[]{itemName, itemAmount, itemTotalPrice});
    }

    public void MoreGame()
    {
        jo.Call("MoreGame");
    }

    public void Share()
    {
        jo.Call("Share");
    }
}
