// Stand-in for the WebView2 control (Microsoft.Web.WebView2), the browser engine the tool's Browser
// wraps: only the members the Browser calls, under the package's names. Navigating runs the request
// filters, fetches the URL over HTTP for real, then raises the response and the completion on the
// UI thread. It runs no script and draws no page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext
    {
        All
    }

    public class CoreWebView2Environment
    {
        /// <summary>
        /// Both folders are ignored in this stub, while WebView2 uses them to find the browser
        /// runtime and keep profile data.
        /// </summary>
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null) =>
            Task.FromResult(new CoreWebView2Environment());

        public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream content, int statusCode, string reasonPhrase, string headers) =>
            new CoreWebView2WebResourceResponse { Content = content, StatusCode = statusCode };
    }

    public class CoreWebView2WebResourceRequest
    {
        public string Uri { get; internal set; }
    }

    public class CoreWebView2WebResourceResponse
    {
        public Stream Content { get; set; }
        public int StatusCode { get; set; }
    }

    public class CoreWebView2WebResourceResponseView
    {
        readonly byte[] content;

        internal CoreWebView2WebResourceResponseView(int statusCode, byte[] content)
        {
            StatusCode = statusCode;
            this.content = content;
        }

        public int StatusCode { get; }

        public Task<Stream> GetContentAsync() => Task.FromResult<Stream>(new MemoryStream(content));
    }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceRequest Request { get; internal set; }
        public CoreWebView2WebResourceResponse Response { get; set; }
    }

    public class CoreWebView2WebResourceResponseReceivedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceRequest Request { get; internal set; }
        public CoreWebView2WebResourceResponseView Response { get; internal set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
    }

    public class CoreWebView2
    {
        static readonly HttpClient client = new HttpClient();
        readonly List<Regex> filters = new List<Regex>();

        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;
        public event EventHandler<CoreWebView2WebResourceResponseReceivedEventArgs> WebResourceResponseReceived;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        /// <summary>
        /// The resource context is ignored in this stub, while WebView2 raises the request event
        /// only for requests of the given context.
        /// </summary>
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext) =>
            filters.Add(new Regex("^" + Regex.Escape(uri).Replace(@"\*", ".*") + "$"));

        /// <summary>
        /// Only the navigated URL is requested in this stub, while WebView2 also loads the page's
        /// images, scripts and styles, each raising the request and response events.
        /// </summary>
        public async void Navigate(string uri)
        {
            await Task.Yield();
            var request = new CoreWebView2WebResourceRequest { Uri = uri };
            var requested = new CoreWebView2WebResourceRequestedEventArgs { Request = request };
            if (filters.Any(f => f.IsMatch(uri)))
                WebResourceRequested?.Invoke(this, requested);
            CoreWebView2WebResourceResponseView response = null;
            try
            {
                if (requested.Response != null)
                {
                    var content = new MemoryStream();
                    requested.Response.Content?.CopyTo(content);
                    response = new CoreWebView2WebResourceResponseView(requested.Response.StatusCode, content.ToArray());
                }
                else
                {
                    using (HttpResponseMessage message = await client.GetAsync(uri))
                        response = new CoreWebView2WebResourceResponseView((int)message.StatusCode, await message.Content.ReadAsByteArrayAsync());
                }
            }
            catch (Exception)
            {
                response = null;
            }
            if (response != null)
                WebResourceResponseReceived?.Invoke(this, new CoreWebView2WebResourceResponseReceivedEventArgs { Request = request, Response = response });
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs { IsSuccess = response != null && response.StatusCode / 100 == 2 });
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        public CoreWebView2 CoreWebView2 { get; private set; }
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment)
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2();
                CoreWebView2.NavigationCompleted += (sender, e) => NavigationCompleted?.Invoke(this, e);
            }
            return Task.CompletedTask;
        }
    }
}
