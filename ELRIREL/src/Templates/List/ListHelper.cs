/*
 * Static, non-instantiable helpers over List<T>. Most methods return new lists, while Append,
 * Copy, MoveLeft, MoveRight, RemoveDuplicates and RemoveLast change the list passed in. The
 * set-like methods chain together: Difference calls Match and NotMatch, NotMatch negates Match
 * through Not and Apply, and KeepByFlagList turns those flag lists into lists of elements.
 */
using System.Collections.Generic;
using ELRIREL.Exception;

namespace ELRIREL.Templates.List
{
	public class ListHelper
	{
		private ListHelper() {}

		/// <summary>
		/// Adds listToAppend's items to the end of lst in place, after checking that neither list
		/// is null.
		/// </summary>
		public static void Append<T>(List<T> lst, List<T> listToAppend)
		{
			if (null == lst)
				throw new System.ArgumentNullException("lst", "Both parameters must differ from null.  The lst parameter does not.");
			if (null == listToAppend)
				throw new System.ArgumentNullException("lstToAppend", "Both parameters must differ from null.  The lstToAppend parameter does not.");
			foreach (T o in listToAppend)
				lst.Add(o);
		}

		public delegate Tres ApplyFunctionDelegate<Tres, Torig>(Torig item);
		public delegate Tres ApplyFunctionDelegateWithParameter<Tres, Torig, Tparam>(Torig item, Tparam param);

		public static List<Tres> Apply<Tres, Torig>(List<Torig> lst, ApplyFunctionDelegate<Tres, Torig> func)
		{
			List<Tres> result = new List<Tres>();

			foreach (Torig orig in lst)
				result.Add(func(orig));

			return result;
		}

		public static List<Tres> Apply<Tres,Torig,Tfuncarg>(List<Torig> lst, ApplyFunctionDelegateWithParameter<Tres,Torig,Tfuncarg> func, Tfuncarg funcParam)
		{
			List<Tres> result = new List<Tres>();

			foreach (Torig orig in lst)
				result.Add(func(orig, funcParam));

			return result;
		}

		/// <summary>
		/// Returns a new list holding a's items and then b's; neither input is changed, and a null
		/// list throws when enumerated.
		/// </summary>
		public static List<T> Concatenate<T>(List<T> a, List<T> b)
		{
			List<T> result = new List<T>();

			foreach (T t in a)
				result.Add(t);

			foreach (T t in b)
				result.Add(t);

			return result;
		}

		public static List<T> ConvertToList<T>(T[] array)
		{
			if (null == array)
				return null;

			List<T> lst = new List<T>();

			foreach (T t in array)
				lst.Add(t);

			return lst;
		}

		public static List<string> ConvertToList(System.Collections.Specialized.StringCollection coll)
		{
			List<string> result = new List<string>();

			foreach (string str in coll)
				result.Add(str);

			return result;
		}


		public static List<T> ConvertToList<T>(IEnumerable<T> enumerableThing)
		{
			if (null == enumerableThing)
				return null;

			List<T> lst = new List<T>();

			foreach (T t in enumerableThing)
				lst.Add(t);

			return lst;
		}

		public static object[] ConvertToObject<T>(T[] arr)
		{
			object[] result = new object[arr.Length];

			for (int i = 0; i < arr.Length; ++i)
				result[i] = arr[i];
			
			return result;
		}

		/// <summary>
		/// Clears targetList first, so afterward it holds exactly sourceList's items in order.
		/// </summary>
		public static void Copy<T>(List<T> sourceList, List<T> targetList)
		{
			targetList.Clear();
			foreach (T t in sourceList)
				targetList.Add(t);
		}

		/// <summary>
		/// Each flag list lines up with one input: lstInBoth and lstOnlyInFirst index lstA, and
		/// lstOnlyInLast indexes lstB, e.g. A=[1,2], B=[2,3] gives [F,T], [T,F], [F,T].
		/// </summary>
		public static void Difference<T>(
			List<T> lstA, List<T> lstB, 
			out List<bool> lstInBoth, out List<bool> lstOnlyInFirst, out List<bool> lstOnlyInLast)
		{
			lstInBoth = Match(lstA, lstB);
			lstOnlyInFirst = NotMatch(lstA, lstB);
			lstOnlyInLast = NotMatch(lstB, lstA);
		}

		/// <summary>
		/// Applies the same flags through KeepByFlagList, so A=[1,2], B=[2,3] gives [2], [1] and
		/// [3]; duplicates within an input are kept.
		/// </summary>
		public static void Difference<T>(
			List<T> lstA, List<T> lstB, 
			out List<T> lstInBoth, out List<T> lstOnlyInFirst, out List<T> lstOnlyInLast)
		{
			lstInBoth = KeepByFlagList(lstA, Match(lstA, lstB));
			lstOnlyInFirst = KeepByFlagList(lstA, NotMatch(lstA, lstB));
			lstOnlyInLast = KeepByFlagList(lstB, NotMatch(lstB, lstA));
		}

		/// <summary>
		/// An empty list returns default(T), as the array GetLast does.
		/// </summary>
		public static T GetLast<T>(List<T> lst)
		{
			if (null == lst)
				throw new System.ArgumentNullException("lst", "One cannot get the last of a null list.");

			if (0 == lst.Count)
				return default(T);

			return lst[lst.Count - 1];
		}

		/// <summary>
		/// Puts sep between items only, e.g. [a,b,c] with "," gives "a,b,c"; null input gives null.
		/// </summary>
		public static string Join(List<string> lstValues, string sep)
		{
			if (null == lstValues)
				return null;

			if (0 == lstValues.Count)
				return "";

			string result = lstValues[0];
			for (int i = 1; i < lstValues.Count; ++i)
				result += sep + lstValues[i];
			return result;
		}

		public static string Join(List<string> lstValues, char sep)
		{
			return Join(lstValues, sep.ToString());
		}

		public static string Join(List<string> lstValues)
		{
			return Join(lstValues, "");
		}

		/// <summary>
		/// lstFlags must be at least as long as lstValues or indexing throws; extra flags are
		/// ignored.
		/// </summary>
		public static List<T> KeepByFlagList<T>(List<T> lstValues, List<bool> lstFlags)	// Keep the elements in lstValues wherever the corresponding flag is true
		{
			List<T> result = new List<T>();
			for (int i = 0; i < lstValues.Count; ++i)
				if (lstFlags[i])
					result.Add(lstValues[i]);
			return result;
		}

		public delegate bool KeepByFunctionDelegate<T>(T item);

		public static List<T> KeepByFunction<T>(List<T> lstValues, KeepByFunctionDelegate<T> func)
		{
			List<T> result = new List<T>();

			foreach (T t in lstValues)
				if (func(t))
					result.Add(t);

			return result;
		}

		/// <summary>
		/// Gives one flag per lstHeader item saying whether lstData contains it under List.Contains
		/// default equality.
		/// </summary>
		public static List<bool> Match<T>(List<T> lstHeader, List<T> lstData)
		{
			List<bool> result = new List<bool>();

			foreach (T t in lstHeader)
				result.Add(lstData.Contains(t));

			return result;
		}

		/// <summary>
		/// Moves item one place toward the front; Remove takes out the first occurrence, which is
		/// the one index points to.
		/// </summary>
		public static void MoveLeft<T>(List<T> lst, T item)
		{
			int index = lst.IndexOf(item);
			if (0 == index)
				return;
			lst.Remove(item);
			lst.Insert(index - 1, item);
		}

		/// <summary>
		/// Moves item one place toward the end by removing its first occurrence and reinserting it
		/// at index + 1.
		/// </summary>
		public static void MoveRight<T>(List<T> lst, T item)
		{
			int index = lst.IndexOf(item);
			// The item is already last, or not in the list, so there is nothing to do.
			if (index == lst.Count - 1 || -1 == index)
				return;
			lst.Remove(item);
			lst.Insert(index + 1, item);
		}

		public static List<bool> NotMatch<T>(List<T> lstA, List<T> lstB)
		{
			return Not(Match<T>(lstA, lstB));
		}

		public static List<bool> Not(List<bool> lst)
		{
			return Apply(lst, delegate(bool b) {return ! b;} );
		}

		public delegate T ReduceFunctionDelegate<T>(T a, T b);

		/// <summary>
		/// Folds from left to right, e.g. [1,2,3] with addition gives (1+2)+3 = 6; a single item is
		/// returned without calling func.
		/// </summary>
		public static T Reduce<T>(List<T> lstValues, ReduceFunctionDelegate<T> func)
		{
			if (0 == lstValues.Count)
				throw new ELRIREL.Exception.NotImplementedException("The method reduce doesn't handle an empty list properly.");
			if (1 == lstValues.Count)
				return lstValues[0];

			T result = func(lstValues[0], lstValues[1]);
			for(int i = 2; i < lstValues.Count; ++i)
				result = func(result, lstValues[i]);

			return result;
		}

		public delegate Tret ReduceFunctionDelegateAssymetric<Tret, T>(Tret a, T b);

		/// <summary>
		/// Starts the fold from tBase, so func runs once per item, e.g. base 0 over [1,2] with
		/// addition gives (0+1)+2 = 3.
		/// </summary>
		public static Tret Reduce<Tret, Tlist>(List<Tlist> lstValues, ReduceFunctionDelegateAssymetric<Tret, Tlist> func, Tret tBase)
		{
			if (0 == lstValues.Count)
				throw new ELRIREL.Exception.NotImplementedException("The method reduce doesn't handle an empty list properly.");

			Tret result = func(tBase, lstValues[0]);
			for(int i = 1; i < lstValues.Count; ++i)
				result = func(result, lstValues[i]);

			return result;
		}

		/// <summary>
		/// Keeps the last occurrence of each value, because an index is marked whenever an equal
		/// item appears later, e.g. [a,b,a] drops index 0 to give [b,a].
		/// </summary>
		public static void RemoveDuplicates<T>(List<T> lst)
		{
			if (null == lst)
				return;
			List<int> lstDups = new List<int>();
			// record the indexes that are to be removed
			for (int i = 0; i < lst.Count; ++i)
			{
				bool foundDup = false;
				for (int j = i+1; j < lst.Count; ++j)
					if (lst[i].Equals(lst[j]))
						foundDup = true;
				if (foundDup)
					lstDups.Add(i);
			}

			lstDups.Reverse();	// need to remove in reverse chronological order so indexes don't change as we remove
			// remove the duplicate indexes
			for (int i = 0; i < lstDups.Count; ++i)
				lst.RemoveAt(lstDups[i]);
		}

		public static void RemoveLast<T>(List<T> lst)
		{
			if (null == lst)
				return;
			
			if (0 == lst.Count)
				return;
			
			lst.RemoveAt(lst.Count - 1);
		}

		public delegate int SortFunctionDelegate<T>(T item1, T item2);

		/// <summary>
		/// Sorts a copy, so the input keeps its order.
		/// </summary>
		public static List<T> Sorted<T>(List<T> lst, System.Comparison<T> sortFunc)
		{
			List<T> newList = new List<T>();
			Copy(lst, newList);
			newList.Sort(sortFunc);
			return newList;
		}

		public static List<int> Sorted(List<int> lst)
		{
			if (null == lst)
				throw new System.ArgumentNullException();
			return Sorted(lst, delegate(int a, int b) {return a.CompareTo(b);});
		}

		public static void Swap<T>(ref T item1, ref T item2)
		{
			T temp = item1;
			item1 = item2;
			item2 = temp;
		}

		public delegate Tret VeeFunctionDelegate<Tret, Tparam>(Tparam a, Tparam b);

		/// <summary>
		/// Applies func to each adjacent pair, so n items give n-1 results, e.g. [1,4,9] with b-a
		/// gives [3,5]; zero or one item gives an empty list.
		/// </summary>
		public static List<Tret> Vee<Tret, Tparam>(List<Tparam> lstValues, VeeFunctionDelegate<Tret, Tparam> func)
		{
			List<Tret> lstResult = new List<Tret>();
			for (int i = 0; i < lstValues.Count-1; ++i)
				lstResult.Add(func(lstValues[i], lstValues[i+1]));
			return lstResult;
		}

		/// <summary>
		/// Repeats Vee until one value remains. An empty list throws.
		/// </summary>
		public static T VeeRecursive<T>(List<T> lstValues, VeeFunctionDelegate<T, T> func)
		{
			if (0 == lstValues.Count)
				throw new ELRIREL.Exception.NotImplementedException("The method vee doesn't handle an empty list properly.");
			if (1 == lstValues.Count)
				return lstValues[0];
			// Each pass shortens the list by one, e.g. [1,2,4] with b-a gives [1,2], then [1],
			// returning 1.
			return VeeRecursive(Vee(lstValues, func), func);
		}
	}
}
