using System.Collections.Generic;

namespace ELRIREL.Templates.List
{
	/// <summary>
	///	This class implements a list that has a head and a tail.
	/// </summary>
	/// <typeparam name="A">
	/// The type of object that the list can contain.
	/// </typeparam>
	public class HeadTailList<A> : List<A>
	{
		public HeadTailList()
		{
		}

		public HeadTailList(A a)
		{
			Add(a);
		}

		public HeadTailList(A[] arr)
		{
			foreach (A a in arr) Add(a);
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException on an empty list.
		/// </summary>
		public A Head()
		{
			return this[0];
		}

		/// <summary>
		/// Returns a new list without the first item. With zero or one items it returns null, not
		/// an empty list.
		/// </summary>
		public HeadTailList<A> Tail()
		{
			if (0==Count || 1==Count)
				return null;
			A[] arr = new A[Count-1];
			CopyTo(1, arr, 0, Count-1);
			HeadTailList<A> htl = new HeadTailList<A>(arr);
			return htl;
		}

		/// <summary>
		/// Compares item by item using Equals. This throws if a is null or if an item of this list
		/// is null.
		/// </summary>
		public virtual bool Equals(HeadTailList<A> a)
		{
			if (Count != a.Count)
				return false;
			for (int i = 0; i < Count; ++i)
				if (! this[i].Equals(a[i]))
					return false;
			return true;
		}
	}
}
