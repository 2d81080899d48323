// Small working replacement for UnityScript's runtime library (UnityScript.Lang), which no registry
// serves: only the members the game's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>
	/// A list of objects.
	/// </summary>
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public object this[int index] => items[index];

		public void Add(object value) => items.Add(value);

		public void Clear() => items.Clear();

		public void Remove(object value) => items.Remove(value);

		public void RemoveAt(int index) => items.RemoveAt(index);

		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}
}
