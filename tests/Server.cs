/*
 * Starts the web program once for the "server" collection and gives the tests a page object that
 * behaves like a browser. Server runs start.sh from the repository top, polls the login page until
 * it answers, and kills the process tree on dispose. Each WebPage post resends the hidden fields
 * scraped from the last HTML, so calls on one page must be chained in order. DeclarationOrder
 * makes the stateful tests run in the order they are written.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Tests
{
    // starts the program as the README does (start.sh, on the port that PORT names) and stops it after the tests
    public class Server : IDisposable
    {
        /// <summary>
        /// Four levels above the test binary's folder, taken as the folder that holds start.sh and
        /// src.
        /// </summary>
        public static readonly string Top = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        public static readonly string Root = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PORT") ?? "18080") + "/";
        readonly Process process;

        public Server()
        {
            var start = new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = Top };
            // The child gets the same port that the tests will call.
            start.Environment["PORT"] = new Uri(Root).Port.ToString();
            process = Process.Start(start);
            // Up to 600 tries, one second apart. A refused connection comes out of .Result as an
            // AggregateException and just waits for the next try.
            for (int i = 0; i < 600; i++, Thread.Sleep(1000))
                try
                {
                    if (WebPage.Client.GetAsync(Root + "WebForm2.aspx").Result.IsSuccessStatusCode)
                        return;
                }
                catch (AggregateException) { }
            throw new TimeoutException("the program did not start");
        }

        public void Dispose()
        {
            // true also kills the processes start.sh launched.
            process.Kill(true);
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<Server> { }

    // the tests of a class run in the order they are written
    public class DeclarationOrder : ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
        {
            // Metadata tokens follow declaration order, and in a partial class they follow the
            // files' compile order, so test methods run top to bottom.
            return testCases.OrderBy(t => ((IReflectionMethodInfo)t.TestMethod.Method).MethodInfo.MetadataToken);
        }
    }

    // one page as a browser holds it: each post carries the page's hidden fields back
    public class WebPage
    {
        public static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        readonly string url;
        public HttpResponseMessage Response;
        public string Html;

        public WebPage(string url)
        {
            this.url = url;
            Load(Client.GetAsync(Server.Root + url).Result);
        }

        void Load(HttpResponseMessage response)
        {
            Response = response;
            Html = response.Content.ReadAsStringAsync().Result;
            // Any status below 400 passes, redirects included; on failure the HTML becomes the
            // message.
            Assert.True((int)response.StatusCode < 400, Html);
        }

        public WebPage Post(params (string Name, string Value)[] fields)
        {
            // Only hidden inputs written in type, name, id, value order are carried. Visible boxes
            // are sent only when passed in fields.
            var form = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            foreach (var field in fields)
                form[field.Name] = field.Value;
            Load(Client.PostAsync(Server.Root + url, new FormUrlEncodedContent(form)).Result);
            // Returns the same object, now holding the new response, so chained calls and the
            // caller's variable share one page.
            return this;
        }

        public WebPage Click(string button, params (string, string)[] fields)
        {
            // An image button posts its click as name.x and name.y coordinates.
            return Post(fields.Append((button + ".x", "1")).Append((button + ".y", "1")).ToArray());
        }

        public WebPage Tick(string timer = "timeTest")
        {
            // Posting a timer's id as __EVENTTARGET runs that timer's tick on the server.
            return Post(("__EVENTTARGET", timer));
        }

        public bool Shows(string id)
        {
            return Html.Contains("id=\"" + id + "\"");
        }

        public string Attr(string id, string name)
        {
            string tag = Regex.Match(Html, "<[^>]* id=\"" + id + "\"[^>]*>").Value;
            // Searches the first tag that carries the id. A missing tag or attribute gives an
            // empty string.
            return WebUtility.HtmlDecode(Regex.Match(tag, " " + name + "=\"([^\"]*)\"").Groups[1].Value);
        }

        public string Value(string id)
        {
            return Attr(id, "value");
        }
    }
}
