using System.Diagnostics;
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
            // SITE overrides the address. Without it the tests target a local server on port 8080.
            var site = new Uri(Environment.GetEnvironmentVariable("SITE") ?? "http://127.0.0.1:8080/");
            // xUnit makes a new instance for each test, so every test starts with an empty cookie
            // jar and signed out. Within a test, the jar carries the auth and session cookies from
            // request to request.
            client = new HttpClient(new HttpClientHandler { CookieContainer = cookies }) { BaseAddress = site };
        }

        async Task<HttpResponseMessage> Post(string path, params (string, string)[] fields)
        {
            var response = await client.PostAsync(path, new FormUrlEncodedContent(fields.Select(f => KeyValuePair.Create(f.Item1, f.Item2))));
            // The handler follows redirects, so RequestMessage.RequestUri is the final page. Any
            // non-2xx status fails the test here.
            response.EnsureSuccessStatusCode();
            return response;
        }

        async Task<string> PostForUrl(string path, params (string, string)[] fields)
        {
            // These endpoints answer with a JSON string that holds the next URL to visit.
            return JsonSerializer.Deserialize<string>(await (await Post(path, fields)).Content.ReadAsStringAsync());
        }

        static string Query(string sql)
        {
            // Needs the sqlite3 command line tool on PATH. DB names the same database file the
            // site uses.
            var db = new ProcessStartInfo("sqlite3", new[] { Environment.GetEnvironmentVariable("DB"), sql }) { RedirectStandardOutput = true };
            return Process.Start(db).StandardOutput.ReadToEnd().Trim();
        }

        /// <summary>
        /// True once the server has set its authentication cookie, whatever its prefix.
        /// </summary>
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
            // A fresh address on each run, so repeated runs never collide with earlier signups in
            // the same database.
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
            // Scans the raw database file, so the password must not be stored there as plain text.
            Assert.DoesNotContain("secret", File.ReadAllText(Environment.GetEnvironmentVariable("DB")));
        }

        [Fact]
        public async Task NewProviderSignsUpAndLogsInToTheProviderPage()
        {
            var home = await SignUpAndLogIn("ProviderSignUp", "PName");
            // Providers land on /Home/Provider, while customers land on '/'.
            Assert.Equal("/Home/Provider", home.RequestMessage.RequestUri.AbsolutePath);
            Assert.True(SignedIn);
        }

        [Fact]
        public async Task WrongPasswordGoesBackToLogin()
        {
            // A seeded account with the wrong password must redirect back to the login page.
            var page = await Post("/Account/userAuthentication", ("Email", "ravi@urbans.test"), ("Password", "wrong"));
            Assert.Equal("/Account/Login", page.RequestMessage.RequestUri.AbsolutePath);
            Assert.False(SignedIn);
        }

        [Fact]
        public async Task HomeAnswersALoggedInUserWhoseSessionIsGone()
        {
            var home = await Post("/Account/userAuthentication", ("Email", "asha@urbans.test"), ("Password", "asha123"));
            Assert.Equal("/Home/Provider", home.RequestMessage.RequestUri.AbsolutePath);
            // Drops only the session cookie. The user stays authenticated, but the server has no
            // session.
            cookies.GetAllCookies()["ASP.NET_SessionId"].Expired = true;
            Assert.Contains("Sofa Cleaning", await client.GetStringAsync("/"));
        }

        [Fact]
        public async Task ServicePageShowsItsOwnCategoryAndProvider()
        {
            var page = await client.GetStringAsync("/Services/Services?data=3");
            Assert.Contains("<h2>Tap Repair</h2>", page);
            Assert.Contains("<p>Plumbing</p>", page);
            Assert.Contains("Asha Home Care asha@urbans.test 555-0101", page);
            Assert.Contains("href=\"/Cart/Booking?data=3\"", page);
        }

        [Fact]
        public async Task CategoryGridListsOnlyItsServices()
        {
            var page = await client.GetStringAsync("/Services/ServiceGrid?data=1");
            Assert.Contains("<h2>Cleaning</h2>", page);
            Assert.Contains("Home Cleaning", page);
            Assert.Contains("Sofa Cleaning", page);
            Assert.DoesNotContain("Tap Repair", page);
        }

        [Fact]
        public async Task AllServicesListsEveryService()
        {
            var page = await client.GetStringAsync("/Services/AllServices");
            Assert.Contains("<h2>All Services</h2>", page);
            Assert.Contains("Home Cleaning", page);
            Assert.Contains("Sofa Cleaning", page);
            Assert.Contains("Tap Repair", page);
        }

        [Fact]
        public async Task BookingPageShowsTheSecondServiceOfACategoryWithItsProvider()
        {
            var page = await client.GetStringAsync("/Cart/Booking?data=2");
            Assert.Contains("<h2>Sofa Cleaning</h2>", page);
            Assert.Contains("Ravi Fixers ravi@urbans.test", page);
            // The hidden ProviderId is 2, the seeded provider of this service.
            Assert.Contains("name=\"ProviderId\" value=\"2\"", page);
        }

        [Fact]
        public async Task SaveDataLeadsToThePaymentPageOfTheAppointment()
        {
            var url = await PostForUrl("/Cart/SaveData", ("ProviderId", "2"), ("Price", "25"), ("AppDate", "2027-01-15"), ("AppTime", "10:30"));
            Assert.StartsWith("/Cart/PaymentType?data=", url);
            Assert.Contains("Ravi Fixers 2027-01-15 10:30 25", await client.GetStringAsync(url));
        }

        [Fact]
        public async Task BookLeadsToSuccess()
        {
            // The book action binds these names, which differ from those SaveData binds:
            // ProviderID, date, time.
            var url = await PostForUrl("/Cart/book", ("ProviderID", "2"), ("date", "2027-01-15"), ("time", "10:30"), ("mode", "Cash"), ("Total", "25"), ("Status", "Booked"));
            Assert.Equal("/Cart/Success", url);
            // Tests within one xUnit class run one at a time, so the newest Bookings row belongs
            // to this test.
            Assert.Equal("2", Query("SELECT ProviderID FROM Bookings ORDER BY ID DESC LIMIT 1"));
            Assert.Contains("Your booking is made.", await client.GetStringAsync(url));
        }
    }
}
