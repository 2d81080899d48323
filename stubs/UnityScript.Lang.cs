// Small working replacement for UnityScript's runtime helpers (UnityScript.Lang), which no registry
// serves: only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityScript.Lang
{
	/// <summary>
	/// A list of objects; its enumerator knows its place so that UnityRuntimeServices.Update can write
	/// back there.
	/// </summary>
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public object this[int index] { get => items[index]; set => items[index] = value; }

		public void Add(object value) => items.Add(value);

		public void Clear() => items.Clear();

		public void Remove(object value) => items.Remove(value);

		public void RemoveAt(int index) => items.RemoveAt(index);

		public IEnumerator GetEnumerator() => new Cursor { array = this };

		internal class Cursor : IEnumerator
		{
			internal Array array;
			internal int index = -1;

			public object Current => array[index];

			public bool MoveNext() => ++index < array.items.Count;

			public void Reset() => index = -1;
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).GetEnumerator();

		public static void Update(IEnumerator e, object newValue)
		{
			if (e is Array.Cursor cursor)
			{
				cursor.array[cursor.index] = newValue;
			}
		}

		/// <summary>
		/// Calls the named public method, converting numbers to its parameter types.
		/// </summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			MethodInfo method = target.GetType().GetMethods().First(m => m.Name == name && m.GetParameters().Length == args.Length);
			ParameterInfo[] parameters = method.GetParameters();
			object[] values = args.Select((a, i) => parameters[i].ParameterType.IsInstanceOfType(a) ? a : Convert.ChangeType(a, parameters[i].ParameterType)).ToArray();
			return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, values, null);
		}

		public static object GetProperty(object target, string name)
		{
			PropertyInfo property = target.GetType().GetProperty(name);
			return property != null ? property.GetValue(target) : target.GetType().GetField(name).GetValue(target);
		}
	}

	public static class Extensions
	{
		public static int get_length(System.Array a) => a.Length;
	}
}
