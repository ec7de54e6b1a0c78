/*
 * Event data for a push registration; it carries no fields.
 */
using System;

namespace Core
{
	public class PushRegisteredEventArgs : EventArgs
	{
	}
}
