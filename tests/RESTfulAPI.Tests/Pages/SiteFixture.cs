using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using Xunit;

namespace RESTfulAPI.Tests.Pages
{
    /// <summary>
    /// The site as a user gets it: started by host/site.sh on 127.0.0.1 (its own ports, run folder and a fresh data
    /// folder), stopped when the page tests are done.
    /// </summary>
    public sealed class SiteFixture : IDisposable
    {
        // 8201 unless PAGE_TESTS_PORT says otherwise (two checkouts testing at once); FastCGI listens 1000 above it.
        public static readonly int SitePort = int.Parse(Environment.GetEnvironmentVariable("PAGE_TESTS_PORT") ?? "8201");
        private static readonly int FastCgiPort = SitePort + 1000;

        // A fixed run folder a port: starting stops what a broken earlier run left there.
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "restfulapi-page-tests-" + SitePort);
        private static readonly string RunDir = Path.Combine(Root, "run");

        public SiteFixture()
        {
            string data = Path.Combine(Root, "data");
            if (Directory.Exists(data)) Directory.Delete(data, true);
            string output = Site("start", data);
            // site.sh waits two minutes for the first answer; a slow first start gets five more
            if (!output.Contains("is serving at") && !Answers(TimeSpan.FromMinutes(5)))
                throw new InvalidOperationException("The site did not start:\n" + output);
        }

        private bool Answers(TimeSpan patience)
        {
            using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromMinutes(1) })
            {
                for (DateTime end = DateTime.Now + patience; DateTime.Now < end; Thread.Sleep(2000))
                {
                    try
                    {
                        HttpStatusCode code = client.GetAsync(BaseUrl).Result.StatusCode;
                        if (code != HttpStatusCode.BadGateway && code != HttpStatusCode.GatewayTimeout) return true;
                    }
                    catch (AggregateException)
                    {
                    }
                }
            }
            return false;
        }

        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + SitePort + "/"; }
        }

        public void Dispose()
        {
            Site("stop", Path.Combine(Root, "data"));
        }

        /// <summary>Runs host/site.sh; the start builds the site, so a fresh machine gets up to 15 minutes.</summary>
        private static string Site(string command, string dataDir)
        {
            ProcessStartInfo psi = new ProcessStartInfo("bash", "host/site.sh " + command)
            {
                WorkingDirectory = TestDatabase.RepoRoot,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            psi.EnvironmentVariables["SITE_PORT"] = SitePort.ToString();
            psi.EnvironmentVariables["FASTCGI_PORT"] = FastCgiPort.ToString();
            psi.EnvironmentVariables["SITE_RUN_DIR"] = RunDir;
            psi.EnvironmentVariables["RESTFULAPI_DATA_DIR"] = dataDir;
            using (Process p = Process.Start(psi))
            {
                System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(15 * 60 * 1000))
                {
                    p.Kill();
                    throw new TimeoutException("host/site.sh " + command + " did not finish:\n" + output);
                }
                return output + err.Result;
            }
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }
}
