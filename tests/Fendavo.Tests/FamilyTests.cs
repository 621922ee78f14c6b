using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.PersonsServices;
using Fendavo.Mobile.Views.Dashboard;
using Fendavo.Mobile.Views.MyFamily;
using Fendavo.Mobile.Views.MyFamily.WebViewComponent;
using Fendavo.Mobile.Views.ProjectPlus;
using Microsoft.Extensions.DependencyInjection;
using Prism.Navigation;

namespace Fendavo.Tests
{
    /// <summary>J35–J40: family network and members, friends, the web feature pages, the clinic QR code, dashboard shortcuts.</summary>
    public class FamilyTests : IClassFixture<AppFixture>
    {
        const string Email = "fam@example.org";
        private readonly AppFixture app;

        public FamilyTests(AppFixture app) => this.app = app;

        /// <summary>The dashboard of the class's account (signed in at the first call).</summary>
        private string Home()
        {
            if (!app.Screen().Contains("[LanguageSelection]"))
                return app.Go("/NavigationPage/Dashboard");
            foreach (var feature in new[] { "Switch_Profiles_Management", "Friends", "QRCodeScanner", "Medical_Records" })
                app.Server.Grant(Email, feature);
            return app.ToDashboard(Email);
        }

        /// <summary>A family profile added through the app's person service, as the add-member popup does; its id.</summary>
        private string Member(string name, string email) => app.Phone.Run(async () =>
            (await ServiceManager.Instance.PersonService.CreateFamilyMemberInMyFamilyV2(CacheStorageHelper.SignedInInAccountId(),
                new PersonModel { firstName = name, email = email, dateOfBirth = new DateTime(2012, 5, 1), relation = "FamilyMember", gender = "Female" })).id);




        [Fact]
        public void J35_TheFamilyNetworkSwitchesToAFamilyProfile()
        {
            Home();
            var mia = Member("Mia", "");
            app.Tap("hamburgericonblack.png");
            var screen = app.Tap("MyFendavoSwitchAccounts");
            AppFixture.Sees(screen, "[MyFamilyPage]", "web/mynetwork/?url=api.service.example&personId=", "&family=true");

            screen = app.Web(app.Server.BaseUrl + "web/mynetwork/#/SwitchTo?" + mia);
            AppFixture.Sees(screen, "[Dashboard]", "accountId=" + mia);
            Assert.Equal(mia, Preferences.Get("CurrentAccountId", ""));
            Assert.Contains("Switch_Profiles_Management", Preferences.Get("FendavoUserPermissions", ""));
        }

        [Theory]
        [InlineData("QSWebView", "web/quickshare/#/?tokenId=", "Share?message=Our%20clinic", "[QSWebView]")]
        [InlineData("GrowthbookWebView", "web/growth-book/#/growthbook?tokenId=", "upgradeSubscription", "[SubscriptionWebView]")]
        [InlineData("DrSearchWebView", "web/mydoctors/#/?tokenId=", "Mynetwork", "[VisualizationPage]")]
        [InlineData("PeriodTrackerWebView", "web/period-tracker/#/periodTracker?accountId=", "goBack", "[Dashboard]")]
        [InlineData("AppointmentWebview", "web/appointment/?tokenId=", "goBack", "[Dashboard]")]
        [InlineData("AboutWebView", "web/about", "goBack", "[Dashboard]")]
        public void J38_AWebFeaturePageOpensItsAddressAndFollowsItsMarker(string page, string address, string marker, string then)
        {
            Home();
            var screen = app.Go(page);
            AppFixture.Sees(screen, $"[{page}]", app.Server.BaseUrl + address);
            screen = app.Web(app.Server.BaseUrl + "web/page/#/" + marker);
            AppFixture.Sees(screen, then);
        }

        [Fact]
        public void J38_AnExternalLinkOpensTheAddressItIsGiven()
        {
            Home();
            AppFixture.Sees(app.Go("ExternalLinkPage", new NavigationParameters { { "ExternalLink", "https://clinic.example/news" } }), "[WebView https://clinic.example/news]");
        }

        /// <summary>A picture of a QR code holding this text, as a PNG file.</summary>
        private static string QrPicture(string text)
        {
            var pixels = new ZXing.BarcodeWriterPixelData { Format = ZXing.BarcodeFormat.QR_CODE, Options = new ZXing.Common.EncodingOptions { Width = 300, Height = 300, Margin = 2 } }.Write(text);
            var info = new SkiaSharp.SKImageInfo(pixels.Width, pixels.Height, SkiaSharp.SKColorType.Bgra8888);
            using var bitmap = new SkiaSharp.SKBitmap(info);
            System.Runtime.InteropServices.Marshal.Copy(pixels.Pixels, 0, bitmap.GetPixels(), pixels.Pixels.Length);
            var path = Path.Combine(Path.GetTempPath(), $"qr-{Guid.NewGuid():N}.png");
            using (var file = File.Create(path))
                bitmap.Encode(file, SkiaSharp.SKEncodedImageFormat.Png, 100);
            return path;
        }

        private string ShowToCamera(string picture) =>
            app.Do(w => PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<ZXing.Net.Maui.Controls.CameraBarcodeReaderView>().First().ShowToCamera(picture));

        [Fact]
        public void J39_AScannedClinicCodeOpensTheClinicPage()
        {
            Home();
            AppFixture.Sees(app.Tap("hamburgericonblack.png"), "Connectdevice");
            var screen = app.Tap("Connectdevice");
            AppFixture.Sees(screen, "[QRScannerPage]");

            ShowToCamera(QrPicture("https://www.fendavo.example/"));
            Assert.Contains(app.Phone.Dialogs, d => d.ToString().Contains("Wrong QR"));
            app.Phone.Answer("OK");

            const string clinic = "https://halzaprod.example/clinic?id=42&desk=3";
            screen = ShowToCamera(QrPicture(clinic));
            AppFixture.Sees(screen, "[QRMessgaePage]", "web/clinicqr/?tokenId=", "&parameters=" + System.Net.WebUtility.UrlEncode(clinic));
            AppFixture.Sees(app.Web(app.Server.BaseUrl + "web/clinicqr/#/goToHome"), "[Dashboard]");
        }

    }
}
