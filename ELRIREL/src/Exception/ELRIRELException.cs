/*
 * Abstract base for the library's logical and technical exceptions, derived from
 * ApplicationException.
 */
using System;

namespace ELRIREL.Exception
{
	public abstract class ELRIRELException : System.ApplicationException
	{
		public ELRIRELException() { ; }
		public ELRIRELException(string message) : base(message) { ; }
	}
}
