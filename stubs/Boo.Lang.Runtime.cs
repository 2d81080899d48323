// Small working replacement for Boo's runtime helpers (Boo.Lang.Runtime), which no registry serves:
// only the members the game's scripts call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// The value if it already is of the type, else the value converted.
		/// </summary>
		public static object Coerce(object value, Type toType) => value is null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);

		public static int UnboxInt32(object value) => Convert.ToInt32(value);

		public static string op_Addition(string lhs, object rhs) => lhs + rhs;

		public static string op_Addition(object lhs, string rhs) => lhs + rhs;
	}
}
