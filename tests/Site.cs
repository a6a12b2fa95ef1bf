/*
 * Starts a private copy of the site for each test class fixture, drives it with cookie-keeping
 * Browser clients, and edits its SQLite database directly when a test needs a state the pages
 * cannot set. The constructor copies the web folder, launches start.sh on two free ports and waits
 * for the login page; Dispose kills the server and deletes the copy. Browser keeps the last
 * response's HTML and final URL, which every lookup helper searches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

// A copy of the built site with a fresh database from the seed, started with the start script on
// free loopback ports, driven over HTTP as a browser does.
public sealed class Site : IDisposable
{
    static readonly string Root = FindRoot();
    readonly Process server;
    readonly string folder;
    public readonly string BaseUrl;

    public Site()
    {
        folder = Path.Combine(Path.GetTempPath(), "backend-site-" + Guid.NewGuid().ToString("N"));
        // App_Data folders are left out of the copy, so no database file from the source tree is
        // carried over.
        Copy(Path.Combine(Root, "web"), folder);
        int port = FreePort(), fcgi = FreePort();
        BaseUrl = "http://127.0.0.1:" + port + "/";
        server = Process.Start(new ProcessStartInfo("bash", $"\"{Path.Combine(Root, "start.sh")}\" {port} \"{folder}\" {fcgi}")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        });
        // Empty handlers with asynchronous reads keep draining the redirected output so the script
        // cannot block on a full pipe.
        server.OutputDataReceived += (s, e) => { };
        server.ErrorDataReceived += (s, e) => { };
        server.BeginOutputReadLine();
        server.BeginErrorReadLine();
        var deadline = DateTime.UtcNow.AddMinutes(3);
        using var probe = new HttpClient();
        while (true)
        {
            try
            {
                // A refused connection surfaces as AggregateException through Result and is
                // retried every 500 ms until the login page answers 200 or three minutes pass.
                if (probe.GetAsync(BaseUrl + "Login.aspx").Result.StatusCode == HttpStatusCode.OK) break;
            }
            catch (AggregateException) { }
            // An exited script also stops the wait early instead of polling until the deadline.
            if (DateTime.UtcNow > deadline || server.HasExited) throw new Exception("the site did not start");
            Thread.Sleep(500);
        }
    }

    public Browser SignIn(string user, string password)
    {
        var browser = new Browser(this);
        // The returned browser holds whatever cookies the login response set; a failed login is
        // not reported here.
        browser.Post("Login.aspx", new Dictionary<string, string> { ["TxtUserName"] = user, ["TxtPassword"] = password, ["ButLogin"] = "登入" });
        return browser;
    }

    // Runs SQL on this site's own database.
    public string Sql(string sql)
    {
        // The database path and statement are passed as separate arguments, and stdout is read to
        // the end before waiting so a large result cannot deadlock the pipe.
        var p = Process.Start(new ProcessStartInfo("sqlite3", new[] { Path.Combine(folder, "App_Data", "backend.db"), sql })
        {
            RedirectStandardOutput = true,
            UseShellExecute = false,
        });
        string output = p.StandardOutput.ReadToEnd().Trim();
        p.WaitForExit();
        return output;
    }

    // Runs a check while the current draw is not in play.
    public void WhileDrawStopped(Action check)
    {
        // Only the draw row with this tmwinno is switched, and the finally puts it back so later
        // facts sharing the fixture see it in play.
        Sql("UPDATE tmwin SET TmStop = 'stop' WHERE tmwinno = 2026140");
        try { check(); }
        finally { Sql("UPDATE tmwin SET TmStop = 'play' WHERE tmwinno = 2026140"); }
    }

    public void Dispose()
    {
        // Kill(true) ends the whole process tree started by the script, and an already exited
        // process is ignored.
        try { server.Kill(true); server.WaitForExit(); } catch (InvalidOperationException) { }
        Directory.Delete(folder, true);
    }

    static string FindRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "start.sh"))) dir = dir.Parent;
        return dir.FullName;
    }

    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (var dir in Directory.GetDirectories(from))
            if (Path.GetFileName(dir) != "App_Data") Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }

    static int FreePort()
    {
        // Port 0 lets the operating system pick an unused loopback port, which is read back and
        // released for the server to bind.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}

// One signed-in (or not) browser: cookies, redirects and the page it last got.
public sealed class Browser
{
    readonly HttpClient client;
    readonly Site site;
    public string Html { get; private set; }
    public Uri Url { get; private set; }

    public Browser(Site site)
    {
        this.site = site;
        // The cookie container keeps the session between requests, and the default handler follows
        // redirects, so Url reports where a request ended up.
        client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.BaseUrl) };
    }

    public string Get(string path)
    {
        var response = client.GetAsync(path).Result;
        Url = response.RequestMessage.RequestUri;
        return Html = response.Content.ReadAsStringAsync().Result;
    }

    // Posts the page's form back with its hidden state and the given fields.
    public string Post(string path, Dictionary<string, string> fields)
    {
        Get(path);
        var form = new Dictionary<string, string>(fields);
        // Hidden ASP.NET state fields such as __VIEWSTATE are copied from a fresh GET of the same
        // page, HTML-decoded, and overwrite any same-named given field.
        foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        var response = client.PostAsync(path, new FormUrlEncodedContent(form)).Result;
        Url = response.RequestMessage.RequestUri;
        return Html = response.Content.ReadAsStringAsync().Result;
    }

    // Saves odds through ButOk as the client script fills WagerTxt.
    public string SaveOdds(string page, string wager, bool allTiers = false)
    {
        var fields = new Dictionary<string, string> { ["WagerTxt"] = wager, ["ButOk"] = "提交赔率" };
        // Sending on mimics a ticked checkbox; leaving the key out means unticked.
        if (allTiers) fields["ButPlValue"] = "on";
        return Post(page, fields);
    }

    // The odds shown in an admin's cell (span Lab + caption) or a read-only cell (TS + caption).
    public string Odds(string caption) => Match("<span id=\"Lab" + caption + "\" class=\"[^\"]*\">([^<]*)<");
    /// <summary>
    /// Captures the span's CSS class, which tells a stopped cell from a playing one.
    /// </summary>
    public string OddsClass(string caption) => Match("<span id=\"Lab" + caption + "\" class=\"([^\"]*)\"");
    public string Stakes(string caption) => Match("<a id=\"HL" + caption + "\"[^>]*>([^<]*)<");
    public string Offset(string label) => Match("<span id=\"" + label + "\"[^>]*>([^<]*)<");
    /// <summary>
    /// Collects the text of every alert('...') call in the page, which is how the site reports save
    /// errors.
    /// </summary>
    public string[] Alerts() => Regex.Matches(Html, @"alert\('([^']*)'\)").Select(m => m.Groups[1].Value).ToArray();

    public string Match(string pattern)
    {
        // Patterns take the caption unescaped, and a missing element yields null rather than an
        // exception.
        var m = Regex.Match(Html, pattern);
        return m.Success ? m.Groups[1].Value : null;
    }
}
