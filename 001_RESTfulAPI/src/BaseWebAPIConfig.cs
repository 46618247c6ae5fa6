using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Http;

namespace RESTfulAPI
{
    /// <summary>
    /// The generated framework part of WebAPIConfig: the route of the API controllers,
    /// api/{controller}/{action}, and the writing of the text that the actions answer with.
    /// </summary>
    public class BaseWebAPIConfig
    {
        public BaseWebAPIConfig()
        {
        }

        public virtual void Register(HttpConfiguration config)
        {
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{action}");
            config.Formatters.Insert(0, new ResponseTextFormatter());
        }

        /// <summary>
        /// The actions answer with text that is already JSON, XML or a plain value; it is sent as it
        /// is, under the media type its first character shows.
        /// </summary>
        public class ResponseTextFormatter : MediaTypeFormatter
        {
            public ResponseTextFormatter()
            {
                SupportedMediaTypes.Add(new MediaTypeHeaderValue("text/plain"));
                SupportedMediaTypes.Add(new MediaTypeHeaderValue("application/json"));
                SupportedMediaTypes.Add(new MediaTypeHeaderValue("application/xml"));
                SupportedMediaTypes.Add(new MediaTypeHeaderValue("text/xml"));
            }

            public override bool CanReadType(Type type)
            {
                return false;
            }

            public override bool CanWriteType(Type type)
            {
                return type == typeof(string);
            }

            public override void SetDefaultContentHeaders(Type type, HttpContentHeaders headers, MediaTypeHeaderValue mediaType)
            {
                base.SetDefaultContentHeaders(type, headers, new MediaTypeHeaderValue("text/plain") { CharSet = "utf-8" });
            }

            public override Task WriteToStreamAsync(Type type, object value, Stream writeStream, HttpContent content, TransportContext transportContext)
            {
                string text = (string)value ?? "";
                string trimmed = text.TrimStart();
                string media = trimmed.StartsWith("<") ? "application/xml"
                    : trimmed.StartsWith("[") || trimmed.StartsWith("{") ? "application/json" : "text/plain";
                content.Headers.ContentType = new MediaTypeHeaderValue(media) { CharSet = "utf-8" };
                byte[] bytes = new System.Text.UTF8Encoding(false).GetBytes(text);
                // Mono's response stream refuses an empty write (e.g. the empty answer of a delete).
                if (bytes.Length == 0) return Task.FromResult(0);
                return writeStream.WriteAsync(bytes, 0, bytes.Length);
            }
        }
    }
}
