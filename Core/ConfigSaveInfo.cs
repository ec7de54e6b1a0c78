/*
 * Saved form of BaseConfig's environment, stored as the enum's integer value.
 */
namespace Core
{
	public class ConfigSaveInfo
	{
        public int Env { get; set; }
	}
}
