/*
 * Shows a profile header whose title, picture and placeholder paths, picture bytes, height and
 * edit flag are bindable properties, and lets the user replace the picture. ChangeImageCommand
 * runs ChangeImage. ChangeImage asks through an action sheet for gallery or camera and gets the
 * file from the picker service. It shows the file at once through ImageSource and ImageBytes, then
 * sends the bytes with the selected profile id to the accounts API. The dialog service and
 * translator come from App.RetrieveService in the constructor, and if the upload throws, the
 * earlier picture and bytes are put back.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.TranslationResources;

using IO.Swagger.Api;
using IO.Swagger.Model;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

using Prism.Services;

using banditoth.MAUI.Multilanguage.Interfaces;

namespace Fendavo.Mobile.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomProfileHeader : StackLayout
    {
        /// <summary>
        /// Bound one way, so values flow only from the source into the control; the default is an
        /// empty string.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(CustomProfileHeader), string.Empty,
                BindingMode.OneWay);

        /// <summary>
        /// Defaults to icon.png, so a header with nothing bound still has a picture path;
        /// ChangeImage replaces it with the picked file's source.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(CustomProfileHeader), "icon.png",
                BindingMode.OneWay);

        public static readonly BindableProperty ImageLoadingSourceProperty =
            BindableProperty.Create(nameof(ImageLoadingSource), typeof(string), typeof(CustomProfileHeader), "icon.png", BindingMode.OneWay);

        public static readonly BindableProperty ErrorPlaceholderSourceProperty =
            BindableProperty.Create(nameof(ErrorPlaceholderSource), typeof(string), typeof(CustomProfileHeader), string.Empty,
                                    BindingMode.OneWay);

        public static readonly BindableProperty LoadingPlaceholderSourceProperty =
            BindableProperty.Create(nameof(LoadingPlaceholderSource), typeof(string), typeof(CustomProfileHeader), string.Empty,
                                    BindingMode.OneWay);

        /// <summary>
        /// The only two-way property, so bytes set by ChangeImage are pushed back to the bound
        /// source; the null default means no picture bytes yet.
        /// </summary>
        public static readonly BindableProperty ImageBytesProperty =
            BindableProperty.Create(nameof(ImageBytes), typeof(byte[]), typeof(CustomProfileHeader), null,
                BindingMode.TwoWay);

        /// <summary>
        /// Defaults to 200 when nothing is bound.
        /// </summary>
        public static readonly BindableProperty ImageHeightProperty =
            BindableProperty.Create(nameof(ImageHeight), typeof(double), typeof(CustomProfileHeader), 200d,
                                    BindingMode.OneWay);

        public static readonly BindableProperty CanBeEditedProperty =
            BindableProperty.Create(nameof(CanBeEdited), typeof(bool), typeof(CustomProfileHeader), false,
                                    BindingMode.OneWay);

        /// <summary>
        /// Expression-bodied, so each access builds a new AccountsApi and no instance is kept
        /// between uploads.
        /// </summary>
        private AccountsApi _accountsApi => new AccountsApi();

        private IPageDialogService _pageDialogService;
        /// <summary>
        /// Built directly in the constructor rather than taken from the container like the dialog
        /// service.
        /// </summary>
        private IFilePickerService _imagePickerService;

        /// <summary>
        /// One request object reused across uploads; ChangeImage overwrites its Image and ApId
        /// before each call.
        /// </summary>
        private FendavoMobApiServicesFeaturesAccountsEditProfileImageRequest _model =
            new FendavoMobApiServicesFeaturesAccountsEditProfileImageRequest();

        public FendavoMobApiServicesFeaturesAccountsEditProfileImageRequest Model
        {
            get => _model;
            set
            {
                // An equal value, by reference or the model's own Equals, returns early and raises
                // no change notification.
                if (Equals(_model, value))
                {
                    return;
                }
                _model = value;

                OnPropertyChanged();
            }
        }

        public CustomProfileHeader()
        {
            InitializeComponent();

            _pageDialogService = App.RetrieveService<IPageDialogService>();
            _imagePickerService = new FilePickerService();
            translator1 = App.RetrieveService<banditoth.MAUI.Multilanguage.Interfaces.ITranslator>();
        }

        private readonly banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator1;

        /// <summary>
        /// A new Command is built on every read of the property, and its lambda runs as async void,
        /// so nothing awaits ChangeImage.
        /// </summary>
        public ICommand ChangeImageCommand => new Command(async () => { await ChangeImage(); });

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set
            {
                // Ordinal comparison, so strings differing only in case still count as a change
                // and are written.
                if (string.Equals(Title, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(TitleProperty, value);
                OnPropertyChanged();
            }
        }

        public string ImageSource
        {
            get => (string) GetValue(ImageSourceProperty);
            set
            {
                if (string.Equals(ImageSource, value, StringComparison.Ordinal))
                {
                    return;
                }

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
                {
                    return;
                }

                SetValue(ImageLoadingSourceProperty, value);
                OnPropertyChanged();
            }
        }

        public string ErrorPlaceholderSource
        {
            get => (string) GetValue(ErrorPlaceholderSourceProperty);
            set
            {
                if (string.Equals(ErrorPlaceholderSource, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(ErrorPlaceholderSourceProperty, value);
                OnPropertyChanged();
            }
        }

        public string LoadingPlaceholderSource
        {
            get => (string) GetValue(LoadingPlaceholderSourceProperty);
            set
            {
                if (string.Equals(LoadingPlaceholderSource, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(LoadingPlaceholderSourceProperty, value);
                OnPropertyChanged();
            }
        }

        public byte[] ImageBytes
        {
            get => (byte[]) GetValue(ImageBytesProperty);
            set
            {
                // Equals on byte arrays compares references, so a new array with the same contents
                // is still written and notified.
                if (Equals(ImageBytes, value))
                {
                    return;
                }

                SetValue(ImageBytesProperty, value);
                OnPropertyChanged();
            }
        }

        public double ImageHeight
        {
            get => (double) GetValue(ImageHeightProperty);
            set
            {
                // Exact double comparison; any different value, however small the difference, is
                // stored.
                if (ImageHeight == value)
                {
                    return;
                }

                SetValue(ImageHeightProperty, value);
                OnPropertyChanged();
            }
        }

        public bool CanBeEdited
        {
            get => (bool) GetValue(CanBeEditedProperty);
            set
            {
                if (CanBeEdited == value)
                {
                    return;
                }

                SetValue(CanBeEditedProperty, value);
                OnPropertyChanged();
            }
        }

        private async Task ChangeImage()
        {
            // Empty title, translated Cancel button, no destructive button and two choices; the
            // result is the text of the tapped button.
            var answer = await _pageDialogService.DisplayActionSheetAsync("",
                                                                          translator1.GetTranslation("Cancel"), null,
                                                                          translator1.GetTranslation("SelectImage"),
                                                                          translator1.GetTranslation("TakePhoto"));

            // A null or empty answer means the sheet closed without a choice; the answer is also
            // compared with the resource Cancel text.
            if (!string.IsNullOrEmpty(answer) && !answer.Equals(Translations.Cancel))
            {
                // Only an exact match with the translated SelectImage text picks the gallery;
                // every other answer that passed the check, such as TakePhoto, uses the camera.
                var type = answer == translator1.GetTranslation("SelectImage") ? FilePickerService.TypeEnum.Gallery
                    : FilePickerService.TypeEnum.Camera;

                var file = await _imagePickerService.SelectPhoto(type);

                // A null file leaves the picture, bytes and model unchanged.
                if (file != null)
                {
                    // The local preview and the bytes are set before the upload, so the new
                    // picture shows while the request runs; they are restored if it fails.
                    var previousSource = ImageSource;
                    var previousBytes = ImageBytes;
                    ImageSource = file.FileSource;
                    ImageBytes = file.FileBytes;
                    // Model.Image gets the same array reference that ImageBytes holds, not a copy.
                    Model.Image = ImageBytes;
                    // The id comes from the cached selection, so the upload targets whichever
                    // profile is currently selected.
                    Model.ApId = CacheStorageHelper.SelectedProfileId();
                    // The response is not inspected; an exception from the call restores the
                    // previous preview and bytes instead of leaving the async command lambda.
                    try
                    {
                        await _accountsApi.EditImageAsyncWithHttpInfo(Model);
                    }
                    catch (Exception)
                    {
                        // Setting these back notifies bindings again, and because ImageBytes is
                        // two-way the old bytes also return to the bound source; Model still holds
                        // the bytes of the failed upload.
                        ImageSource = previousSource;
                        ImageBytes = previousBytes;
                    }
                }
            }
        }
    }
}
