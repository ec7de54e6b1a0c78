/*
 * Serializes any object to a JSON string with Newtonsoft.Json default settings.
 */
using Core.Logging;
using Newtonsoft.Json;

namespace Core.Helpers
{
	public static class Utils
	{

		public static string ToJson(object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}
	}
}
