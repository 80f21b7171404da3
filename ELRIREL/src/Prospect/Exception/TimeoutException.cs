/*
 * Logical exception carrying a limit, exposed through TimeoutLimit and written into its message;
 * it is distinct from System.TimeoutException.
 */
using System;
using ELRIREL.Exception;

namespace ELRIREL.Prospect.Exception
{
	public class TimeoutException : ELRIREL.Exception.LogicalException
	{
		int _timeoutLimit;

		public int TimeoutLimit { get {return _timeoutLimit; } }
        
		public TimeoutException(int timeoutLimit) : base(string.Format("Timeout.  The limit was {0}.",timeoutLimit))
		{
			_timeoutLimit = timeoutLimit;
		}
	}
}
