// Stand-in for the Android side of Unity's JNI bridge: there is no Java VM. Each CallStatic is
// written to the console and kept in Calls; CallStatic<T> answers what the host set in Answers for
// that method's name, converted to T (default(T), and "" for a string, when none is set).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
        public static readonly List<string> Calls = new List<string>();
        readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args) => Record(methodName, args, null);

        public T CallStatic<T>(string methodName, params object[] args)
        {
            object answer = Answers.TryGetValue(methodName, out string text)
                ? Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture)
                : typeof(T) == typeof(string) ? "" : default(T);
            Record(methodName, args, answer);
            return (T)answer;
        }

        void Record(string methodName, object[] args, object answer)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            Calls.Add(call);
            Console.WriteLine("[java] " + className + "." + call + (answer != null ? " -> " + answer : ""));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
