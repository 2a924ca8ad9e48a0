// A replacement of the UnityScript runtime (UnityScript.Lang), which no registry serves:
// only the members that src/ and the example call, written from those callers.
using System;
using System.Collections;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	[Serializable]
	public class Array : IEnumerable
	{
		private ArrayList items = new ArrayList();

		public Array()
		{
		}

		public Array(IEnumerable values)
		{
			foreach (object item in values)
			{
				Push(item);
			}
		}

		public virtual int length
		{
			get
			{
				return items.Count;
			}
		}

		public virtual void Push(object value)
		{
			items.Add(value);
		}

		public virtual object Pop()
		{
			object last = items[items.Count - 1];
			items.RemoveAt(items.Count - 1);
			return last;
		}

		public virtual object Shift()
		{
			object first = items[0];
			items.RemoveAt(0);
			return first;
		}

		public virtual IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public static class UnityRuntimeServices
	{
		public class ValueTypeChange
		{
			public object target;

			public string member;

			public object value;
		}

		public class MemberValueTypeChange : ValueTypeChange
		{
			public MemberValueTypeChange(object target, string member, object value)
			{
				this.target = target;
				this.member = member;
				this.value = value;
			}
		}

		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			return RuntimeServices.Invoke(target, name, args);
		}

		public static object GetProperty(object target, string name)
		{
			return target.GetType().InvokeMember(name, BindingFlags.GetProperty | BindingFlags.GetField | BindingFlags.Public | BindingFlags.Instance, null, target, null);
		}

		public static Type GetTypeOf(object value)
		{
			return value.GetType();
		}

		public static IEnumerator GetEnumerator(object value)
		{
			return ((IEnumerable)value).GetEnumerator();
		}

		// A loop variable written back to its list: the runner's loops change none.
		public static void Update(IEnumerator enumerator, object current)
		{
		}

		// A changed value type is written back to the member it came from, up the chain, until a reference type is reached.
		public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
		{
			foreach (ValueTypeChange change in changes)
			{
				if (!(change.value is ValueType))
				{
					return;
				}
				RuntimeServices.SetProperty(change.target, change.member, change.value);
			}
		}
	}
}
