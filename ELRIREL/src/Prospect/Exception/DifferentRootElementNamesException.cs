using System;
using ELRIREL.Exception;

namespace ELRIREL.Prospect.Exception
{
	/// <summary>
	/// Derives straight from ApplicationException, not ELRIRELException, so a catch of
	/// ELRIRELException does not catch it. No message is set.
	/// </summary>
	public class DifferentRootElementNamesException : System.ApplicationException
	{
		string _name1;
		string _name2;

		public string Name1 { get { return _name1; } }
		public string Name2 { get { return _name2; } }

		public DifferentRootElementNamesException(string name1, string name2) 
		{
			_name1 = name1;
			_name2 = name2;
		}
	}
}
