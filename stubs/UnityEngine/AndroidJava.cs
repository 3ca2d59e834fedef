// Stand-in for the phone's ad and billing shell reached through AndroidJavaClass/AndroidJavaObject (UnityPlayer.currentActivity).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (typeof(FieldType) == typeof(AndroidJavaObject) && fieldName == "currentActivity")
                return (FieldType)(object)new AndroidJavaObject("currentActivity");
            return default;
        }

        /// <summary>
        /// Nothing reaches Java in this stub: calls are only logged, "showVideo" answers with a
        /// "VideoReward" "OK" message, and typed calls give "true" only for "videoAdIsReady".
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Android " + methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "showVideo") Host.SendMessageLater("Platform", "VideoReward", "OK");
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Debug.Log("Android " + methodName + "(" + string.Join(", ", args) + ")");
            object r = methodName == "videoAdIsReady" ? "true" : null;
            return r is ReturnType t ? t : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
