using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace PrintTest.Tests
{
    // Serves the site with Host/Start.sh, on the tables of App_Data/PrintTest.sql and the rows of
    // TestRows.sql, and posts the page's buttons the way a browser does.
    public class SiteFixture : IDisposable
    {
        /// <summary>
        /// Four levels up from the test binaries' folder (for example
        /// Tests/bin/&lt;configuration&gt;/&lt;framework&gt;/), which gives the folder that holds
        /// Tests, Host and PrintTest.
        /// </summary>
        public static readonly string Top = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        public static readonly string Site = Path.Combine(Top, "PrintTest");
        private readonly Process StartProcess;
        private readonly HttpClient Client = new HttpClient();
        private readonly string Url;

        public SiteFixture()
        {
            string Sql = Path.Combine(Path.GetTempPath(), "PrintTestRows.sql");
            // Only the shipped schema is kept, so the site sees just the rows of TestRows.sql.
            File.WriteAllLines(Sql, File.ReadAllLines(Path.Combine(Site, "App_Data", "PrintTest.sql"))
                .Where(Line => !Line.StartsWith("INSERT")).Concat(File.ReadAllLines(Path.Combine(Top, "Tests", "TestRows.sql"))));
            StartProcess = new Process { StartInfo = new ProcessStartInfo("bash", new[] { Path.Combine(Top, "Host", "Start.sh"), Sql }) { RedirectStandardOutput = true } };
            TaskCompletionSource<string> Started = new TaskCompletionSource<string>();
            StartProcess.OutputDataReceived += (Sender, Line) =>
            {
                // Data is null when the output closes. TrySetResult keeps the first URL and
                // ignores any later one.
                if (Line.Data != null && Line.Data.StartsWith("http://"))
                {
                    Started.TrySetResult(Line.Data);
                }
            };
            StartProcess.Start();
            StartProcess.BeginOutputReadLine();
            // Fails with TimeoutException when no URL appears within three minutes, including when
            // Start.sh exits without printing one.
            Url = Started.Task.Wait(TimeSpan.FromMinutes(3)) ? Started.Task.Result : throw new TimeoutException("Host/Start.sh printed no URL");
        }

        public string Get()
        {
            return Client.GetStringAsync(Url).Result;
        }

        // Gets the page, then posts its hidden fields (__VIEWSTATE, __EVENTVALIDATION), the button
        // and the other fields; returns the answer.
        public string Post(string Button, params string[] NamesAndValues)
        {
            List<KeyValuePair<string, string>> Form = new List<KeyValuePair<string, string>>();
            // The pattern expects the name, id and value attributes in that order and names
            // beginning "__". Values are HTML-decoded because the page encodes them inside the
            // attribute.
            foreach (Match Hidden in Regex.Matches(Get(), "type=\"hidden\" name=\"(__\\w+)\" id=\"__\\w+\" value=\"([^\"]*)\""))
            {
                Form.Add(new KeyValuePair<string, string>(Hidden.Groups[1].Value, WebUtility.HtmlDecode(Hidden.Groups[2].Value)));
            }
            // The button is sent with its own name as its value; its presence in the form is what
            // makes WebForms run that button's click handler.
            Form.Add(new KeyValuePair<string, string>(Button, Button));
            // Arguments are read in name, value pairs, so an odd count fails with an index error.
            for (int i = 0; i < NamesAndValues.Length; i += 2)
            {
                Form.Add(new KeyValuePair<string, string>(NamesAndValues[i], NamesAndValues[i + 1]));
            }
            HttpResponseMessage Answer = Client.PostAsync(Url, new FormUrlEncodedContent(Form)).Result;
            string Text = Answer.Content.ReadAsStringAsync().Result;
            // A failing status becomes an exception that carries the button name and the answer's
            // body, so a server error shows up in the test output.
            return Answer.IsSuccessStatusCode ? Text : throw new HttpRequestException(Button + ": " + Answer.StatusCode + "\n" + Text);
        }

        public void Dispose()
        {
            // Sends TERM to the Start.sh process, then waits for it to exit.
            Process.Start("kill", new[] { "-TERM", StartProcess.Id.ToString() }).WaitForExit();
            StartProcess.WaitForExit();
        }
    }
}
