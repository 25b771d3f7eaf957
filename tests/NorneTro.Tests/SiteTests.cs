/*
 * Tests the running site end to end. It starts NorneTro/serve.sh on two free ports and waits until
 * the first page answers. It then checks every page's status and heading, plus two expected 404s.
 * Finally a TERM signal must stop the script and leave both ports closed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

public class SiteTests
{
    /// <summary>
    /// Each address must answer 200 with its heading inside an h1, and the first entry doubles as
    /// the readiness probe.
    /// </summary>
    static readonly (string Address, string Heading)[] Pages =
    {
        ("/Blog", "Blog"),
        ("/Blog/Marine-Insurance-And-Cargo-Clauses", "Marine Insurance And Cargo Clauses"),
        ("/Blog/3-Unprecedented-Risk-Pharma-Chemical-Companies", "3 Unprecedented Risk Pharma Chemical Companies"),
        ("/Blog/3-Ways-To-Mitigate-The-Undetected-Risks-In-Pharma-And-Chemical-Industry", "3 Ways To Mitigate The Undetected Risks In Pharma And Chemical Industry"),
        ("/Blog/Why-Cyber-Insurance-Is-A-Must-Have-For-Pharma-And-Chemical-Companies", "Why Cyber Insurance Is A Must Have For Pharma And Chemical Companies"),
        ("/Careers", "Careers"),
        ("/Claims", "Claims"),
        ("/PrivacyPolicy", "Privacy Policy"),
        ("/RegulatoryInformation", "Regulatory Information"),
        ("/Products/Property", "Property"),
        ("/Products/Marine", "Marine"),
        ("/Products/EmployeeBenefits", "Employee Benefits"),
        ("/Products/LiabilityAndCredit", "Liability And Credit"),
        ("/Products/Miscellanous", "Miscellanous"),
        ("/Services/INDUSTRY", "Industry"),
        ("/Services/Approach", "Approach"),
        ("/Services/People", "People"),
        ("/Services/GlobalServiceCapability", "Global Service Capability"),
        ("/SpecialistAreas/Shipyards", "Shipyards"),
        ("/SpecialistAreas/EnergyPowerAndNaturalResources", "Energy Power And Natural Resources"),
        ("/SpecialistAreas/PortsAndTerminals", "Ports And Terminals"),
        ("/SpecialistAreas/PropertyAndConstruction", "Property And Construction"),
    };

    static int FreePort()
    {
        // Binding port 0 lets the system choose an unused port, which is read back and released so
        // the site can bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    static string RepositoryRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        // Walks up from the test binaries' folder until a folder holding NorneTro.sln is reached.
        while (!File.Exists(Path.Combine(dir!.FullName, "NorneTro.sln")))
            dir = dir.Parent;
        return dir.FullName;
    }

    static bool Listening(int port)
    {
        // Only a refused connection counts as nothing listening, and any other failure propagates.
        try { using var client = new TcpClient("127.0.0.1", port); return true; }
        catch (SocketException) { return false; }
    }

    [Fact]
    public async Task TheStartedSiteServesEveryPageThroughNginxAndStopsAgain()
    {
        int port = FreePort(), fastCgiPort = FreePort();
        // The script path is relative to the repository root, and the two ports reach it through
        // PORT and FASTCGI_PORT.
        var start = new ProcessStartInfo("bash", "NorneTro/serve.sh") { WorkingDirectory = RepositoryRoot() };
        start.Environment["PORT"] = port.ToString();
        start.Environment["FASTCGI_PORT"] = fastCgiPort.ToString();
        using var site = Process.Start(start)!;
        using var http = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}"), Timeout = TimeSpan.FromSeconds(60) };
        try
        {
            HttpResponseMessage? first = null;
            // Polls up to 120 times at 500 ms, about a minute, and stops once the first page
            // returns 200. Failed connections during startup are swallowed, and if 200 never comes
            // the page checks below report it.
            for (var tries = 0; tries < 120 && first?.StatusCode != HttpStatusCode.OK; tries++)
            {
                await Task.Delay(500);
                try { first = await http.GetAsync(Pages[0].Address); } catch (HttpRequestException) { }
            }

            foreach (var (address, heading) in Pages)
            {
                var response = await http.GetAsync(address);
                // The message names the address, so a failure shows which page broke.
                Assert.True(response.StatusCode == HttpStatusCode.OK, $"{address}: {response.StatusCode}");
                Assert.Contains($"<h1>{heading}</h1>", await response.Content.ReadAsStringAsync());
            }
            // An unknown product and a direct request for the built assembly under bin must both
            // give 404.
            Assert.Equal(HttpStatusCode.NotFound, (await http.GetAsync("/Products/NoSuchProduct")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await http.GetAsync("/bin/NorneTro.dll")).StatusCode);
        }
        finally
        {
            // Sits in finally so that the site is signalled even after a failed assertion, and the
            // test then allows it 30 seconds to exit.
            Process.Start("kill", $"-TERM {site.Id}")!.WaitForExit();
            Assert.True(site.WaitForExit(30000));
        }
        // Once the script has exited, no listener may remain on either port.
        Assert.False(Listening(port));
        Assert.False(Listening(fastCgiPort));
    }
}
