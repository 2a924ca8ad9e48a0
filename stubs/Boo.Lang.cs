// A replacement of the Boo runtime (Boo.Lang and Boo.Lang.Runtime), which no registry serves:
// only the members that src/ and the example call, written from those callers.
using System;
using System.Collections;
using System.Reflection;

namespace Boo.Lang
{
	[Serializable]
	public class Hash : Hashtable
	{
	}

	[AttributeUsage(AttributeTargets.All)]
	public class DuckTypedAttribute : Attribute
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		private static bool IsNumber(object value)
		{
			return value is int || value is float || value is double;
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			}
			return object.Equals(lhs, rhs);
		}

		public static object Coerce(object value, Type toType)
		{
			return Convert.ChangeType(value, toType);
		}

		public static bool ToBool(object value)
		{
			return value is bool ? (bool)value : value != null;
		}

		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_Addition" && (lhs is string || rhs is string))
			{
				return string.Concat(lhs, rhs);
			}
			// Every operand is turned into a double here, so int plus int gives a double, and an
			// operator other than these four throws MissingMethodException; Boo's own runtime
			// keeps int arithmetic in int and handles the other operators too.
			double left = Convert.ToDouble(lhs);
			double right = Convert.ToDouble(rhs);
			switch (operatorName)
			{
				case "op_Addition":
					return left + right;
				case "op_Subtraction":
					return left - right;
				case "op_LessThanOrEqual":
					return left <= right;
				case "op_GreaterThan":
					return left > right;
			}
			throw new MissingMethodException(operatorName);
		}

		public static object Invoke(object target, string name, object[] args)
		{
			Type type = target as Type;
			if (type != null)
			{
				return type.InvokeMember(name, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, args);
			}
			return target.GetType().InvokeMember(name, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, target, args);
		}

		public static object InvokeCallable(object target, object[] args)
		{
			return ((Delegate)target).DynamicInvoke(args);
		}

		public static object GetSlice(object target, string name, object[] args)
		{
			return ((IDictionary)target)[args[0]];
		}

		public static void SetProperty(object target, string name, object value)
		{
			target.GetType().InvokeMember(name, BindingFlags.SetProperty | BindingFlags.SetField | BindingFlags.Public | BindingFlags.Instance, null, target, new object[1] { value });
		}
	}
}
