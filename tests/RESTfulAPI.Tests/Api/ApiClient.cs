/*
 * Sends test requests through the whole Web API pipeline without a network. The constructor
 * registers a configuration through WebAPIConfig, wraps it in an HttpServer and uses that server
 * as the HttpClient's message handler. Post sends a JSON body to a path under api/ and wraps the
 * status and text of the answer in an Answer. The Answer's Ok and Error assert the status before
 * returning the body or its message.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using Newtonsoft.Json;
using Xunit;

namespace RESTfulAPI.Tests.Api
{
    /// <summary>Posts to the API controllers in process, through Web API's HttpServer configured by WebAPIConfig.</summary>
    public sealed class ApiClient : IDisposable
    {
        private readonly HttpServer _server;
        private readonly HttpClient _client;

        public ApiClient()
        {
            HttpConfiguration config = new HttpConfiguration();
            // The routes come from WebAPIConfig, so a path such as
            // CommonRestful/PostGetCountForTable reaches a controller only through that
            // registration.
            new WebAPIConfig().Register(config);
            _server = new HttpServer(config);
            _client = new HttpClient(_server);
        }

        /// <summary>A request body of the table controllers: a JSON object of the given names and values.</summary>
        public static string Args(params string[] namesAndValues)
        {
            Dictionary<string, string> o = new Dictionary<string, string>();
            // Names and values alternate, so the array needs an even length, and a repeated name
            // keeps its last value. Example: Args("pageIndex","1","pageSize","2") gives
            // {"pageIndex":"1","pageSize":"2"}.
            for (int i = 0; i < namesAndValues.Length; i += 2) o[namesAndValues[i]] = namesAndValues[i + 1];
            return JsonConvert.SerializeObject(o);
        }

        public Answer Post(string path, string body)
        {
            // The host only completes the URI: the HttpServer handler answers in memory, and
            // Result blocks until it has.
            HttpResponseMessage r = _client.PostAsync("http://localhost/api/" + path, new StringContent(body, Encoding.UTF8, "application/json")).Result;
            return new Answer(r.StatusCode, r.Content == null ? "" : r.Content.ReadAsStringAsync().Result);
        }

        public void Dispose()
        {
            _client.Dispose();
            _server.Dispose();
        }

        public sealed class Answer
        {
            public Answer(HttpStatusCode status, string body)
            {
                Status = status;
                Body = body;
            }

            public HttpStatusCode Status { get; private set; }
            public string Body { get; private set; }

            /// <summary>The body of a 200 answer.</summary>
            public string Ok()
            {
                // The body is the assertion message, so a failed call shows the server's error
                // text.
                Assert.True(Status == HttpStatusCode.OK, Body);
                return Body;
            }

            /// <summary>The message of a 500 answer.</summary>
            public string Error()
            {
                Assert.Equal(HttpStatusCode.InternalServerError, Status);
                // Reads the Message member of the JSON error body; a body that is not a JSON
                // object throws here.
                return (string)JsonConvert.DeserializeObject<Dictionary<string, object>>(Body)["Message"];
            }
        }
    }
}
