/*
 * Gives BaseConfig the Production environment and the fixed IDProtect program code. It exposes the
 * inherited values through explicit IConfig members, so those names resolve only through an
 * IConfig reference.
 */
using Core;


namespace Syvator.IDProtect
{
    public class IDProtectConfig : BaseConfig, IConfig
    {
        public IDProtectConfig()
        {
            // Every new instance starts in Production; any other environment must be set after
            // construction.
            this.Environment = ConfigEnvironment.Production;
        }

        public AppProgramCode ProgramCode
        {
            get { return AppProgramCode.IDProtect; }
        }

        protected override AppProgramCode GetProgramCode()
        {
            return this.ProgramCode;
        }

        string IConfig.BaseUrl
        {
            get { return BaseUrl; }
        }

        string IConfig.BaseUrlBase
        {
            get { return BaseUrlBase; }
        }

        string IConfig.UserCredsKey
        {
            get { return UserCredsKey; }
        }

        string IConfig.UserProfileKey
        {
            get { return UserProfileKey; }
        }

        string IConfig.ServiceId
        {
            get { return ServiceId; }
        }

        string IConfig.AESPassword
        {
            get { return AESPassword; }
        }

        string IConfig.APISignature
        {
            get { return APISignature; }
        }
    }
} // end ns
