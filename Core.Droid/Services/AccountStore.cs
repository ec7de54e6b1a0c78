/*
 * Each Get, Save and Delete reads the whole JSON file, changes or reads one entry keyed as
 * serviceId/key, and writes the file back when something changed, all inside a lock on this
 * instance. The lock only orders calls made on one instance; two AccountStore objects use the same
 * file but not the same lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Core.Droid.Services
{
	/// <summary>
	/// Key value pairs kept in a JSON file in the app's personal folder, so they survive a restart.
	/// </summary>
	public class AccountStore : IAccountStore
	{
		readonly object fileLock = new object();

		static string FilePath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), ".idprotect", "accountstore.json"); }
		}

		public T Get<T>(string key, string serviceId)
		{
			lock (fileLock)
			{
				JToken value;
				// A key never saved gives default(T); key "creds" under service "app" is looked up
				// as "app/creds".
				return Load().TryGetValue(serviceId + "/" + key, out value) ? value.ToObject<T>() : default(T);
			}
		}

		public void Save<T>(string key, T account, string serviceId)
		{
			lock (fileLock)
			{
				var all = Load();
				// A null account is kept as an explicit JSON null, so the key stays in the file;
				// only Delete removes it.
				all[serviceId + "/" + key] = account == null ? JValue.CreateNull() : JToken.FromObject(account);
				Write(all);
			}
		}

		public void Delete(string key, string serviceId)
		{
			lock (fileLock)
			{
				var all = Load();
				// Write is skipped when the key was absent, so deleting a missing key leaves the
				// file untouched.
				if (all.Remove(serviceId + "/" + key))
					Write(all);
			}
		}

		static Dictionary<string, JToken> Load()
		{
			// No file yet means an empty store; the whole file is parsed on every call.
			return File.Exists(FilePath)
				? JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(FilePath))
				: new Dictionary<string, JToken>();
		}

		static void Write(Dictionary<string, JToken> all)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(all, Formatting.Indented));
		}
	}
}
