// Stand-in for the Boo runtime helpers the compiled UnityScript calls: Boo.Lang.Builtins and
// Boo.Lang.Runtime.RuntimeServices (coercion as the language does it).
using System;
using System.Globalization;

namespace Boo.Lang
{
	public static class Builtins
	{
		public static void print(object o) { Console.WriteLine(o); }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (toType == typeof(string)) return value.ToString();
			if (value is IConvertible) return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType);
		}
	}
}
