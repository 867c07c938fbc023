using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using WebVALLERO.Models;
using Xunit;

/// <summary>Starts the site with the start command on port 8090 for the tests, and stops it after them.</summary>
public class Site : IDisposable
{
    private readonly Process process;

    public Site()
    {
        string root = Root();
        AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(root, "src", "App_Data"));
        var info = new ProcessStartInfo("bash", Path.Combine(root, "start")) { UseShellExecute = false };
        info.EnvironmentVariables["PORT"] = "8090";
        this.process = Process.Start(info);
        for (int i = 0; ; i++)
        {
            try
            {
                new SiteTest().Get("");
                return;
            }
            catch (Exception) when (i < 300 && !this.process.HasExited)
            {
                Thread.Sleep(1000);
            }
        }
    }

    private static string Root([CallerFilePath] string path = "")
    {
        return Path.GetDirectoryName(Path.GetDirectoryName(path));
    }

    public void Dispose()
    {
        Process.Start("kill", this.process.Id.ToString()).WaitForExit();
        this.process.WaitForExit();
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site>
{
}

/// <summary>A browser of its own (its own session cookie) on the site that the tests started.</summary>
[Collection("site")]
public class SiteTest
{
    private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri("http://127.0.0.1:8090/")
    };

    protected static string Unique()
    {
        return Guid.NewGuid().ToString("N").Substring(0, 10);
    }

    /// <summary>Signs up a new admin and logs this browser in as that admin.</summary>
    protected void LogInAdmin()
    {
        string name = Unique();
        new AdminRepositry().SignUpAdmin(new Admin { Name = name, Password = "pw" });
        this.Post("Admin/logInAdmin", "Name=" + name + "&password=pw");
    }

    public string Get(string url)
    {
        return this.client.GetStringAsync(url).Result;
    }

    /// <summary>Posts a form and answers the page that the browser lands on, after any redirect.</summary>
    protected HttpResponseMessage Post(string url, string form)
    {
        return this.client.PostAsync(url, new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded")).Result;
    }

    protected static string Body(HttpResponseMessage response)
    {
        return response.Content.ReadAsStringAsync().Result;
    }
}
