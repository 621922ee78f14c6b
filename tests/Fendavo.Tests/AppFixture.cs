using Backend;
using Microsoft.Extensions.DependencyInjection;
using Fendavo.Mobile;
using Fendavo.Mobile.Views.Dashboard;
using Microsoft.Identity.Client;
using PhoneHost;

// One app at a time: MAUI keeps the application, its dispatcher and the platform services in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fendavo.Tests
{
    /// <summary>
    /// The app as a phone starts it (PhoneHost), against the backend stand-in in this process, on a new phone.
    /// The app keeps its base URLs in statics, as on a phone one process runs one app: so one backend serves
    /// every app of the test run (each test class signs in with its own account).
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        private static readonly Lazy<BackendServer> SharedServer = new(() =>
        {
            var server = BackendServer.StartAsync().GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("FENDAVO_SERVER_URL", server.BaseUrl);
            return server;
        });

        public AppFixture()
        {
            Server = SharedServer.Value;
            Phone = new Phone(Path.Combine(Path.GetTempPath(), "fendavo-test-phone-" + Guid.NewGuid()));
            Phone.Start(MauiProgram.CreateApp);
        }

        public BackendServer Server { get; }
        public Phone Phone { get; }

        public string Screen() => Phone.Run(() => Task.FromResult(PhoneHost.Screen.Show(Phone.Window)));

        public Page Top => Phone.Run(() => Task.FromResult(PhoneHost.Screen.Top(Phone.Window)));

        public string Do(Action<Window> action)
        {
            Phone.Run(() => { action(Phone.Window); return Task.CompletedTask; });
            Phone.Settle();
            return Screen();
        }

        public string Tap(string text) => Do(w => PhoneHost.Screen.Tap(w, text));
        public string Pick(string text) => Do(w => PhoneHost.Screen.Pick(w, text));
        public string Type(string placeholder, string text) => Do(w => PhoneHost.Screen.Type(w, placeholder, text));
        public string Web(string url) => Do(w => PhoneHost.Screen.Web(w, url));

        /// <summary>The user who signs in next, on the sign-in page the app opens.</summary>
        public static void SignsIn(string email, bool newUser = false) =>
            InteractiveSignIn.Next = () => new SignInAccount { Email = email, Name = email.Split('@')[0], Gender = "Female", IsNewUser = newUser };

        /// <summary>Another user, signed in on another phone, sends one request with its token (its own profile unless
        /// given; "{id}" in the path stands for its account id); the account's id.</summary>
        public string Elsewhere(string email, string name, string path = "persons/persons/me", string json = null)
        {
            // The other phone signs in as the app does (the sign-in stand-in), then forgets the account again.
            var next = InteractiveSignIn.Next;
            InteractiveSignIn.Next = () => new SignInAccount { Email = email, Name = name, Gender = "Female" };
            var client = PublicClientApplicationBuilder.Create(AppSettings.ClientID).WithB2CAuthority(AppSettings.AuthoritySignIn).Build();
            var signedIn = client.AcquireTokenInteractive(AppSettings.Scopes).ExecuteAsync().Result;
            InteractiveSignIn.Next = next;
            client.RemoveAsync(client.GetAccountsAsync().Result.Single(a => a.Username == email)).Wait();
            using var http = new HttpClient();
            var request = new HttpRequestMessage(json == null ? HttpMethod.Get : HttpMethod.Post, Server.BaseUrl + path.Replace("{id}", signedIn.UniqueId))
            {
                Content = json == null ? null : new StringContent(json, System.Text.Encoding.UTF8, "application/json"),
            };
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", signedIn.AccessToken);
            Assert.True(http.Send(request).IsSuccessStatusCode);
            return signedIn.UniqueId;
        }

        /// <summary>Navigates as the app's own navigation service does.</summary>
        public string Go(string uri, Prism.Navigation.INavigationParameters parameters = null) =>
            Do(_ => Phone.MauiApp.Services.GetRequiredService<Prism.Navigation.INavigationService>().NavigateAsync(uri, parameters));

        /// <summary>The view model of the page on top (on the phone's UI thread, as Do runs).</summary>
        public T Vm<T>() => (T)PhoneHost.Screen.Top(Phone.Window).BindingContext;

        /// <summary>The screen once it shows these texts (what loads off the UI thread, such as a popup's list or a PDF's pages), or after 10 s as it is.</summary>
        public string Shows(params string[] texts)
        {
            var screen = Screen();
            SpinWait.SpinUntil(() => texts.All((screen = Screen()).Contains), 10000);
            return screen;
        }

        public static void Sees(string screen, params string[] texts)
        {
            foreach (var text in texts)
                Assert.True(screen.Contains(text), $"'{text}' not on the screen:\n{screen}");
        }

        /// <summary>From the first start: English, then the user signs in and lands on the dashboard.</summary>
        public string ToDashboard(string email, bool newUser = false)
        {
            Pick("English, English");
            Tap("arrow_right.png");
            SignsIn(email, newUser);
            return Web(Server.BaseUrl + "web/key-features/#/LoginTapped");
        }

        /// <summary>A link the phone opens into the app (a deep link).</summary>
        public string Link(string uri) => Do(_ => Application.Current.SendOnAppLinkRequestReceived(new Uri(uri)));

        /// <summary>The user signs in: at the first start through the language, else on the dashboard by the menu's logout.</summary>
        public string SignIn(string email, bool newUser = false)
        {
            if (Screen().StartsWith("[LanguageSelection]"))
                return ToDashboard(email, newUser);
            Home();
            SignsIn(email, newUser);
            Tap("hamburgericonblack.png");
            return Tap("Logout");
        }

        /// <summary>The dashboard of this account, granted these features (signed in when another is).</summary>
        public string Home(string email, params string[] features)
        {
            foreach (var feature in features)
                Server.Grant(email, feature);
            return Screen().StartsWith("[LanguageSelection]") || Preferences.Get("FendavoUserEmail", "") != email ? SignIn(email) : Home();
        }

        /// <summary>The dashboard: popups closed, then the bottom bar's home (where it doesn't lead there, the app's link).</summary>
        private string Home()
        {
            for (var i = 0; i < 5 && Phone.Window.Navigation.ModalStack.Count > 0; i++)
                Do(w => PhoneHost.Screen.Back(w).Wait(0));
            if (Screen().Contains("[icon 'IconHome']"))
                Tap("IconHome");
            return Top is Dashboard ? Screen() : Link("halzaprod://Dashboard");
        }

        public void Dispose()
        {
            Phone.Dispose();
        }
    }

    /// <summary>Runs a class's tests in the order of their names (for tests that go on from what the one before left).</summary>
    public class NameOrder : Xunit.Sdk.ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : Xunit.Abstractions.ITestCase
            => testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
    }
}
