/*
 * Abstract exception base that requires a message, plus a NotImplementedException separate from
 * System.NotImplementedException.
 */
using System;

namespace ELRIREL.Exception
{
	public abstract class TechnicalException : ELRIRELException
	{
		public TechnicalException(string message) : base(message)
		{ ; }
	}


	public class NotImplementedException : TechnicalException
	{
		public NotImplementedException(string message) : base (message) { ; }
	}
}
