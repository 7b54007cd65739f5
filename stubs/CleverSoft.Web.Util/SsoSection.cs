// Stand-in for the SSO client library's configuration section (web.config <sso .../>).
using System.Configuration;

namespace CleverSoft.Web.Util
{
    public class SsoSection : ConfigurationSection
    {
        /// <summary>The SSO service that maps an SSO user GUID to the bound local user ID.</summary>
        [ConfigurationProperty("ssoUserQueryUrl", IsRequired = true)]
        public string SsoUserQueryUrl
        {
            get { return (string)this["ssoUserQueryUrl"]; }
        }

        /// <summary>This system's number at the SSO.</summary>
        [ConfigurationProperty("sysNo", IsRequired = true)]
        public string SysNo
        {
            get { return (string)this["sysNo"]; }
        }

        /// <summary>The SSO registration page.</summary>
        [ConfigurationProperty("ssoUrl", IsRequired = true)]
        public string SsoUrl
        {
            get { return (string)this["ssoUrl"]; }
        }

        /// <summary>The app-relative page the SSO calls back after registration.</summary>
        [ConfigurationProperty("synUrl", IsRequired = true)]
        public string SynUrl
        {
            get { return (string)this["synUrl"]; }
        }
    }
}
