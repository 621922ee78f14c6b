/*
 * Shows a dental DICOM file inside a web view by building the page address from navigation
 * parameters. OnNavigatedTo stores the record id, file URI and record details when all three
 * arrive, then picks the address. It uses the record's own FileUri when the record has a series
 * id, and otherwise inserts the file URI into a viewer page template. A reload URL passed in
 * replaces that address and forces the web view to reload. Closing returns the record id to the
 * previous page.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using IO.Swagger.Model;
using Prism.Navigation;
using ApiException = IO.Swagger.Client.ApiException;

namespace Fendavo.Mobile.Views.Dental;

public class DicomDentalViewerViewModel : ViewModelBase, INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// string.Format replaces {0} with the file URI, making it the value of the input query
    /// parameter.
    /// </summary>
    private string _baseUrl =
        "https://dicom-viewer.example/Explorer/dwv/viewers/simple/index.html?input={0}";

    private Guid _dentalRecordId;
    private string _fileUri;
    /// <summary>
    /// Starts as an empty response so the series id check below reads null, choosing the template
    /// path, when no record details were passed.
    /// </summary>
    FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse Model = new();
    public WebView webView;
    /// <summary>
    /// Kept across navigations once set; an empty value skips the reload step.
    /// </summary>
    string reloadURL = string.Empty;

    private string imageUrl = string.Empty;

    public string ImageUrl
    {
        get => imageUrl;
        set
        {
            if (string.Equals(imageUrl, value, System.StringComparison.Ordinal)) return;
            imageUrl = value;
            OnPropertyChanged(nameof(ImageUrl));
        }
    }

    private bool isVisible;
    public bool IsVisible
    {
        get => isVisible;
        set
        {
            if (isVisible == value) return;
            isVisible = value;
            OnPropertyChanged(nameof(IsVisible));
        }
    }

    /// <summary>
    /// Sends the record id back so the previous page can show the same record; the tracking event
    /// is recorded only after the back navigation completes.
    /// </summary>
    public ICommand CloseCommand => new Command(async () =>
    {
        await _navigationService.GoBackAsync(new NavigationParameters
        {
            { "dentalRecordId", _dentalRecordId }
        });
        AppCenterHelper.AddTrackEvent("Close button pressed from Dicom Dental Viewer Page");
    });
    
    public DicomDentalViewerViewModel(INavigationService navigation) : base(navigation)
    {
    }

    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        parameters.Add("ClassName", this);

        try
        {
            base.OnNavigatedFrom(parameters);
        }
        catch (Exception e)
        {
            AppCenterHelper.TrackCrashes(e, "DicomDentalViewerViewModel", "OnNavigatedFrom");
        }
    }


    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        try
        {
            // Read before anything else so a reload request is captured even when the other
            // parameters are absent.
            if (parameters != null && parameters.ContainsKey("reloadURL"))
            {
                var isRefresh = parameters["reloadURL"] as string;
                if (isRefresh is not null)
                    reloadURL = isRefresh;
            }

            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);

            // A Guid record id, a string file URI and a record details object must all be present;
            // if any is missing or of another type, the earlier id, URI and model are kept.
            if (parameters != null && parameters.ContainsKey("dentalRecordId"))
            {
                var id = parameters["dentalRecordId"];
                if (id is Guid)
                {
                    if (parameters.ContainsKey("fileUri"))
                    {
                        var fileUri = parameters["fileUri"] as string;
                        if (fileUri is not null && parameters.ContainsKey("medicalCaseRecord"))
                        {
                            var medicalCaseRecord =
                                parameters["medicalCaseRecord"] as FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse;
                            if (medicalCaseRecord is not null)
                            {
                                _dentalRecordId = (Guid)id;
                                _fileUri = fileUri;
                                Model = medicalCaseRecord;
                                ImageUrl = string.Format(_baseUrl, _fileUri);
                            }
                        }
                    }
                }
            }

            // Runs whenever a file URI string is passed, so its address replaces the one set in
            // the block above.
            if (parameters.ContainsKey("fileUri"))
            {
                var fileUri = parameters["fileUri"] as string;
                if (fileUri is not null)
                {
                    _fileUri = fileUri;
                    // The fallback overlay is shown only when there is no series id. With a series
                    // id, Model.FileUri is used directly as the address; otherwise the file URI is
                    // wrapped in the viewer URL.
                    IsVisible = Model.OrthancSeriesId is null;
                    if (Model.OrthancSeriesId is not null)
                    {
                        ImageUrl = string.Format(Model.FileUri);
                    }
                    else
                    {
                        ImageUrl = string.Format(_baseUrl, _fileUri);
                    }
                }
            }
            if (!string.IsNullOrEmpty(reloadURL))
            {
                // Clearing first makes the setter raise a change even when reloadURL equals the
                // current address, since equal values are ignored.
                ImageUrl = string.Empty;
                ImageUrl = reloadURL;
                // webView must have been assigned by the page; otherwise the exception is caught
                // and logged like any other failure here.
                webView.Reload();
            }
        }
        catch (Exception e)
        {
            AppCenterHelper.TrackCrashes(e, "DicomDentalViewerViewModel", "OnNavigatedTo");
        }
    }
}
