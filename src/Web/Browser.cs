/*
 * Wraps a WebView2 control so a caller can await a page. InitDriver creates CoreWebView2 and hooks
 * its events, so it must finish before Navigate or InitFilterUrl is called. Navigate records the
 * URL and returns a task. The NavigationCompleted handler completes that task with the body read
 * when the response for that exact URL arrived. Requests matching the filters added by
 * InitFilterUrl are answered with 403 and no content, so such a navigation fails and its task gets
 * "".
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Obsalin.Web
{
    /// <summary>The tool's browser: navigates to a page and hands back the document's body.</summary>
    public class Browser : UserControl
    {
        readonly WebView2 webView = new WebView2 { Dock = DockStyle.Fill };
        Task driver;
        string url;
        Task<string> body;
        TaskCompletionSource<string> navigation;

        public event Action NavigationCompleted;

        public Browser()
        {
            Controls.Add(webView);
        }

        /// <summary>Creates the browser once; later calls return the same task.</summary>
        public Task InitDriver(string userDataFolder) => driver ?? (driver = CreateDriver(userDataFolder));

        async Task CreateDriver(string userDataFolder)
        {
            CoreWebView2Environment environment = await CoreWebView2Environment.CreateAsync(null, userDataFolder);
            await webView.EnsureCoreWebView2Async(environment);
            webView.CoreWebView2.WebResourceRequested += (sender, e) =>
                e.Response = environment.CreateWebResourceResponse(null, 403, "Forbidden", "");
            webView.CoreWebView2.WebResourceResponseReceived += (sender, e) =>
            {
                // Only the response for the URL passed to Navigate is kept; any other resource the
                // page loads is ignored here.
                if (e.Request.Uri == url)
                    body = ReadBody(e.Response.GetContentAsync());
            };
            webView.NavigationCompleted += async (sender, e) =>
            {
                NavigationCompleted?.Invoke();
                // Navigate resets body to a completed "", so a navigation whose response for the
                // exact URL was never seen still completes with "".
                navigation.TrySetResult(e.IsSuccess ? await body : "");
            };
        }

        static async Task<string> ReadBody(Task<Stream> content)
        {
            using (var reader = new StreamReader(await content))
                return await reader.ReadToEndAsync();
        }

        /// <summary>Navigates and completes with the document's body, or "" when the navigation failed.</summary>
        public Task<string> Navigate(string url)
        {
            // Set before the navigation starts, as both handlers read them; a second Navigate
            // replaces the completion source, so only the latest call's task is completed.
            this.url = url;
            body = Task.FromResult("");
            navigation = new TaskCompletionSource<string>();
            webView.CoreWebView2.Navigate(url);
            return navigation.Task;
        }

        public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext context)
        {
            foreach (string filter in urls)
                webView.CoreWebView2.AddWebResourceRequestedFilter(filter, context);
        }
    }
}
