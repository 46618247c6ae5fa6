// Stand-in for the missing runtime library "BaseClasses": the application's resource texts. An application's texts are
// the resource file named after it (e.g. RESTfulAPI.resx, embedded as "...RESTfulAPI.resources") in a loaded assembly.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace BaseClasses.Resources
{
    public static class AppResources
    {
        private static readonly Dictionary<string, List<ResourceManager>> _managers = new Dictionary<string, List<ResourceManager>>();

        /// <summary>The text of the key in the application's resources (any application's when appName is null); null if none has it.</summary>
        public static string GetResourceValue(string key, string appName)
        {
            foreach (ResourceManager rm in Managers(appName))
            {
                string v = rm.GetString(key, CultureInfo.CurrentUICulture);
                if (v != null) return v;
            }
            return null;
        }

        /// <summary>The resource files of the application (for null, those named after the assembly that holds them).</summary>
        private static List<ResourceManager> Managers(string appName)
        {
            lock (_managers)
            {
                List<ResourceManager> found;
                if (_managers.TryGetValue(appName ?? "", out found)) return found;
                found = new List<ResourceManager>();
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (a.IsDynamic) continue;
                    string app = appName ?? a.GetName().Name;
                    foreach (string n in a.GetManifestResourceNames())
                    {
                        if (!n.EndsWith(".resources", StringComparison.Ordinal)) continue;
                        string baseName = n.Substring(0, n.Length - ".resources".Length);
                        if (baseName == app || baseName.EndsWith("." + app, StringComparison.Ordinal))
                            found.Add(new ResourceManager(baseName, a));
                    }
                }
                if (found.Count > 0) _managers[appName ?? ""] = found;
                return found;
            }
        }
    }
}
