/*
 * Logical exception whose message names a path with no parent directory; the path is also kept in
 * a field.
 */
using System;
using ELRIREL.Exception;

namespace ELRIREL.Prospect.Exception
{
	public class RootMissesParentException : ELRIREL.Exception.LogicalException
	{
		string _path; // the path that caused this exception

		public RootMissesParentException(string path) : base(string.Format("The path [{0}] does not have a parent directory.", path))
		{
			_path = path;
		}
	}
}
