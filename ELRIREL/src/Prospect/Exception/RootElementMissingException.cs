/*
 * Logical exception with no message or data; only its type tells catchers anything.
 */
using System;
using ELRIREL.Exception;

namespace ELRIREL.Prospect.Exception
{
	public class RootElementMissingException : ELRIREL.Exception.LogicalException
	{
		public RootElementMissingException() { ;}
	}
}
