using System;
using System.Configuration;
using System.Reflection;
using System.Web;

namespace RESTfulAPI.Tests.UI
{
    /// <summary>
    /// Under Mono, the first use of System.Web replaces the process's configuration system with one that reads the
    /// configuration of the program running the tests instead of this assembly's App.config (the connection string,
    /// SecurityDisabled). Tests that use pages or requests call Keep() first: it lets System.Web make that change, then
    /// puts back a configuration system that reads App.config.
    /// </summary>
    public static class TestConfiguration
    {
        static TestConfiguration()
        {
            new HttpRequest("", "http://localhost/", "");
            Reload();
        }

        public static void Keep()
        {
        }

        /// <summary>Sets appSettings "SecurityDisabled" of App.config until the returned object is disposed.</summary>
        public static IDisposable SecurityDisabled(bool disabled)
        {
            Keep();
            string before = SetSecurityDisabled(disabled ? "true" : "false");
            return new Undo(() => SetSecurityDisabled(before));
        }

        private static string SetSecurityDisabled(string value)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            KeyValueConfigurationElement setting = config.AppSettings.Settings["SecurityDisabled"];
            string before = setting.Value;
            setting.Value = value;
            config.Save(ConfigurationSaveMode.Modified);
            Reload();
            return before;
        }

        /// <summary>A configuration system that reads App.config afresh.</summary>
        private static void Reload()
        {
            FieldInfo system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            Type client = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
            system.SetValue(null, Activator.CreateInstance(client, true));
        }

        private sealed class Undo : IDisposable
        {
            private readonly Action _undo;

            public Undo(Action undo)
            {
                _undo = undo;
            }

            public void Dispose()
            {
                _undo();
            }
        }
    }
}
