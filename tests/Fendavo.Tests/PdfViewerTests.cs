using System.Net.Http.Headers;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Prism.Navigation;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace Fendavo.Tests
{
    /// <summary>Module 004 in the app: a dental record's PDF file shown by the PDF viewer page.</summary>
    public class PdfViewerTests : IClassFixture<AppFixture>
    {
        private readonly AppFixture app;

        public PdfViewerTests(AppFixture app) => this.app = app;

        private static byte[] TwoPagePdf()
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            for (var number = 1; number <= 2; number++)
                builder.AddPage(UglyToad.PdfPig.Content.PageSize.A4).AddText($"Dental record page {number}", 24, new UglyToad.PdfPig.Core.PdfPoint(50, 700), font);
            return builder.Build();
        }

        [Fact]
        public void ADentalRecordPdfShowsItsPagesInTheViewer()
        {
            app.Server.Grant("pdf@example.org", "Medical_Records");
            app.ToDashboard("pdf@example.org");
            using var http = new HttpClient();
            var upload = new HttpRequestMessage(HttpMethod.Post, app.Server.BaseUrl + "medicalrecords/medicalrecords")
            {
                Content = new MultipartFormDataContent
                {
                    { new StringContent(Preferences.Get("CurrentAccountId", "")), "AccountId" },
                    { new StringContent("Dentist Notes"), "Foldername" },
                    { new ByteArrayContent(TwoPagePdf()), "file", "report.pdf" },
                },
            };
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Preferences.Get("FendavoUserToken", ""));
            var id = http.Send(upload).Content.ReadAsStringAsync().Result.Trim('"');
            var fileUri = (string)JObject.Parse(http.GetStringAsync(app.Server.BaseUrl + "medicalrecords/medicalrecords/" + id).Result)["medicalRecords"][0]["fileUri"];

            var screen = app.Do(_ => app.Phone.MauiApp.Services.GetRequiredService<INavigationService>()
                .NavigateAsync("PdfDentalRecordViewer", new NavigationParameters { { "fileUri", fileUri } }));

            Assert.True(screen.Contains("[PdfDentalRecordViewer]") && screen.Contains("<SfPdfViewer> pages: 2"), screen);
            Assert.Contains("<SfPdfViewer> pages: 2", screen);
            Assert.Contains("[picture]", screen.Substring(screen.IndexOf("<SfPdfViewer>")));
        }
    }
}
