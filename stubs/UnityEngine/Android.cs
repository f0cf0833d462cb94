// A stand-in for Unity's bridge to Java on Android, and so for the phone's share sheet: no phone can be
// had, so each object records what is called on it, and startActivity prints the intent it is given.
// Not Unity's code.

using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class AndroidJavaObject {
		public readonly string className;
		public readonly object[] args;
		public readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

		public AndroidJavaObject(string className, params object[] args) {
			this.className = className;
			this.args = args;
		}

		public void Call(string methodName, params object[] args) {
			calls.Add((methodName, args));
			if (methodName == "startActivity") {
				var intent = (AndroidJavaObject)args[0];
				var stream = (AndroidJavaObject)intent.Argument("putExtra", "android.intent.extra.STREAM");
				Console.WriteLine("share sheet: action " + intent.Argument("setAction") + ", type " + intent.Argument("setType") + ", stream " + stream?.args[0]);
			}
		}

		// Intent's setters hand back the intent itself.
		public T Call<T>(string methodName, params object[] args) {
			Call(methodName, args);
			return (T)(object)this;
		}

		// the last argument of the latest call to the method, after the given leading arguments
		object Argument(string methodName, params object[] leading) {
			return calls.LastOrDefault(c => c.method == methodName && c.args.Take(leading.Length).SequenceEqual(leading)).args?.Last();
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}

		public T GetStatic<T>(string fieldName) {
			calls.Add((fieldName, new object[0]));
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		public T CallStatic<T>(string methodName, params object[] args) {
			calls.Add((methodName, args));
			return (T)(object)new AndroidJavaObject(className + "." + methodName, args);
		}
	}
}
