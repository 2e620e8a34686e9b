// Stand-in for the Boo runtime helpers the compiled UnityScript calls: Boo.Lang.Builtins and
// Boo.Lang.Runtime.RuntimeServices (equality, coercion and string concatenation as the language does them).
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
		// Same object, both null, numbers of equal value, or Equals (a destroyed engine object equals null).
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			if (lhs == null) return rhs.Equals(null);
			if (rhs == null) return lhs.Equals(null);
			if (IsNumber(lhs) && IsNumber(rhs))
				return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
			return lhs.Equals(rhs);
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (toType == typeof(string)) return value.ToString();
			if (value is IConvertible) return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType);
		}

		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		private static bool IsNumber(object o)
		{
			return o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint
				|| o is long || o is ulong || o is float || o is double || o is decimal;
		}
	}
}
