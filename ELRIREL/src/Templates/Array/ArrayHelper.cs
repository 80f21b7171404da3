/*
 * Static, non-instantiable helpers for fixed arrays, where every method that changes an array
 * returns a new one and leaves the input alone. Searches use Equals or a caller's comparison
 * delegate. Delete builds on Contains and IndexOf, and the filters collect matching indexes before
 * copying.
 */
using System;
using System.Collections.Generic;
using ELRIREL.Exception;

namespace ELRIREL.Templates.Array
{
	public class ArrayHelper
	{
		private ArrayHelper() {}

		#region Prepend / Append
		/// <summary>
		/// Copies the input one slot to the right in a new array that is one longer, e.g. [a,b]
		/// with x gives [x,a,b]; a null arr throws on Length.
		/// </summary>
		public static T[] Prepend<T>(T[] arr, T o)
		{
			T[] result = new T[arr.Length+1];
			arr.CopyTo(result, 1);
			result[0] = o;
			return result;
		}

		public static T[] Append<T>(T[] arr, T o)
		{
			T[] result = new T[arr.Length+1];
			arr.CopyTo(result, 0);
			result[result.Length - 1] = o;
			return result;
		}
		#endregion

		#region Contains / IndexOf

		/// <summary>
		/// Uses each element's Equals, so a null element in lst throws NullReferenceException
		/// before any match is checked.
		/// </summary>
		public static bool Contains<T>(T[] lst, T item)
		{
			foreach (T o in lst) if (o.Equals(item)) return true;
			return false;
		}

		public delegate bool CompareDelegate<T1, T2>(T1 val1, T2 val2);

		public static bool Contains<T>(T[] lst, T item, CompareDelegate<T, T> f)
		{
			foreach (T o in lst) if (f(o,item)) return true;
			return false;
		}

		public static bool Contains<T1, T2>(T1[] lst, T2 itemdata, CompareDelegate<T1, T2> f)
		{
			foreach (T1 o in lst)
				if (f(o, itemdata))
					return true;
			return false;
		}

		/// <summary>
		/// Returns the first index where f holds; no match throws ArgumentOutOfRangeException
		/// instead of returning -1, so callers test with Contains first.
		/// </summary>
		public static int IndexOf<T>(T[] lst, T item, CompareDelegate<T, T> f)
		{
			for (int i = 0; i < lst.Length; ++i)
				if (f(lst[i], item))
					return i;
			throw new System.ArgumentOutOfRangeException("o", item, "The object o was not found in the list lst.");
		}

		public static int IndexOf<T1, T2>(T1[] lst, T2 itemdata, CompareDelegate<T1, T2> f)
		{
			for (int i = 0; i < lst.Length; ++i)
				if (f(lst[i], itemdata))
					return i;
			throw new System.ArgumentOutOfRangeException("itemdata", itemdata, "The object with data itemdata was not found in the list lst.");
		}
		#endregion

		#region Delete

		/// <summary>
		/// Removes every match by rebuilding the array around the first one on each pass, e.g.
		/// [a,b,a] minus a gives [b,a], then [b].
		/// </summary>
		public static T[] Delete<T>(T[] lst, T item)
		{
			while (Contains(lst, item))
			{
				int index = System.Array.IndexOf(lst, item);
				int l1 = index;
				int l2 = lst.Length - index - 1;
				T[] chunk = new T[l1 + l2];
				System.Array.ConstrainedCopy(lst, 0, chunk, 0, l1);
				System.Array.ConstrainedCopy(lst, index + 1, chunk, index, l2);
				lst = chunk;
			}
			return lst;
		}

		public static T[] Delete<T>(T[] lst, T item, CompareDelegate<T,T> f)
		{
			while (Contains<T>(lst, item, f))
			{
				int index = IndexOf<T>(lst, item, f);
				int l1 = index;
				int l2 = lst.Length - index - 1;
				T[] chunk = new T[l1 + l2];
				System.Array.ConstrainedCopy(lst, 0, chunk, 0, l1);
				System.Array.ConstrainedCopy(lst, index + 1, chunk, index, l2);
				lst = chunk;
			}
			return lst;
		}

		public static T1[] Delete<T1, T2>(T1[] lst, T2 itemdata, CompareDelegate<T1, T2> f)
		{
			while (Contains(lst, itemdata, f))
			{
				int index = IndexOf(lst, itemdata, f);
				int l1 = index;
				int l2 = lst.Length - index - 1;
				T1[] chunk = new T1[l1 + l2];
				System.Array.ConstrainedCopy(lst, 0, chunk, 0, l1);
				System.Array.ConstrainedCopy(lst, index + 1, chunk, index, l2);
				lst = chunk;
			}
			return lst;
		}

		#endregion

		public delegate bool KeepByFunctionDelegate<T>(T item);
		/// <summary>
		/// First records the indexes that pass func, then sizes the result to that count and copies
		/// those elements in order.
		/// </summary>
		public static T[] KeepByFunction<T>(T[] lst, KeepByFunctionDelegate<T> func)
		{
			List<int> items = new List<int>();

			for (int i = 0; i < lst.Length; ++i)
				if (func(lst[i]))
					items.Add(i);

			T[] result = new T[items.Count];

			for (int i = 0; i < items.Count; ++i)
				result[i] = lst[items[i]];
			return result;
		}
		public delegate bool KeepByFunctionDelegate<Titem, Tparam>(Titem item, Tparam param);
		public static Titem[] KeepByFunction<Titem, Tparam>(Titem[] lst, Tparam param, KeepByFunctionDelegate<Titem, Tparam> func)
		{
			List<int> items = new List<int>();

			for (int i = 0; i < lst.Length; ++i)
				if (func(lst[i], param))
					items.Add(i);

			Titem[] result = new Titem[items.Count];

			for (int i = 0; i < items.Count; ++i)
				result[i] = lst[items[i]];
			return result;
		}

		public delegate T ApplyFunctionDelegate<T, Targ>(Targ partial);
		/// <summary>
		/// Maps each element through func into a new array of the same length and order.
		/// </summary>
		public static Tres[] Apply<Tres, Torig>(Torig[] lst, ApplyFunctionDelegate<Tres, Torig> func)
		{
			Tres[] result = new Tres[lst.Length];

			for (int i = 0; i < lst.Length; ++i)
				result[i] = func(lst[i]);

			return result;
		}



		/// <summary>
		/// Empty arrays yield default(T), so the result cannot tell an empty array from a last
		/// element that holds that value.
		/// </summary>
		public static T GetLast<T>(T[] arr)
		{
			if (null == arr)
				throw new System.ArgumentNullException("arr", "One cannot get the last of a null list.");

			if (0 == arr.Length)
				return default(T);

			return arr[arr.Length - 1];
		}
	}
}
