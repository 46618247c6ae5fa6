// Stand-in for the missing runtime library "BaseClasses": the application's settings, read from the appSettings of
// the configuration (Web.config).
using System;
using System.Configuration;

namespace BaseClasses.Configuration
{
    public class ApplicationSettings
    {
        private static readonly ApplicationSettings _current = new ApplicationSettings();

        public static ApplicationSettings Current { get { return _current; } }

        /// <summary>Set by the REST actions before they run; kept as set.</summary>
        public bool RRFNIApp { get; set; }

        /// <summary>appSettings "SecurityDisabled": true shows every page and menu node to everyone.</summary>
        public bool SecurityDisabled
        {
            get
            {
                bool b;
                return bool.TryParse(ConfigurationManager.AppSettings["SecurityDisabled"], out b) && b;
            }
        }
    }
}
