// A stand-in for UnityScript.Lang.Array, the JavaScript-style array of the engine's UnityScript
// library: only the members that the scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang {

	public class Array {
		List<object> items = new List<object>();

		public Array() {
		}

		// A copy of any built-in array's items.
		public static implicit operator Array(System.Array builtin) {
			var array = new Array();
			foreach (var item in builtin) array.items.Add(item);
			return array;
		}

		public int length => items.Count;

		// Setting at or past the end grows the array, as a JavaScript array does.
		public object this[int index] {
			get => items[index];
			set {
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public int push(object item) {
			items.Add(item);
			return items.Count;
		}

		public System.Array ToBuiltin(System.Type type) {
			var builtin = System.Array.CreateInstance(type, items.Count);
			for (var i = 0; i < items.Count; i++) builtin.SetValue(items[i], i);
			return builtin;
		}
	}
}
