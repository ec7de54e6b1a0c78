/*
 * Deep-copies an object by serializing it to JSON with Newtonsoft.Json and deserializing it back.
 */
using Newtonsoft.Json;

namespace Core.Helpers
{
	public static class CloneHelper
	{
		public static T Clone<T>(T source) where T : class
		{
			if (source == null)
				return default(T);
			var serialized = JsonConvert.SerializeObject(source);
			return JsonConvert.DeserializeObject<T>(serialized);
		}
	}
}
