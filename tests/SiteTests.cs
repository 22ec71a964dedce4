using System.Net;
using System.Text.Json;
using Xunit;

namespace Urbans.Tests
{
    // Drives the site that ./run.sh test has started, on its seeded database.
    public class SiteTests
    {
        readonly CookieContainer cookies = new CookieContainer();
        readonly HttpClient client;

        public SiteTests()
        {
            var site = new Uri(Environment.GetEnvironmentVariable("SITE") ?? "http://127.0.0.1:8080/");
            client = new HttpClient(new HttpClientHandler { CookieContainer = cookies }) { BaseAddress = site };
        }

        [Fact]
        public async Task HomeListsTheSeededServicesWithLinks()
        {
            var page = await client.GetStringAsync("/");
            Assert.Contains("<a href=\"/Services/Services?data=1\">Home Cleaning</a>", page);
            Assert.Contains("<a href=\"/Services/Services?data=2\">Sofa Cleaning</a>", page);
            Assert.Contains("<a href=\"/Services/Services?data=3\">Tap Repair</a>", page);
        }

        [Fact]
        public async Task HomePagesAnswer()
        {
            foreach (var page in new[] { "Provider", "Contact", "Blog", "TopProviders", "ContactUs", "AboutUs" })
                await client.GetStringAsync("/Home/" + page);
            Assert.Contains("Your application description page.", await client.GetStringAsync("/Home/About"));
        }
    }
}
