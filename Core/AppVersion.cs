/*
 * Wraps a version, parsed into System.Version from its argument's text, and a build label;
 * ToString gives "v1.2.3 (456)" and GetDashed gives "1-2-3".
 */
using System;

namespace Core
{
    public class AppVersion
    {
        public AppVersion(object mainVersion, object buildNumber)
        {
            Build = buildNumber.ToString();
            MainVersion = new Version(mainVersion.ToString());
        }

        public Version MainVersion { get; private set; }

        public string Build { get; private set; }

        public override string ToString()
        {
            return string.Format("v{0} ({1})", MainVersion, Build);
        }

        public string GetDashed()
        {
            return MainVersion.ToString().Replace('.', '-');
        }
    }
}
