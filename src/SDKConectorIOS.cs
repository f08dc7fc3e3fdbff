/*
 * Static wrappers forward initialization, payment, payment statistics, virtual-currency and
 * more-games calls to native functions. DllImport("__Internal") binds them to symbols linked into
 * the iOS app binary itself, so those functions must exist in the native build.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class SDKConectorIOS : MonoBehaviour
{
    [DllImport("__Internal")]
    private static extern void Init();
    [DllImport("__Internal")]
    private static extern void Pay(string payCode, string money, int buyCount);
    [DllImport("__Internal")]
    private static extern void VirtualCoin(string itemName, int itemAmount, int itemTotalPrice);
    [DllImport("__Internal")]
    private static extern void MoreGame();
    [DllImport("__Internal")]
    private static extern void PayStat(int money, int diamondAmount);

    public static void IOSInit()
    {
        Init();
    }
    /// <summary>
    /// Arguments pass through unchanged; money is a string here but an int in PayStat.
    /// </summary>
    public static void IOSPay(string payCode, string money, int buyCount)
    {
        Pay(payCode, money, buyCount);
    }
    public static void IOSPayStat(int money, int diamondAmount)
    {
        PayStat(money, diamondAmount);
    }
    public static void IOSVirtualCoin(string itemName, int itemAmount, int itemTotalPrice)
    {
        VirtualCoin(itemName, itemAmount, itemTotalPrice);
    }
    public static void IOSMoreGame()
    {
        MoreGame();
    }
}
