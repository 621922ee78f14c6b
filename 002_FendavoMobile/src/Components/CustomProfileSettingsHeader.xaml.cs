/*
 * Provides a profile-settings header control whose bindable properties carry the title, user name
 * and profile image, and which lets the user replace the profile picture and handles the back
 * button. The change-image command shows a translated action sheet on the last page of the
 * navigation stack. It then picks or captures a photo through the file picker service, updates
 * ImageSource and ImageBytes, and posts the file as multipart form data with the selected profile
 * id. The back handler looks at the modal stack first, then the control's own navigation stack,
 * and otherwise resets navigation to the dashboard. The picker, navigation service and translator
 * are set in the constructor, and both handlers rely on them.
 */
using System.Windows.Input;
using Fendavo.Mobile.Extensions;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Prism.Navigation;
using banditoth.MAUI.Multilanguage.Interfaces;

namespace Fendavo.Mobile.Components;

public partial class CustomProfileSettingsHeader : StackLayout
{
    #region Properties

    /// <summary>
    /// Expression-bodied, so every read constructs a new AccountsApi instance rather than reusing
    /// one.
    /// </summary>
    private AccountsApi _accountsApi => new AccountsApi();

    private IFilePickerService _imagePickerService;

    /// <summary>
    /// Most of these properties bind two-way, so values the control sets itself, such as a newly
    /// picked image, flow back to bound view-model properties.
    /// </summary>
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(CustomProfileSettingsHeader), string.Empty, BindingMode.TwoWay);
    public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(CustomProfileSettingsHeader), "icon.png", BindingMode.TwoWay);
    public static readonly BindableProperty ImageLoadingSourceProperty = BindableProperty.Create(nameof(ImageLoadingSource), typeof(string), typeof(CustomProfileSettingsHeader), "icon.png", BindingMode.TwoWay);
    public static readonly BindableProperty ErrorPlaceholderSourceProperty = BindableProperty.Create(nameof(ErrorPlaceholderSource), typeof(string), typeof(CustomProfileSettingsHeader), string.Empty, BindingMode.TwoWay);
    public static readonly BindableProperty LoadingPlaceholderSourceProperty = BindableProperty.Create(nameof(LoadingPlaceholderSource), typeof(string), typeof(CustomProfileSettingsHeader), string.Empty, BindingMode.TwoWay);
    /// <summary>
    /// No binding mode is given here, so ImageBytes uses the default mode instead of two-way.
    /// </summary>
    public static readonly BindableProperty ImageBytesProperty = BindableProperty.Create(nameof(ImageBytes), typeof(byte[]), typeof(CustomProfileSettingsHeader), null);
    public static readonly BindableProperty ImageHeightProperty = BindableProperty.Create(nameof(ImageHeight), typeof(double), typeof(CustomProfileSettingsHeader), 200d, BindingMode.TwoWay);
    public static readonly BindableProperty CanBeEditedProperty = BindableProperty.Create(nameof(CanBeEdited), typeof(bool), typeof(CustomProfileSettingsHeader), false, BindingMode.TwoWay);
    public static BindableProperty UserNameProperty = BindableProperty.Create(nameof(UserName), typeof(string), typeof(CustomProfileSettingsHeader), string.Empty, BindingMode.TwoWay);
    public static readonly BindableProperty FileStreamProperty = BindableProperty.Create(nameof(FileStream), typeof(Stream), typeof(CustomProfileSettingsHeader), null, BindingMode.TwoWay);

    #endregion

    #region Bindables And Commands

    /// <summary>
    /// Holds an edit-profile-image request; the setter raises PropertyChanged only when the new
    /// value is not equal to the current one.
    /// </summary>
    private FendavoMobApiServicesFeaturesAccountsEditProfileImageRequest _model = new FendavoMobApiServicesFeaturesAccountsEditProfileImageRequest();
    public FendavoMobApiServicesFeaturesAccountsEditProfileImageRequest Model
    {
        get => _model;
        set
        {
            if (Equals(_model, value))
                return;
            _model = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// A new Command wrapping ChangeImage is created on every read of this property.
    /// </summary>
    public ICommand ChangeImageCommand => new Command(async () => await ChangeImage());

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set
        {
            // The ordinal comparison means a change in letter case alone still counts as a change
            // and is stored. Equal values return early, so no redundant PropertyChanged is raised.
            if (string.Equals(Title, value, StringComparison.Ordinal))
                return;
            SetValue(TitleProperty, value);
            OnPropertyChanged();
        }
    }

    public string ImageSource
    {
        get => (string)GetValue(ImageSourceProperty);
        set
        {
            if (string.Equals(ImageSource, value, StringComparison.Ordinal))
                return;
            SetValue(ImageSourceProperty, value);
            OnPropertyChanged();
        }
    }

    public string ImageLoadingSource
    {
        get => (string)GetValue(ImageLoadingSourceProperty);
        set
        {
            if (string.Equals(ImageLoadingSource, value, StringComparison.Ordinal))
                return;
            SetValue(ImageLoadingSourceProperty, value);
            OnPropertyChanged();
        }
    }

    public string ErrorPlaceholderSource
    {
        get => (string)GetValue(ErrorPlaceholderSourceProperty);
        set
        {
            if (string.Equals(ErrorPlaceholderSource, value, StringComparison.Ordinal))
                return;
            SetValue(ErrorPlaceholderSourceProperty, value);
            OnPropertyChanged();
        }
    }

    public string LoadingPlaceholderSource
    {
        get => (string)GetValue(LoadingPlaceholderSourceProperty);
        set
        {
            if (string.Equals(LoadingPlaceholderSource, value, StringComparison.Ordinal))
                return;
            SetValue(LoadingPlaceholderSourceProperty, value);
            OnPropertyChanged();
        }
    }

    public byte[] ImageBytes
    {
        get => (byte[])GetValue(ImageBytesProperty);
        set
        {
            // Equals on arrays compares references, so a new array with identical bytes is still
            // stored and still raises PropertyChanged.
            if (Equals(ImageBytes, value))
                return;
            SetValue(ImageBytesProperty, value);
            OnPropertyChanged();
        }
    }

    public double ImageHeight
    {
        get => (double)GetValue(ImageHeightProperty);
        set
        {
            // Exact double comparison: any difference, however small, is written.
            if (ImageHeight == value)
                return;
            SetValue(ImageHeightProperty, value);
            OnPropertyChanged();
        }
    }

    public bool CanBeEdited
    {
        get => (bool)GetValue(CanBeEditedProperty);
        set
        {
            if (CanBeEdited == value)
                return;
            SetValue(CanBeEditedProperty, value);
            OnPropertyChanged();
        }
    }

    public string UserName
    {
        get => (string)GetValue(UserNameProperty);
        set
        {
            if (string.Equals(UserName, value, StringComparison.Ordinal))
                return;
            SetValue(UserNameProperty, value);
            OnPropertyChanged();
        }
    }

    public Stream FileStream
    {
        get => (Stream)GetValue(FileStreamProperty);
        set
        {
            // Streams are compared by reference, so only a different Stream object triggers an
            // update.
            if (Equals(FileStream, value))
                return;
            SetValue(FileStreamProperty, value);
            OnPropertyChanged();
        }
    }

    private readonly ITranslator translator1;
    private readonly INavigationService _navigationService;
    #endregion

    #region Constructor

    public CustomProfileSettingsHeader()
    {
        // Builds the XAML-defined children before the services are resolved.
        InitializeComponent();

        _imagePickerService = new FilePickerService();
        // Both services come from the application container; BackButtonPressed and ChangeImage use
        // them without null checks.
        _navigationService = App.RetrieveService<INavigationService>();
        translator1 = App.RetrieveService<ITranslator>();
    }

    #endregion

    #region Methods

    private async Task ChangeImage()
    {
        // The sheet is hosted by the last page on this control's navigation stack. Its cancel,
        // select-image and take-photo labels are all translated.
        var action = await Navigation.NavigationStack.LastOrDefault().DisplayActionSheet(string.Empty,
            translator1.GetTranslation("Cancel"), null,
            translator1.GetTranslation("SelectImage"),
            translator1.GetTranslation("TakePhoto"));

        // Stops when the sheet is dismissed with a null or empty result, or when the chosen text
        // equals TranslationResources.Translations.Cancel.
        if (!string.IsNullOrEmpty(action) && !action.Equals(TranslationResources.Translations.Cancel))
        {
            // Only an exact match with the translated select-image label picks from storage. Any
            // other remaining choice is treated as a camera capture.
            var type = action == translator1.GetTranslation("SelectImage") ? FilePickerService.TypeEnum.SelectImage : FilePickerService.TypeEnum.CameraImage;
            var image = await _imagePickerService.SelectPhoto(type);
            // A null result means nothing was picked or captured, so no properties change and no
            // upload happens.
            if (image != null)
            {
                // The preview and the bytes update before the upload is awaited, so the new image
                // appears even while the request is pending.
                ImageSource = image.FileSource;
                ImageBytes = image.FileBytes;
                // Wraps the picked file stream as a form-data part named "image" that carries the
                // file name and a generic octet-stream content type.
                var imageStream = new StreamContent(image.FileStream);
                imageStream.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data") { Name = "image", FileName = image.FileName };
                imageStream.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
                // The request body has two parts: the image, and an AccountId field holding the
                // selected profile id.
                var provider = new MultipartFormDataContent
                {
                    { imageStream, "image" },
                    { new StringContent(CacheStorageHelper.SelectedProfileId()), "AccountId" },
                };

                // Upload updated profileimage
                await ServiceManager.Instance.PersonService.UploadProfileImage(CacheStorageHelper.SelectedProfileId(),
                    provider);
                // After the upload, the cached picture is cleared and IsAPICallRequired is set to
                // true.
                CacheStorageHelper.ProfilePicture = string.Empty;
                CacheStorageHelper.IsAPICallRequired = true;
            }
        }
    }
    #endregion

    private async void BackButtonPressed(object sender, EventArgs e)
    {
        // Finds the first modal entry that is a NavigationPage, if there is one.
        var currentPage = Navigation
            ?.ModalStack
            ?.FirstOrDefault(x => x is NavigationPage);

        // Takes the root page of this control's own navigation stack as a fallback when no modal
        // NavigationPage applies.
        var currentPageInNavigationPage = Navigation
            ?.NavigationStack
            ?.FirstOrDefault();

        // A modal NavigationPage holding two or more pages is popped one level within that modal.
        if (currentPage != null && currentPage.Navigation.NavigationStack.Count > 1)
        {
            await currentPage.Navigation.PopAsync();
        }
        else if (currentPage?.Navigation?.NavigationStack?.Count == 1
                 && currentPage?.Navigation?.NavigationStack?.LastOrDefault() == this.ParentPage())
        {
            // When the modal holds exactly one page and it is the page containing this header, the
            // whole modal is dismissed.
            await Navigation.PopModalAsync();
        }
        else if (currentPage?.Navigation?.NavigationStack?.Count > 0)
        {
            // Reached when the modal's stack has pages but its top page is not this header's page;
            // pops this control's own navigation instead.
            await Navigation.PopAsync();
        }
        else if (currentPageInNavigationPage?.Navigation.NavigationStack.Count > 1)
        {
            // With no modal NavigationPage, pops within the root navigation when it holds more
            // than one page.
            await currentPageInNavigationPage.Navigation.PopAsync();
        }
        else
        {
            // Nothing can be popped, so the handler flags that an API call is required and
            // navigates with an absolute path, which Prism treats as a reset to
            // NavigationPage/Dashboard.
            CacheStorageHelper.IsAPICallRequired = true;
            await _navigationService.NavigateAsync("/NavigationPage/Dashboard");
        }
    }
}
