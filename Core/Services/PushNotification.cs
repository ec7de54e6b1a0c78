using System;
using System.Collections.Generic;
using Core.Logging;

namespace Core.Services
{
	public class PushNotification
	{
		public const string key_title = "title";
		public const string key_message = "message";
		public const string key_alert = "alert";
		public const string key_aps = "aps";
		public const string key_sound = "sound";

		public PushNotification()
		{
		}

		/// <summary>
		/// The pushData argument must not be null, since the loop reads its keys.
		/// </summary>
		public PushNotification( System.Collections.IDictionary pushData, bool InBackground = false )
		{
			AdditionalInfo = new Dictionary<string, string> ();
			loadAllData (pushData);
			ReceivedAt = DateTime.Now;
			ReceivedInBackground = InBackground;
		}

		/// <summary>
		/// The "aps" entry, matched without regard to case, is flattened into the same fields; any
		/// other key with a null value is loaded with a null value.
		/// </summary>
		void loadAllData(System.Collections.IDictionary pushData)
		{
			foreach (var key in pushData.Keys)
			{
				var loadVal = pushData [key];
				if (key_aps.Equals (key.ToString (), StringComparison.OrdinalIgnoreCase)) {
					var apsDict = loadVal as System.Collections.IDictionary;
					if (apsDict != null)
						loadAllData (apsDict);
				} else
					loadData (key.ToString (), loadVal?.ToString ());
			}
		}

		void loadData(string key, string val)
		{
			// Only logs; a blank key or value still goes on to the switch below.
			if (string.IsNullOrWhiteSpace (key) || string.IsNullOrWhiteSpace (val))
				Logger.Trace ("Invalid key or value found in push notification", "loadData");

			// Lowercased so the switch matches the lowercase constants, and AdditionalInfo keys
			// are stored in lowercase.
			key = key.ToLower ();
			switch (key) {
			case key_title:
				Title = val;
				break;
			case key_message:
				Message = val;
				break;
			case key_alert:
				// Both "alert" and "message" set Message, and whichever comes later in the loop
				// wins.
				Message = val;
				break;
			case key_sound:
				SoundFile = val;
				break;
			default:
				// A duplicate key, for example an unknown key both at the top level and inside
				// "aps", is overwritten, and whichever comes later in the loop wins.
				AdditionalInfo [key] = val;
				break;
			}
		}

		public string Title { get;set; }

		public string Message { get; set;}

		public string SoundFile { get; set;}

		public DateTime ReceivedAt { get; set;}

		public bool ReceivedInBackground { get; set; }

		public Dictionary<string,string> AdditionalInfo { get; private set;}
	}
}
