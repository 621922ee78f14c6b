/*
 * Backs a page where the user picks which vital signs belong to an observation, then saves that
 * choice as graph vertices and connections. OnNavigatedTo reads the navigation parameters and
 * loads the current account. It then calls GetVitalSignsList, which fills VSTagCollection with one
 * row per "VitalSign" edge and preselects rows from either a previously saved selection or a
 * default code. Tapping a row calls VitalSignItemSelected, and removing a chip calls
 * ClearSelecedVitalByOne; both keep the rows' Selected flags and the
 * SelectedVitalSignTagsCollection chips in step and adjust VitalSignsHeight in 36-unit steps.
 * Submit reads those chips and the vitalsignsList kept from loading, creates the object
 * references, then creates the connections, and navigates back with the chosen names.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.Messaging;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.ObjectReferencesServices;
using Fendavo.Mobile.Services.VitalSignsSettings;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using Prism.Mvvm;
using Prism.Navigation;
using Edge = Fendavo.Mobile.Services.VitalSignsSettings.VitalSignsModel.Edge;

namespace Fendavo.Mobile.Views.HealthParameters
{
    /// <summary>
    /// Declares its own PropertyChanged event; the OnPropertyChanged method below raises this
    /// event, and all property setters here notify through it.
    /// </summary>
    public class VitalSignTagsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region ViewModel Implementation

        private IServiceHelper _serviceHelper;
        private IAuthService _authService;
        /// <summary>
        /// Turns localization keys into display names while the vital sign rows are built.
        /// </summary>
        private readonly ITranslator translator1;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Set from the "VSTypeId" navigation parameter. Submit uses it as the id of the
        /// observation vertex, as the target of every connection, and as the source of the old
        /// connections it deletes.
        /// </summary>
        public string ObservationVSTypeId = string.Empty;
        /// <summary>
        /// Set from the "VSType" parameter and used as the vertex type of the observation vertex in
        /// Submit.
        /// </summary>
        public string ObservationVSType = string.Empty;
        /// <summary>
        /// Submit fills this with the chosen chip names joined by ", " and passes it back as
        /// "VitalSignsAdded" when navigating back.
        /// </summary>
        public string VitalSignsAdded = string.Empty;

        public string ImageURL = string.Empty;
        /// <summary>
        /// Code key from the "DefaultVitalSign" parameter. Its row is preselected and greyed out,
        /// and VitalSignItemSelected ignores taps on it.
        /// </summary>
        public string DefaultVitalSign = string.Empty;

        /// <summary>
        /// List of Vital Signs tags collection item
        /// </summary>
        private ObservableCollection<VitalSigns> vSTagCollection = new ObservableCollection<VitalSigns>();
        /// <summary>
        /// Selection Vital Signs tags collection item
        /// </summary>
        private ObservableCollection<VSTags> tagsList = new ObservableCollection<VSTags>();

        /// <summary>
        /// One chip per chosen vital sign. Submit iterates this collection, so it must mirror the
        /// rows whose Selected flag is true.
        /// </summary>
        private ObservableCollection<VSTags> selectedVitalSignTagsCollection = new ObservableCollection<VSTags>();

        /// <summary>
        /// Property that represents the User Model
        /// </summary>
        private User _CurrentAccount;
        /// <summary>
        /// CurrentAccount
        /// </summary>
        public User CurrentAccount
        {
            get => _CurrentAccount;
            set
            {
                if (Equals(_CurrentAccount, value)) return;
                _CurrentAccount = value;
                OnPropertyChanged(nameof(CurrentAccount));
            }
        }

        /// <summary>
        /// List of Vital Signs Tags collection item
        /// </summary>
        public ObservableCollection<VitalSigns> VSTagCollection
        {
            get => vSTagCollection;
            set
            {
                if (Equals(vSTagCollection, value)) return;
                vSTagCollection = value;
                // Raises change notifications for the two command properties as well. Both are
                // expression-bodied and build a new Command on every read, so a rebinding view
                // receives fresh command instances.
                OnPropertyChanged("ClearSelecedVitalSignByOne");
                OnPropertyChanged("VitalSignsItemSelected");
                OnPropertyChanged(nameof(VSTagCollection));
            }
        }

        /// <summary>
        /// Selection list of Vital Signs tags collection item
        /// </summary>
        public ObservableCollection<VSTags> TagsList
        {
            get => tagsList;
            set
            {
                if (Equals(tagsList, value)) return;
                tagsList = value;
                OnPropertyChanged(nameof(TagsList));
            }
        }

        /// <summary>
        /// Selection of Vital Signs tags collection item
        /// </summary>
        public ObservableCollection<VSTags> SelectedVitalSignTagsCollection
        {
            get => selectedVitalSignTagsCollection;
            set
            {
                if (Equals(selectedVitalSignTagsCollection, value)) return;
                selectedVitalSignTagsCollection = value;
                OnPropertyChanged("VitalSignsItemSelected");
                OnPropertyChanged("ClearSelecedVitalSignByOne");
                OnPropertyChanged(nameof(SelectedVitalSignTagsCollection));
            }
        }

        /// <summary>
        /// Height of the List in Vital Signs Tag View
        /// </summary>
        int vitalSignsHeight = 25;

        /// <summary>
        /// Starts at 25 and returns to 25 in ClearAll; every other change is a multiple of 36, one
        /// unit per chip row.
        /// </summary>
        public int VitalSignsHeight
        {
            get { return vitalSignsHeight; }
            set
            {
                if (vitalSignsHeight == value) return;
                vitalSignsHeight = value;
                OnPropertyChanged("VitalSignsItemSelected");
                OnPropertyChanged("ClearSelecedVitalSignByOne");
                OnPropertyChanged("VitalSignsHeight");
            }
        }

        /// <summary>
        /// Key Dictionary item
        /// </summary>
        private Dictionary<string, string> _vitalSignsSelectionList;

        /// <summary>
        /// Maps a vital sign code key to the vertex id of a previously saved selection. The keys
        /// preselect rows in GetVitalSignsList, and the values name the old connections Submit
        /// deletes. When it is null, the page counts as a new observation and Submit only creates.
        /// </summary>
        public Dictionary<string, string> VitalSignsSelectionList
        {
            get => _vitalSignsSelectionList;
            set
            {
                if (Equals(_vitalSignsSelectionList, value)) return;
                _vitalSignsSelectionList = value;
                OnPropertyChanged(nameof(VitalSignsSelectionList));
            }
        }

        /// <summary>
        /// Show Activity Indicate if loading
        /// </summary>
        private bool loading = false;
        /// <summary>
        /// Set during loading and saving so the view can show an activity indicator. Both methods
        /// clear it in their catch blocks as well.
        /// </summary>
        public bool Loading
        {
            get { return loading; }
            set
            {
                if (loading == value) return;
                loading = value;
                OnPropertyChanged(nameof(Loading));
            }
        }

        /// <summary>
        /// Date and Time for make Observation on Submit
        /// </summary>
        public DateTime createdOn;


        /// <summary>
        /// Only stores the injected services; all data loading waits for OnNavigatedTo.
        /// </summary>
        public VitalSignTagsViewModel(INavigationService navigation, IServiceHelper serviceHelper, IAuthService authService, ITranslator translator) : base(navigation)
        {
            _serviceHelper = serviceHelper;
            _authService = authService;
            this.translator1 = translator;
        }

        /// <summary>
        /// CallerMemberName supplies the calling member's name when no name is passed. The setters
        /// in this class pass names explicitly.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Assigns and notifies only when the value differs by Equals, and returns whether a change
        /// happened.
        /// </summary>
        bool SetProperty<T>(ref T storage, T value, [System.Runtime.CompilerServices.CallerMemberName] String propertyName = null)
        {
            if (Equals(storage, value))
            {
                return false;
            }

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        VitalSigns selectedItem;
        /// <summary>
        /// VitalSignsItemSelected acts on this value, not on its command parameter, so the row must
        /// be stored here before the command runs.
        /// </summary>
        public VitalSigns SelectedItem
        {
            get => selectedItem;
            set
            {
                if (Equals(selectedItem, value))
                {
                    return;
                }
                selectedItem = value;
                OnPropertyChanged("VitalSignsItemSelected");
                OnPropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Ignores its argument and toggles whatever SelectedItem currently holds. Every read
        /// builds a new Command, and GetVitalSignsList assigns one to each row.
        /// </summary>
        public ICommand VitalSignsItemSelected => new Command<object>((e) =>
        {
            VitalSignItemSelected(SelectedItem);
        });


        /// <summary>
        /// Builds a new command on every read. The command passes the chip it is bound to into
        /// ClearSelecedVitalByOne.
        /// </summary>
        public ICommand ClearSelecedVitalSignByOne => new Command<VSTags>(ClearSelecedVitalByOne);

        /// <summary>
        /// Clear Vital Signs Selected items
        /// </summary>
        public void ClearSelecedVitalByOne(VSTags vitalSigns)
        {
            foreach (var item in VSTagCollection)
            {
                if (item.VitalSignNames == vitalSigns.Name)
                {
                    item.Selected = false;
                }
            }
            SelectedVitalSignTagsCollection.Remove(vitalSigns);
            VitalSignsHeight -= 36;
        }

        /// <summary>
        /// Each parameter replaces the current field value only when it is present and has the
        /// expected type. Otherwise the field keeps its default: an empty string, null, or
        /// default(DateTime).
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                if (parameters.ContainsKey("VSType"))
                {
                    var vsTypeKey = parameters["VSType"] as string;
                    if (vsTypeKey != null)
                    {
                        ObservationVSType = vsTypeKey;
                    }
                }
                if (parameters != null && parameters.ContainsKey("DefaultVitalSign"))
                {
                    var defaultVitalSign = parameters["DefaultVitalSign"] as string;
                    // An empty string is ignored, so DefaultVitalSign stays empty and no default
                    // row is locked.
                    if (defaultVitalSign != null && !string.IsNullOrEmpty(defaultVitalSign))
                    {
                        DefaultVitalSign = defaultVitalSign;
                    }
                }
                if (parameters.ContainsKey("VSTypeId"))
                {
                    var vsTypeIdKey = parameters["VSTypeId"] as string;
                    if (vsTypeIdKey != null)
                    {
                        ObservationVSTypeId = vsTypeIdKey;
                    }
                }
                if (parameters.ContainsKey("VitalSignsSelected"))
                {
                    // The "as" cast yields null for any other type, and the previous selection
                    // list is then kept.
                    var vitalSignsList = parameters["VitalSignsSelected"] as Dictionary<string, string>;
                    if (vitalSignsList != null)
                    {
                        VitalSignsSelectionList = vitalSignsList;
                    }
                }
                if (parameters != null)
                {
                    if (parameters.ContainsKey("CreatedOn"))
                    {
                        var date = parameters["CreatedOn"];
                        // Accepted only as a boxed DateTime. Otherwise createdOn stays
                        // default(DateTime), and Submit stamps that value on every vertex.
                        if (date is DateTime)
                        {
                            DateTime result = (DateTime)date;
                            createdOn = result;
                        }
                    }
                }

            }

            // The account must be loaded first, because GetVitalSignsList requests the vital signs
            // by CurrentAccount.Id.
            CurrentAccount = await _authService.GetCurrentAccountBasicsAsync();
            await GetVitalSignsList();
            // Passes this instance to the base handler under the "ClassName" key.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Being async void, an exception here could not reach a caller, so it is reported through
        /// AppCenterHelper.TrackCrashes instead.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(VitalSignTagsViewModel), "OnNavigatedFrom");
            }
        }

        /// <summary>
        /// One selectable row. VitalSignNames is the display text, CodeKey ties the row to an edge
        /// node's code and to selection keys, and Selected tracks whether a chip exists for it.
        /// </summary>
        public class VitalSigns : BindableBase
        {
            private string _vitalSignNames;
            public string VitalSignNames
            {
                get => _vitalSignNames;
                set
                {
                    if (string.Equals(_vitalSignNames, value, StringComparison.Ordinal)) return;
                    _vitalSignNames = value;
                    OnPropertyChanged(nameof(VitalSignNames));
                }
            }

            private bool _selected;
            public bool Selected
            {
                get => _selected;
                set
                {
                    if (_selected == value) return;
                    _selected = value;
                    OnPropertyChanged(nameof(Selected));
                }
            }


            private bool _isEnable = true;
            /// <summary>
            /// Defaults to true. It is set to false only for the DefaultVitalSign row, so that row
            /// cannot be toggled from the view.
            /// </summary>
            public bool IsEnable
            {
                get => _isEnable;
                set
                {
                    if (_isEnable == value) return;
                    _isEnable = value;
                    OnPropertyChanged(nameof(IsEnable));
                }
            }

            /// <summary>
            /// Rows start with "greentick.png". Only the default row is switched to
            /// "greycheckbox.png".
            /// </summary>
            private string _imageSource = "greentick.png";

            public string ImageSource
            {
                get => _imageSource;
                set
                {
                    if (string.Equals(_imageSource, value, StringComparison.Ordinal)) return;
                    _imageSource = value;
                    OnPropertyChanged(nameof(ImageSource));
                }
            }

            /// <summary>
            /// A plain field without change notification. It is set once when the row is built and
            /// then used for matching by code.
            /// </summary>
            public string CodeKey;

            ICommand _vitalSignsImageItemSelected;
            /// <summary>
            /// Every row receives the page's VitalSignsItemSelected command, so a tap on any row
            /// routes to the same handler.
            /// </summary>
            public ICommand VitalSignsImageItemSelected
            {
                get => _vitalSignsImageItemSelected;
                set
                {
                    if (Equals(_vitalSignsImageItemSelected, value)) return;
                    _vitalSignsImageItemSelected = value;
                    OnPropertyChanged(nameof(VitalSignsImageItemSelected));
                }
            }
        }

        /// <summary>
        /// One chip for a chosen vital sign. Name is compared with row display names when
        /// deselecting, and codeKey becomes the vertex type and the dictionary key in Submit.
        /// </summary>
        public class VSTags : BindableBase
        {
            private string _codeKey;

            public string codeKey
            {
                get => _codeKey;
                set
                {
                    if (string.Equals(_codeKey, value, StringComparison.Ordinal)) return;
                    _codeKey = value;
                    OnPropertyChanged(nameof(codeKey));
                }
            }

            private string _name;
            public string Name
            {
                get => _name;
                set
                {
                    if (string.Equals(_name, value, StringComparison.Ordinal)) return;
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }

            ICommand _clearSelecedVitalByOneCommand;
            public ICommand ClearSelecedVitalByOneCommand
            {
                get => _clearSelecedVitalByOneCommand;
                set
                {
                    if (Equals(_clearSelecedVitalByOneCommand, value)) return;
                    _clearSelecedVitalByOneCommand = value;
                    OnPropertyChanged(nameof(ClearSelecedVitalByOneCommand));
                }
            }
        }

        /// <summary>
        /// Kept after loading so that Submit can look up each chosen code's raw node name.
        /// </summary>
        private List<Edge> vitalsignsList;
        /// <summary>
        /// Resolves each row name in this order: the translation of the first LocalizedInfo
        /// weblatekey of the entry whose Code matches the node code ignoring case; then node.name
        /// if there is no such entry, no key, or an empty translation; a "BloodPressure" tile then
        /// overrides both. Rows are appended to VSTagCollection without clearing it first.
        /// </summary>
        private async Task GetVitalSignsList()
        {
            try
            {
                Loading = true;
                vitalsignsList = await ServiceManager.Instance.VitalSignsSettingsService.GetVitalSigns(CurrentAccount.Id);
                if (vitalsignsList != null)
                {
                    foreach (var tags in vitalsignsList)
                    {
                        // Only edges whose Panelgroup equals "VitalSign" become rows; all other
                        // edges are skipped.
                        if (tags.node.Panelgroup == "VitalSign")
                        {
                            VitalSigns vS = new VitalSigns();
                            // The node's own code selects which of its VitalSigns entries supplies
                            // the localization key, compared case-insensitively.
                            var item = tags.node.VitalSigns.Find(x => string.Equals(x.Code, tags.node.code, StringComparison.InvariantCultureIgnoreCase));
                            if (item != null && item.LocalizedInfo.Count > 0)
                            {
                                if(item.LocalizedInfo[0].weblatekey != null && !string.IsNullOrEmpty(item.LocalizedInfo[0].weblatekey.ToString()))
                                {
                                    var localizationValue = this.translator1.GetTranslation(item.LocalizedInfo[0].weblatekey.ToString());
                                    if (!string.IsNullOrEmpty(localizationValue))
                                    {
                                        vS.VitalSignNames = localizationValue;
                                    }
                                    else 
                                    {
                                        vS.VitalSignNames = tags.node.name;
                                    }
                                }
                                else 
                                {
                                    vS.VitalSignNames = tags.node.name;
                                }
                            }
                            else
                            {
                                vS.VitalSignNames = tags.node.name;
                            }
                            // Applied after the name has been resolved, so blood pressure tiles
                            // always show the "BloodPressureHeartrate" translation.
                            if (tags.node.tileType == "BloodPressure")
                            {
                                vS.VitalSignNames = this.translator1.GetTranslation("BloodPressureHeartrate");
                            }
                            vS.CodeKey = tags.node.code;
                            vS.VitalSignsImageItemSelected = VitalSignsItemSelected;
                            VSTagCollection.Add(vS);
                        }
                    }
                }

                // A saved selection takes precedence. DefaultVitalSign is used only when no
                // selection list was passed, and in the saved-selection branch no row is disabled.
                if (VitalSignsSelectionList != null)
                {
                    foreach (var item in VitalSignsSelectionList)
                    {
                        // Matches the saved key against row codes with ordinal equality, unlike
                        // the case-insensitive lookup used while building names.
                        var Selecteditem = VSTagCollection.FirstOrDefault(x => x.CodeKey == item.Key);
                        Selecteditem.Selected = true;
                        SelectedVitalSignTagsCollection.Add(new VSTags()
                        {
                            Name = Selecteditem.VitalSignNames,
                            codeKey = Selecteditem.CodeKey,
                            ClearSelecedVitalByOneCommand = ClearSelecedVitalSignByOne
                        });

                        // With n chips and n > 1, the height becomes 36 × (n + 1). For example, 2
                        // chips give 108 and 3 give 144, while a single chip leaves the height at
                        // 25.
                        if (SelectedVitalSignTagsCollection.Count > 1)
                        {
                            VitalSignsHeight = 36 * (SelectedVitalSignTagsCollection.Count + 1);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(DefaultVitalSign))
                {
                    // Marks the default row as selected, not tappable, and greyed, then adds its
                    // chip.
                    var defaultVitalSign = VSTagCollection.FirstOrDefault(x => x.CodeKey == DefaultVitalSign);
                    defaultVitalSign.Selected = true;
                    defaultVitalSign.IsEnable = false;
                    defaultVitalSign.ImageSource = "greycheckbox.png";
                    SelectedVitalSignTagsCollection.Add(new VSTags()
                    {
                        Name = defaultVitalSign.VitalSignNames,
                        codeKey = defaultVitalSign.CodeKey,
                        ClearSelecedVitalByOneCommand = ClearSelecedVitalSignByOne
                    });
                    if (SelectedVitalSignTagsCollection.Count > 1)
                    {
                        VitalSignsHeight = 36 * (SelectedVitalSignTagsCollection.Count + 1);
                    }
                }
                // Errors during loading do not propagate: the catch clears Loading and logs the
                // exception, and any rows added before the failure remain.
                Loading = false;
            }
            catch (Exception e)
            {
                Loading = false;
                AppCenterHelper.TrackCrashes(e, nameof(VitalSignTagsViewModel), nameof(GetVitalSignsList));
            }
        }

        /// <summary>
        /// Vital Signs Tags Selected change the Image and create tags item
        /// </summary>
        public void VitalSignItemSelected(VitalSigns vitalSigns)
        {
            if (vitalSigns.CodeKey != DefaultVitalSign)
            {
                vitalSigns.Selected = !vitalSigns.Selected;
                if (vitalSigns.Selected)
                {
                    SelectedVitalSignTagsCollection.Add(new VSTags()
                    {
                        Name = vitalSigns.VitalSignNames,
                        codeKey = vitalSigns.CodeKey,
                        ClearSelecedVitalByOneCommand = ClearSelecedVitalSignByOne
                    });
                    if (SelectedVitalSignTagsCollection.Count > 3)
                    {
                        VitalSignsHeight = 36 * (SelectedVitalSignTagsCollection.Count - 2);
                    }
                    else if (SelectedVitalSignTagsCollection.Count == 3)
                    {
                        VitalSignsHeight = 36 * (SelectedVitalSignTagsCollection.Count - 1);
                    }
                }
                else
                {
                    // Searches a snapshot list by display name, so the removed chip is the first
                    // one whose Name equals this row's VitalSignNames.
                    var values = SelectedVitalSignTagsCollection.ToList().Find(x => x.Name == vitalSigns.VitalSignNames);
                    SelectedVitalSignTagsCollection.Remove(values);
                    // Shrinks only while more than 3 chips remain. For example, going from 5 to 4
                    // chips moves 108 to 72, which matches 36 × (4 − 2).
                    if (SelectedVitalSignTagsCollection.Count > 3)
                    {
                        VitalSignsHeight -= 36;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new command on every read. ClearAll contains no await, so it completes
        /// synchronously.
        /// </summary>
        public ICommand ClearAllCommand => new Command(async () => await ClearAll());

        /// <summary>
        /// Clear all selection and tags in Vital Signs
        /// </summary>
        private async Task ClearAll()
        {
            // Clears Selected on every row, including a disabled default row, whose IsEnable flag
            // and grey image stay as they are.
            foreach (var item in VSTagCollection)
            {
                item.Selected = false;
            }
            SelectedVitalSignTagsCollection.Clear();
            TagsList.Clear();
            VitalSignsHeight = 25;
        }

        public ICommand SubmitCommand => new Command(async () => await Submit());

        /// <summary>
        /// Save the Vital Signs selected
        /// </summary>
        private async Task Submit()
        {

            try
            {
                AppCenterHelper.AddTrackEvent("Submit pressed from Vital Signs Tags");
                Loading = true;
                ObjectReferencesServiceModel objectReferences = new ObjectReferencesServiceModel();
                List<Vertex> Vertex = new List<Vertex>();
                List<Objectproperty> objectProperties = new List<Objectproperty>();
                Objectproperty objectProperty = new Objectproperty();
                Vertex vertex = new Vertex();
                // The vertex id comes from the cached selected profile, while the Email value
                // comes from CurrentAccount.
                vertex.vertexId = CacheStorageHelper.SelectedProfileId(); ;
                vertex.vertexType = "User";
                vertex.createdOn = createdOn;
                objectProperty.propertyKey = "Email";
                objectProperty.propertyValue = CurrentAccount.EmailAddress;
                objectProperties.Add(objectProperty);
                vertex.objectProperties = objectProperties.ToArray();
                Vertex.Add(vertex);
                vertex = new Vertex();
                vertex.vertexId = ObservationVSTypeId;
                vertex.vertexType = ObservationVSType;
                vertex.createdOn = createdOn;
                objectProperties = new List<Objectproperty>();
                objectProperty = new Objectproperty();
                objectProperty.propertyKey = "Time";
                // Records the current local time formatted with the current culture. This is
                // separate from createdOn, which every vertex carries as createdOn.
                objectProperty.propertyValue = DateTime.Now.ToString();
                objectProperties.Add(objectProperty);
                vertex.objectProperties = objectProperties.ToArray();
                Vertex.Add(vertex);
                Dictionary<string, string> _vitalSigns = new Dictionary<string, string>();
                foreach (VSTags item in SelectedVitalSignTagsCollection)
                {
                    Guid id = System.Guid.NewGuid();
                    // Dictionary.Add throws if two chips share a codeKey. The catch below then
                    // logs the exception and nothing is sent.
                    _vitalSigns.Add(item.codeKey, id.ToString());
                    vertex = new Vertex();
                    vertex.vertexId = id.ToString();
                    vertex.vertexType = item.codeKey;
                    vertex.createdOn = createdOn;
                    objectProperties = new List<Objectproperty>();
                    objectProperty = new Objectproperty();
                    objectProperty.propertyKey = "VitalSign";
                    // Uses the exact node code from the loaded list, so the stored value is the
                    // untranslated node name, not the chip's display Name.
                    var value = vitalsignsList.Find(x => x.node.code == item.codeKey);
                    objectProperty.propertyValue = value.node.name;
                    objectProperties.Add(objectProperty);
                    vertex.objectProperties = objectProperties.ToArray();
                    Vertex.Add(vertex);

                    // Joins the chip display names. For example, chips "A" and "B" produce "A, B".
                    if (string.IsNullOrEmpty(VitalSignsAdded))
                    {
                        VitalSignsAdded = item.Name;
                    }
                    else 
                    {
                        VitalSignsAdded = VitalSignsAdded + ", " + item.Name;
                    }
                }
                objectReferences.vertices = Vertex.ToArray();
                var js = JsonConvert.SerializeObject(objectReferences);
                var response = false;
                // On a new observation, only creates. When editing, it first deletes the links
                // from the observation to each old vertex id and from the profile to the
                // observation, one call at a time and ignoring their results, and then creates the
                // new references.
                if (VitalSignsSelectionList == null)
                {
                    response = await ServiceManager.Instance.ObjectReferencesService.CreateObjectsReferences(objectReferences);
                }
                else
                {
                    foreach (var item in VitalSignsSelectionList)
                    {
                        await ServiceManager.Instance.ObjectReferencesService.DeleteObjectsConnectionsByIds(ObservationVSTypeId, item.Value);
                    }
                    await ServiceManager.Instance.ObjectReferencesService.DeleteObjectsConnectionsByIds(CacheStorageHelper.SelectedProfileId(), ObservationVSTypeId);
                    response = await ServiceManager.Instance.ObjectReferencesService.CreateObjectsReferences(objectReferences);
                }
                // Connections are sent only after the references were created. Each chip adds
                // profile → chip vertex and chip vertex → observation, and one final profile →
                // observation link follows; for example, 2 chips give 5 connections.
                if (response)
                {
                    ObjectsConnectionsModel objectsConnections = new ObjectsConnectionsModel();
                    List<Vertexconnectionobject> vertexconnectionobjects = new List<Vertexconnectionobject>();
                    Vertexconnectionobject vertexconnectionobject = new Vertexconnectionobject();

                    foreach (VSTags item in SelectedVitalSignTagsCollection)
                    {
                        // The keys were added from these same chips earlier in this call, so each
                        // lookup returns the id of that chip's new vertex.
                        _vitalSigns.TryGetValue(item.codeKey, out string value);
                        vertexconnectionobject = new Vertexconnectionobject();
                        vertexconnectionobject.vertexId = CacheStorageHelper.SelectedProfileId();
                        vertexconnectionobject.connectedVertexId = value;
                        vertexconnectionobjects.Add(vertexconnectionobject);
                        vertexconnectionobject = new Vertexconnectionobject();
                        vertexconnectionobject.vertexId = value;
                        vertexconnectionobject.connectedVertexId = ObservationVSTypeId;
                        vertexconnectionobjects.Add(vertexconnectionobject);
                    }
                    vertexconnectionobject = new Vertexconnectionobject();
                    vertexconnectionobject.vertexId = CacheStorageHelper.SelectedProfileId();
                    vertexconnectionobject.connectedVertexId = ObservationVSTypeId;
                    vertexconnectionobjects.Add(vertexconnectionobject);

                    objectsConnections.vertexConnectionObjects = vertexconnectionobjects.ToArray();
                    var connection = JsonConvert.SerializeObject(objectsConnections);
                    var responseConnection = await ServiceManager.Instance.ObjectReferencesService.CreateObjectsConnections(objectsConnections);
                    // Navigation back happens only when both create calls report success.
                    // Otherwise the page stays open and only Loading is cleared.
                    if (responseConnection)
                    {
                        NavigationParameters navigationparameters = new NavigationParameters();
                        navigationparameters.Add("VitalSignsAdded", VitalSignsAdded);
                        await _navigationService.GoBackAsync(navigationparameters);
                    }
                }
                Loading = false;
            }
            catch (Exception e)
            {
                Loading = false;
                AppCenterHelper.TrackCrashes(e, nameof(VitalSignTagsViewModel), "Submit");
            }
        }

        #endregion

    }
}
