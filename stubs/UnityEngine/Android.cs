// Stand-in for UnityEngine.AndroidJavaClass/AndroidJavaObject. The Unity player class's
// "currentActivity" is a stand-in activity that keeps each Call; there is no Java side. There is
// no payment service either: PayMoney answers unpaid ("1") to the game's receiver object "Msg",
// as the Android side answers through a message; only a test may set AnswerPaid to get "0".
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>Every call made on the stand-in activity, as "Method arg1 arg2".</summary>
        public static readonly List<string> Calls = new List<string>();

        /// <summary>What PayMoney answers: false (unpaid) unless a test sets it; Engine.Reset clears it.</summary>
        public static bool AnswerPaid;

        public void Call(string methodName, params object[] args)
        {
            string line = methodName;
            if (args != null) foreach (object a in args) line += " " + a;
            Calls.Add(line);
            if (methodName == "PayMoney")
            {
                GameObject receiver = GameObject.Find("Msg");
                if (receiver != null) receiver.SendMessage("OnPayResult", AnswerPaid ? "0" : "1");
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly AndroidJavaObject activity = new AndroidJavaObject();
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }
        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return (T)(object)activity;
            return default(T);
        }
    }
}
