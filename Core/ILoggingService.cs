/*
 * Declares a single-method contract for reporting an exception.
 */
using System;

namespace Core
{
	public interface ILoggingService
	{
		void Error(Exception ex);
	}

}
