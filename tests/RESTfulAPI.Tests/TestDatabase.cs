using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RESTfulAPI.Tests
{
    /// <summary>
    /// Points the connection of the tables at a new folder holding the shipped schema, so the first query of a test
    /// creates a fresh SQLite database from it.
    /// </summary>
    public static class TestDatabase
    {
        public static string Fresh()
        {
            string dir = Path.Combine(Path.GetTempPath(), "restfulapi-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(RepoRoot, "001_RESTfulAPI", "App_Data", "Southwind.sql"), Path.Combine(dir, "Southwind.sql"));
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            return dir;
        }

        public static string RepoRoot
        {
            get
            {
                string d = AppDomain.CurrentDomain.BaseDirectory;
                while (d != null && !File.Exists(Path.Combine(d, "RESTfulAPI.slnx"))) d = Path.GetDirectoryName(d.TrimEnd('/'));
                return d;
            }
        }
    }
}
