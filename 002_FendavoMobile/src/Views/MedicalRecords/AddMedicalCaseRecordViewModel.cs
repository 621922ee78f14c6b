/*
 * Backs the page that uploads a medical record file and can tag it with a vital sign.
 * OnNavigatedTo copies the case id, the vital sign code and the deep-link flag from navigation
 * parameters into Model and the flag properties, and the page fills FileStream, FileName and the
 * Model fields. SubmitCommand runs AddMedicalCaseRecord, which posts a multipart form and then
 * lists the account's files to find the new record's id by DisplayName. When a vital sign code and
 * a record id are both set, SaveTagging writes three vertices and three connections that link
 * profile, sign and record. SetTaggedInCommand uploads without going back and opens the
 * VitalSignTags page instead, while UserCanAct is false during uploads and tagging.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.MedicalRecordsServices;
using Fendavo.Mobile.Services.ObjectReferencesServices;
using Fendavo.Mobile.Services.VitalSignsSettings;
using Fendavo.Mobile.ViewModels;
using IO.Swagger.Model;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.MedicalRecords
{

    public class AddMedicalCaseRecordViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Every setter in this class raises this event through OnPropertyChanged, and
        /// CallerMemberName fills in the property name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged only when object.Equals finds the old and
        /// new values different, then returns whether it changed. For arrays and streams that
        /// comparison is by reference.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (object.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #region "Commands"

        #region "Propreties"

        /// <summary>
        /// Starts true. AddMedicalCaseRecord and SaveTagging set it false while their service calls
        /// run, and back to true when they finish or the upload reports failure.
        /// </summary>
        private bool _userCanAct = true;
        public bool UserCanAct
        {
            get => _userCanAct;
            set
            {
                if (_userCanAct == value)
                {
                    return;
                }

                _userCanAct = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Cancel command

        /// <summary>
        /// Submit - uploads the medical record file
        /// </summary>
        public ICommand SubmitCommand
        {
            get
            {
                // A new Command is built on each read. It awaits the upload with isSave true, so a
                // success also clears caches, may tag, and navigates back.
                return new Command(async () =>
                {
                    await AddMedicalCaseRecord();
                });
            }
        }
        #endregion

        /// <summary>
        /// DateOfRecord starts at the UTC time of construction, so the .Value reads and casts in
        /// the upload and tagging code succeed unless something sets it to null.
        /// </summary>
        private FendavoMobApiServicesFeaturesMedicalCasesAddMedicalCaseRecordRequest _model = new FendavoMobApiServicesFeaturesMedicalCasesAddMedicalCaseRecordRequest
        {
            DateOfRecord = DateTime.UtcNow
        };
        public FendavoMobApiServicesFeaturesMedicalCasesAddMedicalCaseRecordRequest Model
        {
            get
            {
                return _model;
            }
            set
            {
                if (object.Equals(_model, value))
                {
                    return;
                }
                _model = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Set to the UTC time at construction and not changed anywhere else in this class.
        /// </summary>
        private DateTime _maxDate = DateTime.UtcNow; public DateTime MaxDate
        {
            get => _maxDate;
            set
            {
                if (DateTime.Equals(_maxDate, value))
                {
                    return;
                }

                _maxDate = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Object.Equals on arrays compares references, so a new array with identical bytes still
        /// raises PropertyChanged. The upload reads FileStream, not these bytes.
        /// </summary>
        private byte[] _fileBytes; public byte[] FileBytes
        {
            get => _fileBytes;
            set
            {
                if (Object.Equals(_fileBytes, value))
                {
                    return;
                }

                _fileBytes = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Base name for the multipart file part. The upload appends a dot and Model.FileExtension,
        /// so "scan" with "pdf" is sent as "scan.pdf".
        /// </summary>
        private string _fileName; public string FileName
        {
            get => _fileName;
            set
            {
                if (String.Equals(_fileName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _fileName = value;
                OnPropertyChanged();
            }
        }

        private string _filePath; public string FilePath
        {
            get => _filePath;
            set
            {
                if (String.Equals(_filePath, value, StringComparison.Ordinal))
                {
                    return;
                }

                _filePath = value;
                OnPropertyChanged();
            }
        }

        private User _currentAccount; public User CurrentAccount
        {
            get => _currentAccount;
            set
            {
                if (Object.Equals(_currentAccount, value))
                {
                    return;
                }

                _currentAccount = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Id of the uploaded file, found by matching DisplayName after an upload.
        /// SaveTagging uses it as the record vertex id and in both record connections. It stays
        /// empty until a match is found.
        /// </summary>
        private string _recordId1 = string.Empty; public string recordId1
        {
            get => _recordId1;
            set
            {
                if (String.Equals(_recordId1, value, StringComparison.Ordinal))
                {
                    return;
                }

                _recordId1 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Read by the upload as the body of the file part. Disposing the form after the post also
        /// disposes the StreamContent wrapping this stream, so each upload needs a newly assigned
        /// stream.
        /// </summary>
        private Stream _FileStream; public Stream FileStream
        {
            get => _FileStream;
            set
            {
                if (Object.Equals(_FileStream, value))
                {
                    return;
                }

                _FileStream = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Profile id read from the cache once in the constructor. It is sent as AccountId and used
        /// to list files after an upload.
        /// </summary>
        private string _currentAccountId; public string CurrentAccountId
        {
            get => _currentAccountId;
            set
            {
                if (String.Equals(_currentAccountId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _currentAccountId = value;
                OnPropertyChanged();
            }
        }
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
        private readonly IAuthService AuthService;
        /// <summary>
        /// A non-empty value, together with a missing MedicalCaseId, sends the upload to the Inbox
        /// folder instead of a case. OnNavigatedTo sets it from either the VitalSignsAdded or the
        /// VitalSignCode parameter.
        /// </summary>
        private string _labEquipment = string.Empty; public string VitalSignsAdded
        {
            get => _labEquipment;
            set
            {
                if (String.Equals(_labEquipment, value, StringComparison.Ordinal))
                {
                    return;
                }

                _labEquipment = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// When it is set and a record id is found after a save, SaveTagging uses it as the vital
        /// sign vertex type and dictionary key. SetTaggedIn passes it on as DefaultVitalSign.
        /// </summary>
        private string _VitalSignCode = string.Empty; public string VitalSignCode
        {
            get => _VitalSignCode;
            set
            {
                if (String.Equals(_VitalSignCode, value, StringComparison.Ordinal))
                {
                    return;
                }
                _VitalSignCode = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set true by a non-empty DeepLinkLoad parameter and never reset in this class. Like
        /// VitalSignsAdded, it selects the Inbox upload when no case id is set.
        /// </summary>
        private bool _DeeplinkAdd = false; public bool DeeplinkAdd
        {
            get => _DeeplinkAdd;
            set
            {
                if (_DeeplinkAdd == value)
                {
                    return;
                }

                _DeeplinkAdd = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region "Constructors"

        /// <summary>
        /// Initialises the shared ServiceManager with the given helper before any command reaches
        /// its services. It also fixes CurrentAccountId to the profile selected at construction
        /// time.
        /// </summary>
        public AddMedicalCaseRecordViewModel(INavigationService navigation, IAuthService authService, IServiceHelper serviceHelper) : base(navigation)
        {
            AuthService = authService;
            ServiceManager.Instance.ServiceManagerIntialization(serviceHelper);
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();

            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Posts the file and the Model fields as multipart form data, then finds the new file's id
        /// by listing files. With isSave true (SubmitCommand) it also clears cache tags, runs
        /// SaveTagging when possible, and goes back with MedicalCaseId and OverViewReload. With
        /// isSave false (SetTaggedIn) it stops after the lookup. Exceptions are logged, not
        /// rethrown.
        /// </summary>
        private async Task AddMedicalCaseRecord(bool isSave = true)
        {
            try
            {
                // Stored for SaveTagging, which reads its EmailAddress.
                CurrentAccount = await AuthService.GetCurrentAccountBasicsAsync();
                UserCanAct = false;
                AppCenterHelper.AddTrackEvent("Import Data");

                var user = await AuthService.GetCurrentAccountBasicsAsync();
                try
                {
                    // prepare the file content
                    var streamContent = new StreamContent(FileStream);
                    streamContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                    {
                        Name = "file", // this is the parameter name in the post request
                        FileName = FileName + "." + Model.FileExtension // attach the real file name and extension
                    };
                    streamContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");

                    // With no case id, a vital sign or deep-link source sends the file to the
                    // Inbox folder; otherwise it goes under the case. With no case id and neither
                    // flag set, the else branch still runs, and Nullable ToString sends an empty
                    // MedicalCaseId.
                    if (Model.MedicalCaseId == null && (!string.IsNullOrEmpty(VitalSignsAdded) || DeeplinkAdd == true))
                    {
                        // DateOfRecord is sent as 24-hour "yyyy-MM-dd HH:mm:ss" text, so 9:05 pm
                        // appears as 21:05:00 in the time part. Note falls back to an empty
                        // string, so that part is always sent.
                        var formData = new MultipartFormDataContent
                        {  {new StringContent(CurrentAccountId), "AccountId" },
                            {new StringContent("Inbox"), "Foldername" },
                            {new StringContent(Model.DisplayName), "DisplayName" },
                            {new StringContent(Model.FileExtension), "FileExtension" },
                            {new StringContent(Model.DateOfRecord.Value.ToString("yyyy-MM-dd HH:mm:ss")), "DateOfRecord" },
                            {new StringContent(Model.Note ?? ""), "Note" },
                            {streamContent, "File" }
                        };
                        try
                        {
                            bool status = await ServiceManager.Instance.MedicalRecordService.UploadMedicalFile(formData);
                            // Blocks the calling thread for two seconds after the upload call,
                            // before the file listing is requested.
                            Thread.Sleep(2000);
                            if (status)
                            {
                                // A null case id lists files across the whole account. Every file
                                // whose DisplayName equals Model.DisplayName overwrites recordId1,
                                // so with duplicates the last one in the returned order wins. With
                                // no match, recordId1 keeps the value it already had.
                                Files[] files1 = await ServiceManager.Instance.MedicalRecordService.GetMedicalFiles(CurrentAccountId, null);
                                if (files1 != null && files1.Length > 0)
                                {
                                    foreach (Files oFile in files1)
                                    {
                                        if (oFile.DisplayName == Model.DisplayName)
                                        {
                                            recordId1 = oFile.Id;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A failed upload re-enables the page and returns before caches
                                // are cleared or navigation happens. The finally block still
                                // disposes the form.
                                UserCanAct = true;
                                return;
                            }

                        }
                        finally
                        {
                            // Disposing the form also disposes its parts, including the stream
                            // content and FileStream.
                            if (formData != null) ((IDisposable)formData).Dispose();
                        }
                    }
                    else
                    {
                        // Create the HTTP content stream
                        var formData = new MultipartFormDataContent
                        {  {new StringContent(CurrentAccountId), "AccountId" },
                            {new StringContent(Model.MedicalCaseId.ToString()), "MedicalCaseId" },
                            {new StringContent(Model.DisplayName), "DisplayName" },
                            {new StringContent(Model.FileExtension), "FileExtension" },
                            {new StringContent(Model.DateOfRecord.Value.ToString("yyyy-MM-dd HH:mm:ss")), "DateOfRecord" },
                            {new StringContent(Model.Note ?? ""), "Note" },
                            {streamContent, "File" }
                        };
                        try
                        {
                            bool status = await ServiceManager.Instance.MedicalRecordService.UploadMedicalFile(formData);
                            if (!status)
                            {
                                UserCanAct = true;
                                return;
                            }
                            // Cleared before the lookup, so no match leaves it empty and
                            // SaveTagging is skipped below.
                            recordId1 = string.Empty;
                            // Lists only this case's files; as above, the last DisplayName match
                            // wins.
                            Files[] files1 = await ServiceManager.Instance.MedicalRecordService.GetMedicalFiles(CurrentAccountId, Model.MedicalCaseId.ToString());
                            if (files1 != null && files1.Length > 0)
                            {
                                foreach (Files oFile in files1)
                                {
                                    if (oFile.DisplayName == Model.DisplayName)
                                    {
                                        recordId1 = oFile.Id;
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (formData != null) ((IDisposable)formData).Dispose();
                        }
                    }

                    // upload done so clear cached data for the next load
                    if (isSave)
                    {
                        Helper.CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("Dental");
                        Helper.CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("DentalParameters");
                        // SaveTagging links to recordId1, which each upload branch sets on a match.
                        if (!string.IsNullOrEmpty(VitalSignCode) && !string.IsNullOrEmpty(recordId1))
                        {
                            await SaveTagging();
                        }
                        // MedicalCaseId may be null here after an Inbox upload. OverViewReload
                        // true is passed back to the previous page.
                        var navParam = new NavigationParameters();
                        navParam.Add("MedicalCaseId", Model.MedicalCaseId);
                        navParam.Add("OverViewReload", true);
                        await _navigationService.GoBackAsync(navParam);
                        AppCenterHelper.AddTrackEvent("Succesfully Create a File");
                    }

                }
                catch (Exception ex)
                {
                    // Failures inside the upload block are logged and then fall through to
                    // re-enable the page.
                    AppCenterHelper.TrackCrashes(ex, "AddMedicalCaseRecordViewModel", "AddMedicalCaseRecord");
                }

                UserCanAct = true;
            }
            catch (Exception ex)
            {
                // Logs failures from the account lookups that run outside the inner block.
                AppCenterHelper.TrackCrashes(ex, "AddMedicalCaseRecordViewModel", "AddMedicalCaseRecord");
            }
        }

        public ICommand SetTaggedInCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await SetTaggedIn();
                });
            }
        }

        /// <summary>
        /// Uploads with isSave false, so it neither goes back nor runs SaveTagging. It then repeats
        /// the DisplayName lookup within Model.MedicalCaseId and opens VitalSignTags with the found
        /// id (empty if none, the last match if several). CreatedOn is DateOfRecord truncated to
        /// the minute, so 14:37:52 becomes 14:37:00. The new DateTime has Unspecified kind, which
        /// ToLocalTime treats as UTC before converting.
        /// </summary>
        private async Task SetTaggedIn()
        {
            await AddMedicalCaseRecord(false);
            var recordId = string.Empty;
            Files[] files = await ServiceManager.Instance.MedicalRecordService.GetMedicalFiles(CurrentAccountId, Model.MedicalCaseId.ToString());
            if (files != null && files.Length > 0)
            {
                foreach (Files oFile in files)
                {
                    if (oFile.DisplayName == Model.DisplayName)
                    {
                        recordId = oFile.Id;
                    }
                }
            }
            await _navigationService.NavigateAsync("VitalSignTags",
                        new NavigationParameters(){
                            { "VSType", "Records" },{ "VSTypeId", recordId },{ "CreatedOn", new DateTime(Model.DateOfRecord.Value.Year, Model.DateOfRecord.Value.Month,Model.DateOfRecord.Value.Day,Model.DateOfRecord.Value.Hour,Model.DateOfRecord.Value.Minute,0).ToLocalTime() },{ "DefaultVitalSign", VitalSignCode } });
        }

        /// <summary>
        /// Records the tag as a graph of three vertices. They are the selected profile (type User,
        /// with an Email property), the uploaded record (type Records, id recordId1, with a Time
        /// property holding the current local time as text), and a vital sign vertex whose id is a
        /// fresh Guid and whose type is VitalSignCode. Only when the service reports the vertices
        /// created does it add three connections: profile to sign, sign to record, and profile to
        /// record. It requires CurrentAccount to be set, and failures are logged.
        /// </summary>
        private async Task SaveTagging()
        {
            try
            {
                UserCanAct = false;
                ObjectReferencesServiceModel objectReferenceModel = new ObjectReferencesServiceModel();
                System.Collections.Generic.List<Vertex> vertexs = new System.Collections.Generic.List<Vertex>();
                System.Collections.Generic.List<Objectproperty> objectproperties = new System.Collections.Generic.List<Objectproperty>();
                Objectproperty oObjectproperty = new Objectproperty();
                Vertex oVertex = new Vertex();
                oVertex.vertexId = CacheStorageHelper.SelectedProfileId();
                oVertex.vertexType = "User";
                oVertex.createdOn = DateTime.Now;
                oObjectproperty.propertyKey = "Email";
                oObjectproperty.propertyValue = CurrentAccount.EmailAddress;
                objectproperties.Add(oObjectproperty);
                oVertex.objectProperties = objectproperties.ToArray();
                vertexs.Add(oVertex);

                oVertex = new Vertex();
                oVertex.vertexId = recordId1;
                oVertex.vertexType = "Records";
                // The cast throws if DateOfRecord is null, and the catch below logs that.
                oVertex.createdOn = (System.DateTime)Model.DateOfRecord;
                objectproperties = new System.Collections.Generic.List<Objectproperty>();

                oObjectproperty = new Objectproperty();
                oObjectproperty.propertyKey = "Time";
                oObjectproperty.propertyValue = DateTime.Now.ToString();
                objectproperties.Add(oObjectproperty);
                oVertex.objectProperties = objectproperties.ToArray();
                vertexs.Add(oVertex);

                // Holds the single code-to-Guid pair, so the connection step can look the new
                // vertex id up again.
                System.Collections.Generic.Dictionary<string, string> _vitalSigns = new System.Collections.Generic.Dictionary<string, string>();
                Guid lId = Guid.NewGuid();
                _vitalSigns.Add(VitalSignCode, lId.ToString());
                oVertex = new Vertex();
                oVertex.vertexId = lId.ToString();
                oVertex.vertexType = VitalSignCode;
                oVertex.createdOn = (System.DateTime)Model.DateOfRecord;
                objectproperties = new System.Collections.Generic.List<Objectproperty>();

                oObjectproperty = new Objectproperty();
                oObjectproperty.propertyKey = "VitalSign";
                oObjectproperty.propertyValue = VitalSignsModel.VitalSignCode(VitalSignCode);
                objectproperties.Add(oObjectproperty);

                oVertex.objectProperties = objectproperties.ToArray();
                vertexs.Add(oVertex);

                objectReferenceModel.vertices = vertexs.ToArray();

                var json = JsonConvert.SerializeObject(objectReferenceModel);
                // If creating the vertices fails, no connections are sent and the method only
                // re-enables the page.
                if (await ServiceManager.Instance.ObjectReferencesService.CreateObjectsReferences(objectReferenceModel))
                {
                    ObjectsConnectionsModel objectsConnectionsModel = new ObjectsConnectionsModel();
                    System.Collections.Generic.List<Vertexconnectionobject> objectConections = new System.Collections.Generic.List<Vertexconnectionobject>();
                    
                        Vertexconnectionobject oVertexconnection = new Vertexconnectionobject();

                        string val;
                        // Yields lId, which was added under the same key above.
                        _vitalSigns.TryGetValue(VitalSignCode, out val);
                        oVertexconnection = new Vertexconnectionobject();
                        oVertexconnection.vertexId = CacheStorageHelper.SelectedProfileId();
                        oVertexconnection.connectedVertexId = val;
                        objectConections.Add(oVertexconnection);

                        oVertexconnection = new Vertexconnectionobject();
                        oVertexconnection.vertexId = val;
                        oVertexconnection.connectedVertexId = recordId1;
                        objectConections.Add(oVertexconnection);

                        oVertexconnection = new Vertexconnectionobject();
                        oVertexconnection.vertexId = CacheStorageHelper.SelectedProfileId();
                        oVertexconnection.connectedVertexId = recordId1;
                        objectConections.Add(oVertexconnection);

                    objectsConnectionsModel.vertexConnectionObjects = objectConections.ToArray();

                    var json1 = JsonConvert.SerializeObject(objectsConnectionsModel);
                    await ServiceManager.Instance.ObjectReferencesService.CreateObjectsConnections(objectsConnectionsModel);
                }
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "AddMedicalCaseRecordViewModel", "SaveTagging");
                UserCanAct = true;
            }
        }

        #region INavigationAware
        /// <summary>
        /// Reads optional parameters, and applies each one only when it is present with a string
        /// value. MedicalCaseId must parse as a Guid; otherwise Model keeps its current case id.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters != null && parameters.ContainsKey("MedicalCaseId") == true)
            {
                var v1 = parameters["MedicalCaseId"] as string;
                Guid v2;
                if (v1 != null && Guid.TryParse(v1, out v2))
                {
                    Model.MedicalCaseId = v2;
                }
            }
            if (parameters != null && parameters.ContainsKey("VitalSignsAdded") == true)
            {
                var v1 = parameters["VitalSignsAdded"] as string;
                if (v1 != null)
                {
                    // Clearing first makes the setter raise PropertyChanged even when the same
                    // non-empty value arrives again, because the setter ignores equal values.
                    VitalSignsAdded = string.Empty;
                    VitalSignsAdded = v1;
                }
            }
            if (parameters != null && parameters.ContainsKey("VitalSignCode") == true)
            {
                var v1 = parameters["VitalSignCode"] as string;
                if (v1 != null)
                {
                    // Processed after VitalSignsAdded, so a VitalSignCode parameter overwrites
                    // VitalSignsAdded with the code.
                    VitalSignCode = v1;
                    VitalSignsAdded = v1;

                }
            }
            if (parameters != null && parameters.ContainsKey("DeepLinkLoad") == true)
            {
                var v1 = parameters["DeepLinkLoad"] as string;
                if (v1 != null && v1 != string.Empty)
                {
                    // Any non-empty DeepLinkLoad text counts; the value itself is not used.
                    DeeplinkAdd = true;

                }
            }

            // Passes this view model to the base handler under the ClassName key.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Declared async void with a catch, so failures in the base handler are logged instead of
        /// escaping.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "AddMedicalCaseRecordViewModel", "OnNavigatedFrom");
            }
        }
        #endregion
        #endregion
    }
}
