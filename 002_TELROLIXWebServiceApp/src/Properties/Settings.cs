/*
 * Exposes the app's read-only, application-scoped settings through one shared instance. Each
 * property reads its value by name from the base class, which falls back to the
 * DefaultSettingValue when App.config does not name the setting.
 */
namespace TELROLIX.WebServiceApp.Properties
{
    /// <summary>
    /// The application's settings, read from App.config. The service addresses have no trailing
    /// slash: the wizards add "/...asmx".
    /// </summary>
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from more than one thread is serialized,
        /// and Default always hands out this one wrapper.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("False")]
        public bool IsClientMode
        {
            // The default text "False" is converted to the property's bool type before this cast.
            get { return (bool)this["IsClientMode"]; }
        }

        /// <summary>
        /// Port 8731 is also where the tests' StandIn service listens, so the local setting reaches
        /// that service.
        /// </summary>
        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("http://localhost:8731")]
        public string LocalDevelopmentEntryUrl
        {
            get { return (string)this["LocalDevelopmentEntryUrl"]; }
        }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("https://dev.webservice.example")]
        public string ExternalDevelopmentEntryUrl
        {
            get { return (string)this["ExternalDevelopmentEntryUrl"]; }
        }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("https://test.webservice.example")]
        public string ExternalTestEntryUrl
        {
            get { return (string)this["ExternalTestEntryUrl"]; }
        }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("https://www.webservice.example")]
        public string ExternalProductionEntryUrl
        {
            get { return (string)this["ExternalProductionEntryUrl"]; }
        }
    }
}
