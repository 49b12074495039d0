/*
 * Stand-in for Unity's UnityScript runtime (UnityScript.Lang): the dynamic Array and the loop
 * helpers that the decompiled UnityScript calls.
 */
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		private readonly ArrayList items = new ArrayList();

		public Array(params object[] values)
		{
			items.AddRange(values);
		}

		public static explicit operator Array(System.Array a)
		{
			Array result = new Array();
			result.items.AddRange(a);
			return result;
		}

		public int length
		{
			get { return items.Count; }
		}

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection)
		{
			return ((IEnumerable)collection).GetEnumerator();
		}

		// UnityScript calls this to write a changed loop variable back into the collection; the
		// callers here never change it, so there is nothing to write.
		public static void Update(IEnumerator enumerator, object value)
		{
		}
	}
}
