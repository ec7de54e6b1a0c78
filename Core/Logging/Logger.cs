/*
 * Collects log lines in a lazily created static list. Trace and TraceFmt add a time stamp, and
 * LogException records the message and stack trace of each exception in the inner chain. Write is
 * the single sink that appends to Logs.
 */
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Core.Logging
{
	public static class Logger
	{
		private static List<string> _logs;
		public static List<string> Logs
		{
			get 
			{ 
				if (_logs == null)
					_logs = new List<string> ();
				return _logs; 
			}
		}
		public static void Trace(string Message, [CallerMemberName] string Area = null)
		{
			if (string.IsNullOrWhiteSpace (Message)) {
				// A blank message is stored as a marker holding the caller name, with no time
				// stamp.
				Write (" NULL TRACE -> " + Area);
				return;
			}
			if (Area != null)
				Message = Area + "->" + Message;
			// For example, Area "Load" and "done" give "2:05:07.123 Load->done". The h format is a
			// 12-hour clock with no AM or PM.
			Message = string.Format ("{0:h:mm:ss.fff} {1}", DateTime.Now, Message);

			Write(Message);
		}

		public static void TraceFmt(string Message, params object[] args)
		{
			if (args != null && args.Length > 0)
				Message = string.Format (Message, args);
			Message = string.Format("{0:h:mm:ss.fff} {1}", DateTime.Now, Message);
			Write(Message);
		}

		public static void LogException(Exception ex, string Area = null)
		{
			string exLog = ex.Message;
			LastException = exLog;
			// The recursion runs after these lines, so LastException ends holding the innermost
			// message, and ExceptionCount rises once per exception in the chain.
			ExceptionCount++;
			if (Area != null)
				exLog = Area + "->" + exLog;
			Write ("EXCEPTION: " + exLog);
			Write ("STACK TRACE: " + ex.StackTrace);

			var innerEx = ex.InnerException;
			if (innerEx != null)
				LogException (innerEx, "INNER EX");
		}

		public static string LastException { get; set;}

		public static int ExceptionCount { get; set;}

		public static void Write(string message, bool storeInLogs = true)
		{
			if (string.IsNullOrWhiteSpace (message)) {
				// The marker is not blank, so this recursion stops after one call.
				Write (" NULL WRITE -> ", storeInLogs);
				return;
			}
			// With storeInLogs false the message goes nowhere.
			if( storeInLogs )
				Logs.Add (message);
		}

		public static void CR()
		{
			
		}
	}
}
