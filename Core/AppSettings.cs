/*
 * Declares shared contracts with no behavior. They are the program and environment enums, a
 * generic store addressed by key plus service id, and the read-only configuration values other
 * code reads.
 */
using Newtonsoft.Json;
using Xamarin.Forms;
using Core.Models;
using Core.Services;
using Core.Logging;

namespace Core
{
	public enum AppProgramCode
	{
		/// <summary>
		/// The explicit values 0 and 1 keep each member's number fixed if members are reordered.
		/// </summary>
		IDProtect = 0,
		ScoreTracker = 1
	}

	/// Environments
	public enum ConfigEnvironment
	{
		/// <summary>
		/// No explicit values, so these members number 0, 1 and 2 in declared order.
		/// </summary>
		Production,
		Test,
		Talrevan
	}
	 

	/// <summary>
	/// For storing key value pairs
	/// </summary>
	public interface IAccountStore
	{
		T Get<T>(string key, string serviceId);

		void Save<T>(string key, T account, string serviceId);

		void Delete(string key, string serviceId);
	}

	public interface IConfig
	{
		string BaseUrl {get;}
		string BaseUrlBase {get;}
		AppProgramCode ProgramCode { get;}

		string UserCredsKey {get;}
		string UserProfileKey {get;}
		string ServiceId { get; }

		string AESPassword { get; }
		string APISignature { get; }

	}
}
