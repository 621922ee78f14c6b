/*
 * Backs a page that shows an IVF questionnaire in a web view and lets the user share either the
 * questionnaire's share link or a file looked up for it. On navigation to the page, it loads the
 * current account and the selected profile's treatments, takes the creator and share links from
 * the first treatment in state "Active", and builds the web view address from the creator link,
 * the auth token and the stored language. A questionnaire id is cut out of that address and is
 * later used to fetch the file link that the share command hands to the platform share sheet.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using Prism.Navigation;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;

namespace Fendavo.Mobile.Views.IVF.Questionnaire
{
    public class QuestionnaireWebViewerPageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IAuthService _authService;
        /// <summary>
        /// Reload is called on this field without a null check, so it must be assigned before a
        /// navigation that carries a reloadURL.
        /// </summary>
        public WebView webView;
        private string questionnaireId;
        private string webViewURL;
        private string ivfCreatorLink;
        private string ivfQuestionnaireLink;
        private bool loading;
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Never cleared, so once a reloadURL parameter arrives, later visits without one still
        /// load that address.
        /// </summary>
        private string reloadURL = string.Empty;

        public QuestionnaireWebViewerPageViewModel(INavigationService navigation, IAuthService authService) : base(navigation)
        {
            _authService = authService;
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters != null && parameters.ContainsKey("reloadURL"))
            {
                // The "as" cast drops a value that is not a string, so reloadURL keeps its earlier
                // value.
                var reload = parameters["reloadURL"] as string;
                if (reload != null)
                {
                    reloadURL = (string)reload;
                }
            }
            var user = await _authService.GetCurrentAccountBasicsAsync();
            var profileId = CacheStorageHelper.SelectedProfileId();
            var ivfTreatments = await ServiceManager.Instance.IVFService.GetTreatments(profileId, "Active");
            if (ivfTreatments != null)
            {
                // The service is asked for "Active" treatments and the result is filtered on State
                // again; if none match, both links keep whatever they held before.
                var ivfTreatmentsActive = ivfTreatments.FirstOrDefault(tp => tp.State == "Active");
                if (ivfTreatmentsActive != null)
                {
                    IvfCreatorLink = ivfTreatmentsActive.CreatorLink;
                    IvfQuestionnaireLink = ivfTreatmentsActive.ShareLink;
                }
            }
            // With no creator link the page navigates back, but the rest of this method still runs
            // after that.
            if (!string.IsNullOrWhiteSpace(IvfCreatorLink))
            {
                var language = Preferences.Get("LanguageCulture", (string)null);
                // A null language is interpolated as an empty string, giving "...&lang=" with no
                // value.
                WebViewURL = (IvfCreatorLink + $"&token={user.AuthToken}&lang={language}");
                if (WebViewURL.Contains("me?myId="))
                {
                    // If "myId=" starts at index 40, the id is the 36 characters from index 45,
                    // the length of a hyphenated GUID; Substring throws if fewer than 36 remain,
                    // and the exception is not caught here.
                    int index = WebViewURL.IndexOf("myId=");
                    var Id = WebViewURL.Substring(index + 5, 36);
                    QuestionnaireId = Id;
                }
            }
            else
            {
                await _navigationService.GoBackAsync();
            }
            if (!String.IsNullOrEmpty(reloadURL))
            {
                // Clearing first makes the setter raise a change even when reloadURL equals the
                // current address, since the setter ignores equal values.
                WebViewURL = string.Empty;
                WebViewURL = reloadURL;
                webView.Reload();
            }
            // The parameters object is used without the null check applied above.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(QuestionnaireWebViewerPageViewModel), nameof(OnNavigatedFrom));
            }
        }

        public string QuestionnaireId
        {
            get
            {
                return questionnaireId;
            }
            set
            {
                if (questionnaireId == value || string.Equals(questionnaireId, value, StringComparison.Ordinal))

                    return;

                questionnaireId = value;
                OnPropertyChanged();
            }
        }
        public string WebViewURL
        {
            get
            {
                return webViewURL;
            }
            set
            {
                // Skips the assignment and the notification when the value is unchanged, so
                // bindings are not refreshed for the same address.
                if (webViewURL == value || string.Equals(webViewURL, value, StringComparison.Ordinal))

                    return;

                webViewURL = value;
                OnPropertyChanged();
            }

        }
        private string IvfCreatorLink
        {
            get
            {
                return ivfCreatorLink;
            }
            set
            {
                if (ivfCreatorLink == value || string.Equals(ivfCreatorLink, value, StringComparison.Ordinal))

                    return;

                ivfCreatorLink = value;
                OnPropertyChanged();
            }
        }

        private string IvfQuestionnaireLink
        {
            get
            {
                return ivfQuestionnaireLink;
            }
            set
            {
                if (ivfQuestionnaireLink == value || string.Equals(ivfQuestionnaireLink, value, StringComparison.Ordinal))

                    return;

                ivfQuestionnaireLink = value;
                OnPropertyChanged();
            }
        }
        public bool Loading
        {
            get { return loading; }
            set
            {
                if (loading == value)
                    return;

                loading = value;
                OnPropertyChanged();
            }
        }

        public async Task ShareQuestionnaireLink()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(IvfQuestionnaireLink))
                {
                    // Does nothing when there is no share link; any failure is logged through
                    // AppCenterHelper and not rethrown.
                    await Microsoft.Maui.ApplicationModel.DataTransfer.Share.RequestAsync(new ShareTextRequest()
                    {
                        Uri = IvfQuestionnaireLink,
                        Title = "Fendavo"
                    });
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(QuestionnaireWebViewerPageViewModel), nameof(ShareQuestionnaireLink));
            }
        }

        /// <summary>
        /// Each read builds a new Command; this one shares the fetched file link, while
        /// ShareCommandQALink shares the treatment's share link.
        /// </summary>
        public ICommand ShareCommand
        {
            get { return new Command(async () => { await ShareQuestionnairePdfLink(); }); }
        }
        public ICommand ShareCommandQALink
        {
            get { return new Command(async () => { await ShareQuestionnaireLink(); }); }
        }

        public async Task ShareQuestionnairePdfLink()
        {
            try
            {
                var prId = CacheStorageHelper.SelectedProfileId();
                // QuestionnaireId is still null here if the web address had no "me?myId=" part.
                var fileResponse = await ServiceManager.Instance.MedicalRecordService.GetFileBySystemTags(prId, QuestionnaireId);
                // Loading is cleared once the fetch returns, before sharing; nothing in this class
                // sets it to true.
                Loading = false;
                if (!string.IsNullOrEmpty(fileResponse))
                {
                    await Microsoft.Maui.ApplicationModel.DataTransfer.Share.RequestAsync(new ShareTextRequest()
                    {
                        Uri = fileResponse,
                        Title = "Fendavo"
                    });
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(QuestionnaireWebViewerPageViewModel), nameof(ShareQuestionnairePdfLink));
            }
        }
    }
}
