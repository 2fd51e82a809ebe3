// Stand-ins for the ads service, whose video is always ready and plays to its end, and for the
// Android bridge, whose intent keeps what is called on it and whose activity prints what it starts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady() => true;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("ad: " + placementId + " played to its end");
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args)
        {
        }

        /// <summary>
        /// startActivity prints the chooser's title and its intent; any other call is kept, a setter
        /// under its field's name and putExtra under the extra's key.
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity")
            {
                AndroidJavaObject chooser = (AndroidJavaObject)args[0];
                AndroidJavaObject intent = (AndroidJavaObject)chooser.values["intent"];
                Console.WriteLine(chooser.values["title"] + ": " + string.Join(", ", intent.values.Select(p => p.Key + " = " + p.Value)));
            }
            else
            {
                values[methodName == "putExtra" ? (string)args[0] : methodName.Substring(3).ToLowerInvariant()] = args[args.Length - 1];
            }
        }

        /// <summary>
        /// As the intent's setters do, answers the same object.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)this;
        }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity")
            {
                return (T)(object)new AndroidJavaObject("android.app.Activity");
            }
            string[] parts = fieldName.Split('_', 2);
            return (T)(object)("android.intent." + parts[0].ToLowerInvariant() + "." + parts[1]);
        }

        /// <summary>
        /// createChooser: a new intent that wraps the given one with its title.
        /// </summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            AndroidJavaObject chooser = new AndroidJavaObject("android.content.Intent");
            chooser.values["intent"] = args[0];
            chooser.values["title"] = args[1];
            return (T)(object)chooser;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
