// Stand-in for UnityEngine.AndroidJavaClass/AndroidJavaObject. The Unity player class's
// "currentActivity" is a stand-in activity that keeps each Call; there is no Java side.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>Every call made on the stand-in activity, as "Method arg1 arg2".</summary>
        public static readonly List<string> Calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            string line = methodName;
            if (args != null) foreach (object a in args) line += " " + a;
            Calls.Add(line);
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
