using System.Net;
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

        async Task<HttpResponseMessage> Post(string path, params (string, string)[] fields)
        {
            var response = await client.PostAsync(path, new FormUrlEncodedContent(fields.Select(f => KeyValuePair.Create(f.Item1, f.Item2))));
            response.EnsureSuccessStatusCode();
            return response;
        }

        bool SignedIn => cookies.GetAllCookies().Any(c => c.Name.EndsWith("AUTH"));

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

        async Task<HttpResponseMessage> SignUpAndLogIn(string signUp, string nameField)
        {
            var email = Guid.NewGuid() + "@urbans.test";
            var home = await Post("/Account/" + signUp, (nameField, "New"), ("Email", email), ("Password", "secret"), ("Phone", "555-0199"));
            Assert.Equal("/", home.RequestMessage.RequestUri.AbsolutePath);
            return await Post("/Account/userAuthentication", ("Email", email), ("Password", "secret"));
        }

        [Fact]
        public async Task NewCustomerSignsUpAndLogsInToTheServices()
        {
            var home = await SignUpAndLogIn("UsersSignup", "Name");
            Assert.Equal("/", home.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("Sofa Cleaning", await home.Content.ReadAsStringAsync());
            Assert.True(SignedIn);
        }

        [Fact]
        public async Task NewProviderSignsUpAndLogsInToTheProviderPage()
        {
            var home = await SignUpAndLogIn("ProviderSignUp", "PName");
            Assert.Equal("/Home/Provider", home.RequestMessage.RequestUri.AbsolutePath);
            Assert.True(SignedIn);
        }

        [Fact]
        public async Task WrongPasswordGoesBackToLogin()
        {
            var page = await Post("/Account/userAuthentication", ("Email", "ravi@urbans.test"), ("Password", "wrong"));
            Assert.Equal("/Account/Login", page.RequestMessage.RequestUri.AbsolutePath);
            Assert.False(SignedIn);
        }
    }
}
