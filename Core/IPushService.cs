/*
 * Declares push registration. RegisterForPush starts it, and RegisterSucceeded reports success
 * with its event args.
 */
using System;
using Xamarin.Forms;
using Core;

namespace Core
{
	public interface IPushService
	{
		void RegisterForPush();
		event EventHandler<PushRegisteredEventArgs> RegisterSucceeded;
	}

}
