/*
 * Abstract exception base whose internal constructors let only this assembly derive from it.
 */
using System;

namespace ELRIREL.Exception
{
	public abstract class LogicalException : ELRIREL.Exception.ELRIRELException
	{
		internal LogicalException() { ; }
		internal LogicalException(string message) : base(message) { ; }
	}
}
