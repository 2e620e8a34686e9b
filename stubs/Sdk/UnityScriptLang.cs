// Stand-in for the UnityScript runtime library: UnityScript.Lang.Array (the growable JavaScript-style array)
// and UnityBuiltins (parseInt).
using System;
using System.Collections.Generic;
using System.Globalization;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public class Array
	{
		private readonly List<object> items = new List<object>();

		public int length { get { return items.Count; } }

		// Writing past the end grows the array (the gap holds null), as in JavaScript.
		public object this[int index]
		{
			get { return items[index]; }
			set { while (items.Count <= index) items.Add(null); items[index] = value; }
		}

		public int Push(object value) { items.Add(value); return items.Count; }

		// A plain array of that element type holding the items.
		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++) result.SetValue(RuntimeServices.Coerce(items[i], type), i);
			return result;
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string s) { return int.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture); }
		public static int parseInt(float f) { return (int)f; }
	}
}
