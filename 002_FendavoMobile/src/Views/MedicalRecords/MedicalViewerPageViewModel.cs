/*
 * Shows one medical record file at a time, picked from a list, in an image, PDF or web viewer
 * chosen by the file's series id and extension. OnNavigatedTo reads the navigation parameters to
 * fill ViewerItemsList in one of three ways: from a passed file list, from a SignalR event id, or
 * by refreshing a single case record. It then calls Viewer and GetVitalSignsTaggedIn for the
 * chosen item. Viewer stores CurrentFileId, and the remove, download, move, edit and tag actions
 * all use that id to find the current file. PDF bytes are fetched with an authenticated HttpClient
 * and handed to the view through the ReloadWebview callback.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.MedicalRecordsServices;
using Fendavo.Mobile.Services.VitalSignsSettings;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Net.Http;
using FFImageLoading;
using FFImageLoading.Helpers;
using FFImageLoading.Config;
using System.IO;
using FFImageLoading.Maui;
using banditoth.MAUI.Multilanguage.Interfaces;
using Microsoft.Maui.Controls;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.MedicalRecords
{
    public class MedicalViewerPageViewModel : ViewModelBase, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises this class's own PropertyChanged event, with CallerMemberName supplying the
		/// calling property's name.
		/// </summary>
		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Uses object.Equals, so an equal value leaves the field untouched, raises nothing and
		/// returns false. The setters below check for that same case first and return early.
		/// </summary>
		private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
		{
			if (Equals(storage, value))
				return false;

			storage = value;
			OnPropertyChanged(propertyName);
			return true;
		}

		bool _loading;
		/// <summary>
		/// Set true while DownloadFile runs and reset to false on both its success path and its
		/// failure path.
		/// </summary>
		public bool Loading
		{
			get => _loading;
			set
			{
				if (_loading == value)
					return;

				_loading = value;
				OnPropertyChanged();
			}
		}
		/// <summary>
		/// Kept across navigations. Once a "reloadURL" parameter has set it, every later
		/// OnNavigatedTo reassigns BrowseFileUrl and reloads webView.
		/// </summary>
		private string reloadURL = string.Empty;
		/// <summary>
		/// OnNavigatedTo calls Reload on this field whenever reloadURL is non-empty, so the view
		/// has to assign it before such a navigation happens.
		/// </summary>
		public WebView webView;
		string _filenameviewertitle;
		public string FileNameViewerTitle
		{
			get => _filenameviewertitle;
			set
			{
				if (string.Equals(_filenameviewertitle, value, StringComparison.Ordinal))
					return;

				SetProperty(ref _filenameviewertitle, value);
			}
		}

		/// <summary>
		/// These two flags only ever change from false to true here, and OnNavigatedFrom uses them
		/// to pick which flag it passes back.
		/// </summary>
		bool _IsIVF;
		bool _IsIVFNewJourney;
		/// <summary>
		/// For each file, Viewer sets exactly one of the three visibility flags to true and the
		/// other two to false.
		/// </summary>
		bool _webviewervisibilty;
		public bool WebViewerVisibility
		{
			get => _webviewervisibilty;
			set
			{
				if (_webviewervisibilty == value)
					return;

				SetProperty(ref _webviewervisibilty, value);
			}
		}

		bool _imageviewervisibility;
		public bool ImageViewerVisibility
		{
			get => _imageviewervisibility;
			set
			{
				if (_imageviewervisibility == value)
					return;

				SetProperty(ref _imageviewervisibility, value);
			}
		}

		bool _pdfviewervisibility;
		public bool PdfViewerVisibility
		{
			get => _pdfviewervisibility;
			set
			{
				if (_pdfviewervisibility == value)
					return;

				SetProperty(ref _pdfviewervisibility, value);
			}
		}


		string _filenote;
		public string FileNote
		{
			get => _filenote;
			set
			{
				if (string.Equals(_filenote, value, StringComparison.Ordinal))
					return;

				SetProperty(ref _filenote, value);
			}
		}

		/// <summary>
		/// Maps each tag label to its id. GetVitalSignsTaggedIn builds it and sets it to null when
		/// the current file has no tags. It is passed to the tag page and to the delete popup.
		/// </summary>
		private Dictionary<string, string> VitalSignsSelectionList;


		string vitalSignsAdded = string.Empty;
		/// <summary>
		/// The tag labels joined with commas. For example, the keys "Weight" and "Pulse" give
		/// "Weight,Pulse". It is empty when there are no tags.
		/// </summary>
		public string VitalSignsAdded
		{
			get => vitalSignsAdded;
			set
			{
				if (string.Equals(vitalSignsAdded, value, StringComparison.Ordinal))
					return;

				vitalSignsAdded = value;
				OnPropertyChanged();
			}
		}
		DateTime createdOn;
		/// <summary>
		/// Set only on the MedicalItems path, from the selected file's DateOfRecord. SetTaggedIn
		/// passes it on with the seconds removed.
		/// </summary>
		public DateTime CreatedOn
		{
			get => createdOn;
			set
			{
				if (DateTime.Equals(createdOn, value))
					return;

				createdOn = value;
				OnPropertyChanged();
			}
		}

		ObservableCollection<Fendavo.Mobile.Services.MedicalRecordsServices.Files> originalMedicalFilesList = new ObservableCollection<Fendavo.Mobile.Services.MedicalRecordsServices.Files>();
		/// <summary>
		/// Holds the service Files objects that were passed in, not the viewer projections.
		/// MoveFile and EditRecord look up the current file here. Only the MedicalItems path fills
		/// it, so on the other paths MoveFile does nothing and EditRecord finds no file.
		/// </summary>
		ObservableCollection<Fendavo.Mobile.Services.MedicalRecordsServices.Files> OriginalMedicalFilesList
		{
			get => originalMedicalFilesList;
			set
			{
				if (Equals(originalMedicalFilesList, value))
					return;

				originalMedicalFilesList = value;
				OnPropertyChanged();
			}
		}
		ObservableCollection<MedicalViewerModel> _vieweritems = new ObservableCollection<MedicalViewerModel>();

		/// <summary>
		/// Each item is a display projection of one file, and its SelectedItemColor marks whether
		/// it is the current one. Items are appended here; the list is never cleared.
		/// </summary>
		public ObservableCollection<MedicalViewerModel> ViewerItemsList
		{
			get => _vieweritems;
			set
			{
				if (Equals(ViewerItemsList, value))
					return;

				SetProperty(ref _vieweritems, value);
			}
		}
		string _browseurl;
		public string BrowseFileUrl
		{
			get => _browseurl;
			set
			{
				if (string.Equals(_browseurl, value, StringComparison.Ordinal))
					return;

				SetProperty(ref _browseurl, value);
			}
		}

		string _browseimageurl;
		public string BrowseImageUrl
		{
			get => _browseimageurl;
			set
			{
				if(string.Equals(_browseimageurl, value, StringComparison.Ordinal))
					return;

				SetProperty(ref _browseimageurl, value);
			}
		}

		string currentFileId;
		public string CurrentFileId
		{
			get => currentFileId;
			set
			{
				if (string.Equals(currentFileId, value, StringComparison.Ordinal))
					return;

				currentFileId = value;
				OnPropertyChanged();
			}
		}

		Stream _browsepdfdocument;
		public Stream BrowsePdfDocumentUrl
		{
			get => _browsepdfdocument;
			set
			{
				if (Equals(_browsepdfdocument, value))
					return;

				SetProperty(ref _browsepdfdocument, value);
			}
		}

		string currentAccountId;
		public string CurrentAccountId
		{
			get => currentAccountId;
			set
			{
				if (string.Equals(currentAccountId, value, StringComparison.Ordinal))
					return;

				currentAccountId = value;
				OnPropertyChanged();
			}
		}
		/// <summary>
		/// Every read of this property creates a new Command. Every viewer item receives it as
		/// SelectedItemCommand, and the tapped MedicalViewerModel arrives as the parameter.
		/// </summary>
		public ICommand SwitchFileCommand =>
            new Command(
				(Item) =>
				{
					SwitchFileViewAction(Item);
				}
			);
		public ICommand RemoveFileCommand =>
			new Command(
				async () =>
				{
					await RemoveFile();
				}
			);
		public ICommand DownloadFileCommand =>
			new Command(
				async () =>
				{
					await DownloadFile();
				}
			);
		public ICommand MoveFileCommand =>
            new Command(
				async () =>
				{
					await MoveFile();
				}
			);
		/// <summary>
		/// Going back also triggers OnNavigatedFrom, which adds the return flags for the previous
		/// page.
		/// </summary>
		public ICommand CloseCommand =>
			new Command(
				async () =>
				{
					AppCenterHelper.AddTrackEvent("Close button pressed from Medical Records Viewer");
					await _navigationService.GoBackAsync();
				}
			);
		private readonly ITranslator translator1;
		/// <summary>
		/// The selected profile id is read from the cache once, here. It later identifies the
		/// account in the GetMedicalFiles call.
		/// </summary>
		public MedicalViewerPageViewModel(INavigationService navigation, IAuthService authService, IDownloadService downloadService, IPopupPageNavigation navigation1, ITranslator translator)
			: base(navigation)
		{
			CurrentAccountId = CacheStorageHelper.SelectedProfileId();

			_authService = authService;
			_downloadService = downloadService;
			popupNavigation = navigation1;
			translator1 = translator;

		}

		Models.User currentAccount;
		public Models.User CurrentAccount
		{
			get => currentAccount;
			set
			{
				if (Equals(currentAccount, value))
					return;

				currentAccount = value;
				OnPropertyChanged();
			}
		}

		HttpClient _httpClient;
		/// <summary>
		/// Replaced with a new instance on each call to GetAuthenticatedHttpClient. Viewer's PDF
		/// branch uses whichever instance was created last.
		/// </summary>
		public HttpClient httpClient
		{
			get => _httpClient;
			set
			{
				if (Equals(_httpClient, value))
					return;

				_httpClient = value;
				OnPropertyChanged();
			}
		}


		Action<Stream> reloadWebview;
		/// <summary>
		/// Supplied by the view. Viewer invokes it with the downloaded PDF stream; if it has not
		/// been set, the stream is not shown.
		/// </summary>
		public Action<Stream> ReloadWebview
		{
			get => reloadWebview;
			set
			{
				if (Equals(reloadWebview, value))
					return;

				reloadWebview = value;
				OnPropertyChanged();
			}
		}


		/// <summary>
		/// CurrentAccount is awaited before any branch that calls Viewer, because Viewer builds its
		/// HttpClient from CurrentAccount.AuthToken.
		/// </summary>
		public override async void OnNavigatedTo(INavigationParameters parameters)
		{

			if (parameters != null && parameters.ContainsKey("reloadURL") && parameters["reloadURL"] as string is string reloadURl)
			{
				this.reloadURL = reloadURl;
			}

			if (!string.IsNullOrEmpty(reloadURL))
			{
				// Clearing the value first means assigning the same URL again still counts as a
				// change and raises the notification.
				BrowseFileUrl = "";
				BrowseFileUrl = reloadURL;
				this.webView.Reload();
			}
			CurrentAccount = await _authService.GetCurrentAccountBasicsAsync();
            try
            {
					// Reset on every arrival, so RemoveFile and MoveFile add their file to an
					// empty shared list before opening their pages.
					CacheStorageHelper.FilesList = new List<Fendavo.Mobile.Services.MedicalRecordsServices.Files>();

					// This path loads a single record by the event id and shows it as the only new
					// item.
					if (parameters != null && parameters.ContainsKey("SignalRResult") && parameters["SignalRResult"] as Fendavo.Mobile.Services.VitalSignsSettings.VitalSignsModel.SignalRResult is Fendavo.Mobile.Services.VitalSignsSettings.VitalSignsModel.SignalRResult signalRResult)
					{
						await GetReminderDataForSignalR(signalRResult);
					}

					// When a page returns goBack set to true, this page also goes back and passes
					// goBack and OverViewReload on to the page before it.
					if (parameters != null && parameters.ContainsKey("goBack") && parameters["goBack"] is bool goBack)
					{
						if (goBack)
						{
							await _navigationService.GoBackAsync(new NavigationParameters
							{
								{
									"goBack", true
								},
								{
									"OverViewReload", true
								}
							});
						}
					}

					if (parameters != null && parameters.ContainsKey("IsIVF") && parameters["IsIVF"] is bool isIVF)
					{
						if (isIVF)
						{
							_IsIVF = isIVF;
						}
					}

					if (parameters != null && parameters.ContainsKey("VitalSignsAdded") && parameters["VitalSignsAdded"] as string is string vitalSignsAdded)
					{
						VitalSignsAdded = vitalSignsAdded;
					}

					if (parameters != null && parameters.ContainsKey("IsIVFNewJourney") && parameters["IsIVFNewJourney"] is bool isIVFNewJourney)
					{
						if (isIVFNewJourney)
						{
							_IsIVFNewJourney = isIVFNewJourney;
						}
					}

					// This path needs both a MedicalItems list and a SelectedFile of type Files.
					// It adds one viewer item per file and colors the item whose Id matches the
					// selected file as selected.
					if (parameters != null && parameters.ContainsKey("MedicalItems") && parameters["MedicalItems"] as ObservableCollection<Fendavo.Mobile.Services.MedicalRecordsServices.Files> is ObservableCollection<Fendavo.Mobile.Services.MedicalRecordsServices.Files> filesList)
					{
						if (parameters.ContainsKey("SelectedFile"))
						{
							var x = parameters["SelectedFile"];
							if (x is Fendavo.Mobile.Services.MedicalRecordsServices.Files File)
							{

								OriginalMedicalFilesList = filesList;
								foreach (Fendavo.Mobile.Services.MedicalRecordsServices.Files oMedical in filesList)
								{
									ViewerItemsList.Add(
										new MedicalViewerModel
										{
											Id = oMedical.Id,
											FileUrl = oMedical.FileUri,
											ImageUrl = oMedical.PreviewUri,
											DownloadUri = oMedical.DownloadUri,
											ViewUri = oMedical.ViewUri,
											DisplayFileName = oMedical.DisplayName,
											FileName = oMedical.FileName,
											FileNote = oMedical.Note,
											FileExtension = oMedical.FileExtension,
											SelectedItemCommand = SwitchFileCommand,
											OrthancSeriesId = oMedical.OrthancSeriesId,
											SelectedItemColor = File.Id == oMedical.Id ? "#43BFB5" : "#4e4e4e"
										}
									);
								}
								CreatedOn = File.DateOfRecord;
								// Opens the selected file and then loads its tags. The tag step
								// depends on CurrentFileId, which Viewer has just set.
								Viewer(ViewerItemsList.FirstOrDefault(vItem => vItem.Id == File.Id));
								await GetVitalSignsTaggedIn(File.Id);
							}
						}
					}

					// Fetches every file of the record's case again and rebuilds the viewer item
					// with the same Id from server data. The new item replaces the old one at the
					// same position; if no item has that Id, the list stays unchanged.
					if (parameters != null && parameters.ContainsKey("medicalCaseRecord") && parameters["medicalCaseRecord"] is object o)
					{
						if (o is Fendavo.Mobile.Services.MedicalRecordsServices.Files medicalCaseRecord)
						{
							var medicalFiles = await ServiceManager.Instance.MedicalRecordService.GetMedicalFiles(CurrentAccountId, medicalCaseRecord.MedicalCaseId.ToString());
							if (medicalFiles is Fendavo.Mobile.Services.MedicalRecordsServices.Files[] files && files != null)
							{
								var file = files.FirstOrDefault(vItem => vItem.Id == medicalCaseRecord.Id);
								var viewmodel = new MedicalViewerModel
								{
									Id = file.Id,
									FileUrl = file.FileUri,
									ImageUrl = file.PreviewUri,
									DownloadUri = file.DownloadUri,
									ViewUri = file.ViewUri,
									DisplayFileName = file.DisplayName,
									FileName = file.FileName,
									FileNote = file.Note,
									FileExtension = file.FileExtension,
									SelectedItemCommand = SwitchFileCommand,
									OrthancSeriesId = file.OrthancSeriesId,
									SelectedItemColor = medicalCaseRecord.Id == file.Id ? "#43BFB5" : "#4e4e4e"
								};
								int index = ViewerItemsList.ToList().FindIndex(s => s.Id == medicalCaseRecord.Id.ToString());
								if (index != -1)
								{
									ViewerItemsList[index] = viewmodel;
								}
								Viewer(ViewerItemsList.FirstOrDefault(vItem => vItem.Id == medicalCaseRecord.Id));
							}
						}
					}
			}
			catch (Exception ex)
            {
				AppCenterHelper.TrackCrashes(ex, "MedicalViewerPageViewModel", "OnNavigatedTo");
			}
			// Passes this view model to the base class under "ClassName" along with the incoming
			// parameters.
			parameters.Add("ClassName", this);
			base.OnNavigatedTo(parameters);
		}
		/// <summary>
		/// Only one return flag is added, checked in order: "Completed" for IVF, then
		/// "IVFNewJourney", otherwise "goBack". "ClassName" and "OverViewReload" are always added.
		/// </summary>
		public override async void OnNavigatedFrom(INavigationParameters parameters)
		{
			if (_IsIVF)
			{
				parameters.Add("Completed", true);
			}
			else if (_IsIVFNewJourney)
			{
				parameters.Add("IVFNewJourney", true);
			}
			else
			{
				parameters.Add("goBack", true);
			}

			parameters.Add("ClassName", this);
            parameters.Add("OverViewReload", true);

            base.OnNavigatedFrom(parameters);
			
		}

		/// <summary>
		/// Recolors every item so that only the tapped one shows the selected color. It then shows
		/// that file and reloads its tags.
		/// </summary>
		async Task SwitchFileViewAction(object Item)
		{

			var item = Item as MedicalViewerModel;

			foreach (MedicalViewerModel mItem in ViewerItemsList)
			{
				mItem.SelectedItemColor = item.Id == mItem.Id ? "#43BFB5" : "#4e4e4e";
			}

			Viewer(item);
			await GetVitalSignsTaggedIn(item.Id);
			
		}

		/// <summary>
		/// Looks up the record named by the event's eventId and adds it as a selected item, then
		/// shows it and loads its tags. Any failure is only tracked.
		/// </summary>
		private async Task GetReminderDataForSignalR(Fendavo.Mobile.Services.VitalSignsSettings.VitalSignsModel.SignalRResult signalRResult)
		{
			try
			{
                ObservableCollection<Fendavo.Mobile.Services.MedicalRecordsServices.Files> originalMedicalFilesList = new ObservableCollection<Fendavo.Mobile.Services.MedicalRecordsServices.Files>();
                var medicalCaseRecord = await ServiceManager.Instance.MedicalRecordService.GetMedicalRecordById(signalRResult.eventId);
                if (medicalCaseRecord is MedicalRecord medicalRecord && medicalRecord != null)
				{
					ViewerItemsList.Add(
									new MedicalViewerModel
									{
										Id = medicalRecord.id,
										FileUrl = medicalRecord.fileUri,
										ImageUrl = medicalRecord.previewUri,
										DownloadUri = medicalRecord.DownloadUri,
										ViewUri = medicalRecord.ViewUri,
										DisplayFileName = medicalRecord.displayName,
										FileName = medicalRecord.medicalCaseName,
										FileNote = medicalRecord.note,
										FileExtension = medicalRecord.fileExtension,
										SelectedItemCommand = SwitchFileCommand,
										OrthancSeriesId = medicalRecord.orthancSeriesId,
										SelectedItemColor = signalRResult.eventId == medicalRecord.id ? "#43BFB5" : "#4e4e4e"
									}
								);
					Viewer(ViewerItemsList.FirstOrDefault(vItem => vItem.Id == signalRResult.eventId));
					

					await GetVitalSignsTaggedIn(signalRResult.eventId);
				}
			}
			catch (Exception ex)
            {
				AppCenterHelper.TrackCrashes(ex, "MedicalViewerPageViewModel", "GetReminderDataForSignalR");
			}
		}

		/// <summary>
		/// Builds a fresh client with a Bearer header from CurrentAccount.AuthToken and a
		/// subscription key header. It also stores the client in httpClient for the PDF download in
		/// Viewer.
		/// </summary>
		public HttpClient GetAuthenticatedHttpClient()
		{
			httpClient = new HttpClient();
			httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", CurrentAccount.AuthToken);
			httpClient.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", "YOUR_APIM_SUBSCRIPTION_KEY");
			return httpClient;
		}
		/// <summary>
		/// A non-empty OrthancSeriesId always selects the web viewer, using ViewUri or FileUrl when
		/// ViewUri is empty. Otherwise the lower-cased extension decides. For example, "PNG"
		/// becomes "png", so the image viewer shows FileUrl. "dcm" and "stl" use ViewUri with no
		/// fallback. Any other extension uses the web viewer with the same ViewUri-then-FileUrl
		/// choice.
		/// </summary>
		async void Viewer(MedicalViewerModel oFile)
		{
			CurrentFileId = oFile.Id;
			FileNameViewerTitle = oFile.DisplayFileName;
			FileNote = oFile.FileNote;
			// FFImageLoading is given the new authenticated client on every call, so image
			// requests carry the current account's token.
			Configuration config = new Configuration
			{
				HttpClient = GetAuthenticatedHttpClient()
			};
			FFImageLoading.Helpers.ServiceHelper.GetService<IImageService>().Initialize(config);
			try
			{
				if(string.IsNullOrEmpty(oFile.OrthancSeriesId))
                {
					if (oFile.FileExtension.ToLowerInvariant() == "jpeg" ||
				oFile.FileExtension.ToLowerInvariant() == "jpg" ||
				oFile.FileExtension.ToLowerInvariant() == "png" ||
				oFile.FileExtension.ToLowerInvariant() == "tif" ||
				oFile.FileExtension.ToLowerInvariant() == "tiff" ||
				oFile.FileExtension.ToLowerInvariant() == "jfif")
					{
						ImageViewerVisibility = true;
						WebViewerVisibility = false;
						PdfViewerVisibility = false;
						BrowseImageUrl = oFile.FileUrl;
					}
					else if (oFile.FileExtension.ToLowerInvariant() == "pdf")
					{

						ImageViewerVisibility = false;
						PdfViewerVisibility = true;
						WebViewerVisibility = false;
						// The PDF is downloaded through the client stored a few lines above, and
						// the resulting stream goes to the view rather than to a property.
						var result = await httpClient.GetAsync(oFile.FileUrl);
						var PdfStream = await result.Content.ReadAsStreamAsync();
						ReloadWebview?.Invoke(PdfStream);

					}
					else if (oFile.FileExtension.ToLowerInvariant() == "dcm")
					{
						ImageViewerVisibility = false;
						PdfViewerVisibility = false;
						WebViewerVisibility = true;
						BrowseFileUrl = oFile.ViewUri;
					}
					else if (oFile.FileExtension.ToLowerInvariant() == "stl")
					{
						ImageViewerVisibility = false;
						PdfViewerVisibility = false;
						WebViewerVisibility = true;
						BrowseFileUrl = oFile.ViewUri;
					}

					else
					{
						try
						{
							ImageViewerVisibility = false;
							PdfViewerVisibility = false;
							WebViewerVisibility = true; 
							if (!string.IsNullOrEmpty(oFile.ViewUri))
							{
								BrowseFileUrl = oFile.ViewUri;
							}
							else
                            {
								BrowseFileUrl = oFile.FileUrl;
							}
						}
						catch (Exception ex)
                        {
							AppCenterHelper.TrackCrashes(ex, "MedicalViewerPageViewModel", "Viewer");
						}
					}

				}
				else if (!string.IsNullOrEmpty(oFile.OrthancSeriesId))
                {
					try
					{
						ImageViewerVisibility = false;
						WebViewerVisibility = true;
						PdfViewerVisibility = false;
						if (!string.IsNullOrEmpty(oFile.ViewUri))
						{
							BrowseFileUrl = oFile.ViewUri;
						}
						else
						{
							BrowseFileUrl = oFile.FileUrl;
						}
					}
					catch (Exception ex)
					{
						AppCenterHelper.TrackCrashes(ex, "MedicalViewerPageViewModel", "Viewer");
					}
				}
				else
				{
					await Application.Current.MainPage.DisplayAlert(null, translator1.GetTranslation("FileDoesNotExist"), translator1.GetTranslation("Ok"));
				}
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicalCaseRecordsListViewModel", "Viewer");
			}
		}

		public ICommand SetTaggedInCommand =>
			new Command(
				async () =>
				{
					await SetTaggedIn();
				}
			);

		/// <summary>
		/// Opens the tag page for this record. The time passed is CreatedOn with the seconds
		/// dropped and then converted with ToLocalTime. The new DateTime has an unspecified Kind,
		/// so .NET treats it as UTC. For example, 14:37:52 becomes 14:37:00 and is then shifted to
		/// local time.
		/// </summary>
		async Task SetTaggedIn()
		{
			await _navigationService.NavigateAsync("VitalSignTags", new NavigationParameters() { { "VSType", "Records" }, { "VSTypeId", CurrentFileId }, { "VitalSignsSelected", VitalSignsSelectionList }, { "CreatedOn", new DateTime(CreatedOn.Year, CreatedOn.Month, CreatedOn.Day, CreatedOn.Hour, CreatedOn.Minute, 0).ToLocalTime() } });
		}

        /// <summary>
        /// Labels become dictionary keys, so each label must be unique, because Add throws on a
        /// repeated key. Entries labelled "User" are skipped. With no results, both the map and the
        /// joined text are cleared.
        /// </summary>
        private async Task GetVitalSignsTaggedIn(string id)
		{
			List<Fendavo.Mobile.Services.ObjectReferencesServices.ObjectDatas> ObjectDatasList = await ServiceManager.Instance.ObjectReferencesService.GetVitalSignsTagged(id);
            if (ObjectDatasList != null && ObjectDatasList.Count > 0)
			{
                VitalSignsSelectionList = new Dictionary<string, string>();
                foreach (var item in ObjectDatasList)
                {
                    if (item.label != "User")
                    {
                        VitalSignsSelectionList.Add(item.label, item.id);
                    }
                }

                VitalSignsAdded = string.Join(",", VitalSignsSelectionList.Keys);
			}
			else
			{
				VitalSignsSelectionList = null;
				VitalSignsAdded = string.Empty;
			}
		}

		/// <summary>
		/// Puts a Files object that carries only the current Id and Selected into the shared
		/// FilesList. It then opens the delete popup with the current tag map. UserCanAct is false
		/// while the popup is being opened.
		/// </summary>
		private async Task RemoveFile()
		{
			try
			{
				UserCanAct = false;
                Fendavo.Mobile.Services.MedicalRecordsServices.Files filetoRemove = new Fendavo.Mobile.Services.MedicalRecordsServices.Files(null, null)
				{
					Id = CurrentFileId,
					Selected = true
				};

				CacheStorageHelper.FilesList.Add(filetoRemove);

				await popupNavigation.NavigateAsync("MedicalDeletePopUpPage", new NavigationParameters() { { "VitalSignsSelectionList", VitalSignsSelectionList } });

                UserCanAct = true;
            }
            catch (Exception ex)
            {
				AppCenterHelper.TrackCrashes(ex, "MedicalViewerPageViewModel", "RemoveFile");
			}
		}

        /// <summary>
        /// Looks up the current viewer item by CurrentFileId and downloads its DownloadUri with the
        /// account token. An OperationCanceledException is caught by the inner handler; the outer
        /// handler catches everything else and resets Loading.
        /// </summary>
        async Task DownloadFile()
        {
            try
            {
                Loading = true;

                MedicalViewerModel medicalViewerModel = ViewerItemsList.FirstOrDefault(ofile => ofile.Id == CurrentFileId);

                var progress = new Progress<double>(ReportProgress);
                var cancellationTokenSource = new System.Threading.CancellationTokenSource();

                try
                {
					string url = medicalViewerModel.DownloadUri;
					string fileName = "";
					// The extension is added only when the name does not already contain it. For
					// example, "scan" with "pdf" gives "scan.pdf", while "scan.pdf" is kept as it
					// is.
					if(medicalViewerModel.FileName.Contains(medicalViewerModel.FileExtension))
                    {
						fileName = medicalViewerModel.FileName;
					}
                    else
                    {
						fileName = medicalViewerModel.FileName + "." + medicalViewerModel.FileExtension;
					}

					await _downloadService.DownloadFileAsync(url, progress, cancellationTokenSource.Token, CurrentAccount.AuthToken, fileName );

					// The confirmation popup opens unless the cached setting says dialogs are
					// disabled.
					if (!CacheStorageHelper.IsDialogDisabled())
					{
						await popupNavigation.NavigateAsync("MedicalViewerPopup");
					}

				}
				catch (OperationCanceledException ex)
				{
					AppCenterHelper.TrackCrashes(ex, "MedicalViewerPageViewModel", "DownloadFile");
				}

                Loading = false;
            }
            catch (Exception ex)
            {
				Loading = false;
				AppCenterHelper.TrackCrashes(ex, "MedicalViewerPageViewModel", "DownloadFile");
				
			}
        }

        internal void ReportProgress(double value)
        {
            
        }

        private async void OnFileDownloaded(object sender, DownloadEventArgs e)
        {
            if (e.FileSaved)
            {
                await App.Current.MainPage.DisplayAlert("Fendavo", "File downloaded successfully, please find it under Internal Storage", translator1.GetTranslation("Ok"));
            }
            else
            {
                await App.Current.MainPage.DisplayAlert("Fendavo", "Something wrong happen while downloading the File, please try again later", translator1.GetTranslation("Ok"));
            }
        }


        /// <summary>
        /// Marks the current file as Selected and adds it to the shared FilesList, then opens
        /// MovingFilesPage. Nothing happens when no original file list was passed in.
        /// </summary>
        private async Task MoveFile()
		{
			if (OriginalMedicalFilesList != null && OriginalMedicalFilesList.Count > 0)
			{
				Fendavo.Mobile.Services.MedicalRecordsServices.Files MedicalFile = OriginalMedicalFilesList.FirstOrDefault(ofile => ofile.Id == CurrentFileId);

				MedicalFile.Selected = true;


				CacheStorageHelper.FilesList.Add(MedicalFile);
				await _navigationService.NavigateAsync("MovingFilesPage");
			}
		}

		/// <summary>
		/// Opens the edit page with the original Files object for the current id. UserCanAct is
		/// false while navigating, and navigation is skipped when no file matches.
		/// </summary>
		private async Task EditRecord()
		{
			UserCanAct = false;
			Fendavo.Mobile.Services.MedicalRecordsServices.Files MedicalFile = OriginalMedicalFilesList.FirstOrDefault(ofile => ofile.Id == CurrentFileId);

			if (MedicalFile != null)
			{
				await _navigationService.NavigateAsync("EditMedicalCaseRecord", new NavigationParameters() { { "medicalCaseRecord", MedicalFile } });
			}
			UserCanAct = true;
		}

		public ICommand EditCommand =>
			new Command(
				async () =>
				{
					await EditRecord();
				}
			);

		#region Services

		readonly IAuthService _authService;

		readonly IDownloadService _downloadService;
		
		readonly IPopupPageNavigation popupNavigation;

		#endregion

	}
}
