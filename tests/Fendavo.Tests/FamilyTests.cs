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
    /// <summary>Family network and members, friends, the web feature pages, the clinic QR code, dashboard shortcuts.</summary>
    public class FamilyTests : IClassFixture<AppFixture>
    {
        const string Email = "fam@example.org";
        private readonly AppFixture app;

        public FamilyTests(AppFixture app) => this.app = app;

        /// <summary>The dashboard of the class's account.</summary>
        private string Home() => app.Home(Email, "Switch_Profiles_Management", "Friends", "QRCodeScanner", "Medical_Records");

        /// <summary>A family profile added through the app's person service, as the add-member popup does; its id.</summary>
        private string Member(string name, string email) => app.Phone.Run(async () =>
            (await ServiceManager.Instance.PersonService.CreateFamilyMemberInMyFamilyV2(CacheStorageHelper.SignedInInAccountId(),
                new PersonModel { firstName = name, email = email, dateOfBirth = new DateTime(2012, 5, 1), relation = "FamilyMember", gender = "Female" })).id);

        [Fact]
        public void TheFamilyNetworkSwitchesToAFamilyProfile()
        {
            Home();
            var mia = Member("Mia", "");
            app.Tap("hamburgericonblack.png");
            var screen = app.Tap("MyFendavoSwitchAccounts");
            AppFixture.Sees(screen, "[MyFamilyPage]", "web/mynetwork/?url=api.service.example&personId=", "&family=true");

            // The network page's SwitchTo marker carries the profile id as its whole query string.
            screen = app.Web(app.Server.BaseUrl + "web/mynetwork/#/SwitchTo?" + mia);
            AppFixture.Sees(screen, "[Dashboard]", "accountId=" + mia);
            // After the switch, the current account is the profile, and the permissions still
            // include profile switching.
            Assert.Equal(mia, Preferences.Get("CurrentAccountId", ""));
            Assert.Contains("Switch_Profiles_Management", Preferences.Get("FendavoUserPermissions", ""));
        }

        [Fact]
        public void AWebFeaturePageOpensItsAddressAndFollowsItsMarker()
        {
            Home();
            AppFixture.Sees(app.Tap("QuickShare"), "[QSWebView]", app.Server.BaseUrl + "web/quickshare/#/?tokenId=");
            // The Share marker's message is decoded, so the share text holds "Our clinic" with a
            // space.
            app.Web(app.Server.BaseUrl + "web/quickshare/Share?message=Our%20clinic");
            Assert.Contains(app.Phone.Opened, o => o.StartsWith("share: ") && o.Contains("Our clinic"));
            // After sharing the page goes back by itself (three seconds later on Android).
            AppFixture.Sees(app.Shows("[Dashboard]"), "[Dashboard]");
        }

        /// <summary>A picture of a QR code holding this text, as a PNG file.</summary>
        private static string QrPicture(string text)
        {
            var pixels = new ZXing.BarcodeWriterPixelData { Format = ZXing.BarcodeFormat.QR_CODE, Options = new ZXing.Common.EncodingOptions { Width = 300, Height = 300, Margin = 2 } }.Write(text);
            // The pixel data is 4 bytes per pixel, BGRA, so a 300 x 300 code fills 360,000 bytes,
            // exactly the bitmap's buffer.
            var info = new SkiaSharp.SKImageInfo(pixels.Width, pixels.Height, SkiaSharp.SKColorType.Bgra8888);
            using var bitmap = new SkiaSharp.SKBitmap(info);
            System.Runtime.InteropServices.Marshal.Copy(pixels.Pixels, 0, bitmap.GetPixels(), pixels.Pixels.Length);
            // A new file name on each call keeps pictures from different tests apart; the files
            // are left in the temp folder.
            var path = Path.Combine(Path.GetTempPath(), $"qr-{Guid.NewGuid():N}.png");
            using (var file = File.Create(path))
                bitmap.Encode(file, SkiaSharp.SKEncodedImageFormat.Png, 100);
            return path;
        }

        private string ShowToCamera(string picture) =>
            app.Do(w => PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<ZXing.Net.Maui.Controls.CameraBarcodeReaderView>().First().ShowToCamera(picture));

        [Fact]
        public void AScannedClinicCodeOpensTheClinicPage()
        {
            // An account of its own (the family network test leaves the class's account on a family profile).
            app.Home("scan@example.org", "QRCodeScanner");
            AppFixture.Sees(app.Tap("hamburgericonblack.png"), "Connectdevice");
            app.Tap("Connectdevice");
            AppFixture.Sees(app.Shows("[QRScannerPage]"), "[QRScannerPage]");

            // A code holding any other address gets the "Wrong QR" dialog and no navigation.
            ShowToCamera(QrPicture("https://www.fendavo.example/"));
            Assert.Contains(app.Phone.Dialogs, d => d.ToString().Contains("Wrong QR"));
            app.Phone.Answer("OK");

            const string clinic = "https://halzaprod.example/clinic?id=42&desk=3";
            ShowToCamera(QrPicture(clinic));
            var screen = app.Shows("[QRMessgaePage]");
            // The whole scanned text goes to the clinic page URL-encoded, as its parameters value.
            AppFixture.Sees(screen, "[QRMessgaePage]", "web/clinicqr/?tokenId=", "&parameters=" + System.Net.WebUtility.UrlEncode(clinic));
            AppFixture.Sees(app.Web(app.Server.BaseUrl + "web/clinicqr/#/goToHome"), "[Dashboard]");
        }

    }
}
