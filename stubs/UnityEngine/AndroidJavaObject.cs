// Stand-in for Unity's bridge to the Android runtime, which needs a device. An object has its Java
// class name and records the calls made on it; a setter returns the object itself, as the intent's
// do; a static string field reads as its own name; a void call is reported on standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class AndroidJavaObject {
		string className;
		List<string> calls = new List<string> ();

		public AndroidJavaObject (string className, params object[] args) {
			this.className = className;
		}

		public ReturnType Call<ReturnType> (string methodName, params object[] args) {
			calls.Add (methodName + "(" + string.Join (", ", args) + ")");
			return (ReturnType)(object)this;
		}

		public void Call (string methodName, params object[] args) {
			Console.WriteLine (className + "." + methodName + "(" + string.Join (", ", args) + ")");
		}

		public FieldType GetStatic<FieldType> (string fieldName) {
			if (typeof(FieldType) == typeof(string)) {
				return (FieldType)(object)fieldName;
			}
			return (FieldType)(object)new AndroidJavaObject (fieldName);
		}

		public override string ToString () {
			return className + " {" + string.Join (", ", calls) + "}";
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) {
		}
	}
}
