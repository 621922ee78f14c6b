/*
 * Backs a page that edits a profile's organ donation record. It loads the stored record through
 * ServiceManager.Instance.OrganDonations, spreads it over bindable flags, picker indexes and
 * display strings, and sends the edited values back when the user submits. The constructor fills
 * the gender and blood group picker lists and reads the current profile id, which both the load
 * and the save use. OnNavigatedTo takes a hepatitis type or transplant list returned from a child
 * page or, while Model.IsOrganDonor is still null, loads the record from the service. Commands
 * toggle the flags, open the child pages, or build a SaveRegistry in Submit.
 */
using System;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;
using Prism.Navigation;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Globalization;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using DryIoc.ImTools;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.OrganDonations;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Color = Microsoft.Maui.Graphics.Color;
using static Fendavo.Mobile.Services.OrganDonations.OrganDonations;

namespace Fendavo.Mobile.Views.OrganDonation
{
  public class EditOrganDonationViewModel:ViewModelBase,INotifyPropertyChanged
  {
    public new event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Every setter in the class raises its change through here, with CallerMemberName filling in
    /// the property name unless one is passed.
    /// </summary>
    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private OrganDonorsApi _organDonation
    {
      get { return new OrganDonorsApi(); }
    }


    /// <summary>
    /// Shows the hepatitis type selector. Only the load (when hasHepatitis is true) and
    /// HasHepatitisCom turn it on, together with HasHepatitis.
    /// </summary>
    private bool _isVisibleHepatitisType;

    public bool IsVisibleHepatitisType
    {
      get { return _isVisibleHepatitisType; }
      set
      {
        if (_isVisibleHepatitisType == value)
          return;
        _isVisibleHepatitisType = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Starts true. Each command action sets it false while it runs and true afterwards, so bound
    /// controls can be disabled during the action. Submit restores it even when the save throws.
    /// </summary>
    private bool _userCanAct = true;

    public bool UserCanAct
    {
      get { return _userCanAct; }
      set
      {
        if (_userCanAct == value)
          return;
        _userCanAct = value;
        OnPropertyChanged();
      }
    }

    private bool _isDonor;

    public bool IsDonor
    {
      get { return _isDonor; }
      set
      {
        if (_isDonor == value)
          return;
        _isDonor = value;
        // Also raises a change for DonorCommand, so a binding reads the command property again and
        // gets a fresh Command instance.
        OnPropertyChanged(nameof(DonorCommand));
        OnPropertyChanged();
      }
    }

    private bool _isRecipient;

    public bool IsRecipient
    {
      get { return _isRecipient; }
      set
      {
        if (_isRecipient == value)
          return;
        _isRecipient = value;
        OnPropertyChanged(nameof(RecipientCommand));
        OnPropertyChanged();
      }
    }

    private bool _hasCancer;

    public bool HasCancer
    {
      get { return _hasCancer; }
      set
      {
        if (_hasCancer == value)
          return;
        _hasCancer = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// The three hepatitis flags act as one three-way choice. The load and the three hepatitis
    /// commands each leave exactly one of them true.
    /// </summary>
    private bool _hasHepatitis;

    public bool HasHepatitis
    {
      get { return _hasHepatitis; }
      set
      {
        if (_hasHepatitis == value)
          return;
        _hasHepatitis = value;
        OnPropertyChanged();
      }
    }

    private bool _hasNotHepatitis;

    public bool HasNotHepatitis
    {
      get { return _hasNotHepatitis; }
      set
      {
        if (_hasNotHepatitis == value)
          return;
        _hasNotHepatitis = value;
        OnPropertyChanged();
      }
    }

    private bool _hasUnknownHepatitis;

    public bool HasUnknownHepatitis
    {
      get { return _hasUnknownHepatitis; }
      set
      {
        if (_hasUnknownHepatitis == value)
          return;
        _hasUnknownHepatitis = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Picker indexes use -1 for no selection. The load sets them from the stored record, and
    /// Submit maps them back to ids or enum values.
    /// </summary>
    private int _genderSelected = -1;

    public int GenderSelected
    {
      get => _genderSelected;
      set
      {
        if (_genderSelected == value)
          return;
        _genderSelected = value;
        OnPropertyChanged();
      }
    }

    private int _countrySelected = -1;

    public int CountrySelected
    {
      get => _countrySelected;
      set
      {
        if (_countrySelected == value)
          return;
        _countrySelected = value;
        OnPropertyChanged();
      }
    }

    private int _bloodGroupSelected = -1;

    public int BloodGroupSelected
    {
      get => _bloodGroupSelected;
      set
      {
        if (_bloodGroupSelected == value)
          return;
        _bloodGroupSelected = value;
        OnPropertyChanged();
      }
    }


    /// <summary>
    /// Comma-separated display text of the transplant names, rebuilt whenever the items are loaded
    /// or returned. For example, items named A and B give "A, B".
    /// </summary>
    private string _transplantsString;

    public string TransplantsString
    {
      get { return _transplantsString; }
      set
      {
        if (string.Equals(_transplantsString, value, StringComparison.Ordinal))
          return;
        _transplantsString = value;
        OnPropertyChanged();
      }
    }

    private string _hepatitisTypeString;

    public string HepatitisTypeString
    {
      get { return _hepatitisTypeString; }
      set
      {
        if (string.Equals(_hepatitisTypeString, value, StringComparison.Ordinal))
          return;
        _hepatitisTypeString = value;
        OnPropertyChanged();
      }
    }


    /// <summary>
    /// Text of the stored weight value, formatted with ToString, or empty when the record has no
    /// weight.
    /// </summary>
    private string _weight = "";

    public string Weight
    {
      get { return _weight; }
      set
      {
        if (string.Equals(_weight, value, StringComparison.Ordinal))
          return;
        _weight = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Background of the hepatitis type selector. The load and HasHepatitisCom switch it to another
    /// colour when hepatitis is set, and the other two hepatitis commands restore this starting
    /// value.
    /// </summary>
    private Color _enableColor = Color.FromArgb("#F6F6F6");

    public Color EnableColor
    {
      get { return _enableColor; }
      set
      {
        if (Equals(_enableColor, value))
          return;
        _enableColor = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Names shown in the country picker. Countries holds the matching models, and both are filled
    /// in the same loop so a position in one matches the same position in the other.
    /// </summary>
    private ObservableCollection<string> _countrySource = new ObservableCollection<string>();

    public ObservableCollection<string> CountrySource
    {
      get { return _countrySource; }
      set
      {
        if (Equals(_countrySource, value))
          return;
        _countrySource = value;
        OnPropertyChanged();
      }
    }

    private ObservableCollection<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponseCountryModel> _countries =
      new ObservableCollection<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponseCountryModel>();

    public ObservableCollection<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponseCountryModel> Countries
    {
      get { return _countries; }
      set
      {
        if (Equals(_countries, value))
          return;
        _countries = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Hepatitis types handed to the AddHepatitisType page and sent by Submit as userHepatitisType.
    /// A list returned through navigation parameters replaces it.
    /// </summary>
    private List<FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse.HepatitisTypesEnum> _hepatitis = new List<FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse.HepatitisTypesEnum>() ;

    public List<FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse.HepatitisTypesEnum> Hepatitis
    {
      get { return _hepatitis; }
      set
      {
        if (Equals(_hepatitis, value))
          return;
        _hepatitis = value;
        OnPropertyChanged();
      }
    }

    private List<string> _genderSource = new List<string>();

    public List<string> GenderSource
    {
      get => _genderSource;
      set
      {
        if (Equals(_genderSource, value))
          return;
        _genderSource = value;
        OnPropertyChanged();
      }
    }

    private List<string> _bloodGroupSource = new List<string>();

    public List<string> BloodGroupSource
    {
      get => _bloodGroupSource;
      set
      {
        if (Equals(_bloodGroupSource, value))
          return;
        _bloodGroupSource = value;
        OnPropertyChanged();
      }
    }


    /// <summary>
    /// Transplants picked so far. They are passed to AddTransplants, replaced by the list it
    /// returns, and sent by name in Submit.
    /// </summary>
    private List<FendavoMobApiServicesFeaturesOrgansGetOrgansResponseItem> _transplantsItems =
      new List<FendavoMobApiServicesFeaturesOrgansGetOrgansResponseItem>();

    public List<FendavoMobApiServicesFeaturesOrgansGetOrgansResponseItem> TransplantsItems
    {
      get { return _transplantsItems; }
      set
      {
        if (Equals(_transplantsItems, value))
          return;
        _transplantsItems = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Save request that mainly serves as a fallback store. IsOrganDonor being set marks that a
    /// child page was opened, and CountryId and Gender back up the pickers in Submit.
    /// </summary>
    private FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest _model = new FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest();

    public FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest Model
    {
      get { return _model; }
      set
      {
        if (Equals(_model, value))
          return;
        _model = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Stored record as read from the service. It is kept for its enum values, country id and organ
    /// list, which AddTransplants receives.
    /// </summary>
    private FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse _getInfo = new FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse();

    public FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse GetInfo
    {
      get { return _getInfo; }
      set
      {
        if (Equals(_getInfo, value))
          return;
        _getInfo = value;
        OnPropertyChanged(); 
      }
    }

    /// <summary>
    /// Hepatitis type names the user already chose, passed to AddHepatitisType alongside Hepatitis.
    /// </summary>
    private List<string> _userHepatitisType = new List<string>();

    public List<string> userHepatitisType
    {
      get { return _userHepatitisType; }
      set
      {
        if (Equals(_userHepatitisType, value))
          return;
        _userHepatitisType = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Fills the picker sources before the view binds, then reads the selected profile id that the
    /// load and the save are keyed on.
    /// </summary>
    public EditOrganDonationViewModel(INavigationService navigation):base(navigation)
    {
      GetBloodGroup();
      GetGender();
      CurrentAccountId = CacheStorageHelper.SelectedProfileId();
    }

    /// <summary>
    /// Adds this view model under "ClassName" before the base handler runs. Any exception is
    /// reported to AppCenterHelper instead of leaving the async void method.
    /// </summary>
    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
      try
      {
        parameters.Add("ClassName", this);
        base.OnNavigatedFrom(parameters);
      }
      catch (System.Exception ex)
      {
        AppCenterHelper.TrackCrashes(ex, "EditOrganDonationViewModel", "OnNavigatedFrom");
      }
    }

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
      
      parameters.Add("ClassName", this);
      base.OnNavigatedTo(parameters);
      // A child page's result replaces the list and its display text. The method then returns, so
      // the stored record is not loaded again over the user's edits.
      if (parameters != null && parameters.ContainsKey("hepatitisTypeNameList"))
      {
        var hepatitisTypelist = parameters["hepatitisTypeNameList"] as List<FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse.HepatitisTypesEnum>;
        if (hepatitisTypelist != null)
        {
          Hepatitis = hepatitisTypelist;
          HepatitisTypeString = string.Join(", ", hepatitisTypelist);
          return;
        }
      }
      if (parameters != null && parameters.ContainsKey("transplants"))
      {
        var transplants = parameters["transplants"] as List<FendavoMobApiServicesFeaturesOrgansGetOrgansResponseItem>;
        if (transplants != null)
        {
          TransplantsItems = transplants;
          TransplantsString=string.Join(", ", transplants.Select(x=>x.Name).ToList());
          return;
        }
      }
      // IsOrganDonor is null until HepatitisType or Transplants sets it before opening a child
      // page. The service load therefore runs on first arrival and is skipped when coming back
      // from those pages.
      if (Model.IsOrganDonor == null)
      {
        OrganDonations.OrganDonation resultOrg = await ServiceManager.Instance.OrganDonations.TransplantRegistry(CurrentAccountId);
        if (resultOrg != null)
        {
          try
          {
            // Clearing first keeps a second load from appending duplicates to the lists refilled
            // below.
            Countries.Clear();
            CountrySource.Clear();
            TransplantsItems.Clear();
            Hepatitis.Clear();
            GetInfo.IsOrganDonor = resultOrg.isOrganDonor;
            GetInfo.IsOrganRecipient = resultOrg.isOrganRecipient;
            // The gender arrives untyped and is matched by its text. "1" maps to Male, "2" to
            // Female, and null or anything else to the enum's default.
            if (resultOrg.gender != null && resultOrg.gender.ToString() == "1")
              GetInfo.Gender = FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse.GenderEnum.Male;
            else if (resultOrg.gender != null && resultOrg.gender.ToString() == "2")
              GetInfo.Gender = FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse.GenderEnum.Female;
            else
              GetInfo.Gender = default(FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse.GenderEnum);
            GetInfo.Weight = resultOrg.weight != null ? (double)resultOrg.weight.value : (double?)null;
            GetInfo.BloodGroup = (FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse.BloodGroupEnum)
              resultOrg.bloodGroup;
            // The country id is parsed only when present. A value that is not a Guid throws, and
            // the catch below stops the load and leaves the page.
            if (resultOrg.countryId != null)
              GetInfo.CountryId = new Guid(resultOrg.countryId.ToString());
            GetInfo.Countries = resultOrg.countries;
            GetInfo.HasCancer = resultOrg.hasCancer;
            GetInfo.HasHepatitis = resultOrg.hasHepatitis;
            // Fills the model list and the name list in one pass, so index i in CountrySource
            // names Countries[i].
            foreach (FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponseCountryModel countr in
                     resultOrg.countries)
            {
              Countries.Add(countr);
              CountrySource.Add(countr.Name);
            }

            // Organ names become organ models in GetInfo.Organs, which Transplants passes on as
            // "organlist". The stored transplants become the items already picked.
            GetInfo.Organs = new List<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponseOrganModel>();
            foreach (string organ in resultOrg.organsList)
              GetInfo.Organs.Add(new FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponseOrganModel()
              {
                Name = organ
              });
            foreach (object obj in resultOrg.transplants)
              TransplantsItems.Add(
                new FendavoMobApiServicesFeaturesOrgansGetOrgansResponseItem() { Name = (string)obj });
            TransplantsString = string.Join(", ", TransplantsItems.Select(x => x.Name).ToList());


            // The picker index is the enum's integer value minus one. For example, a blood group
            // with value 3 selects index 2, and Submit adds the one back for gender.
            BloodGroupSelected =
              GetInfo.BloodGroup == null ? -1 : (int)GetInfo.BloodGroup - 1;
            GenderSelected =
              GetInfo.Gender == null ? -1 : (int)GetInfo.Gender - 1;
            // Index of the first country whose Id equals the stored id, or -1 when the record has
            // no country id.
            CountrySelected = GetInfo.CountryId != null
              ? Countries.IndexOf(Countries
                .FindFirst(x =>
                  x.Id.Equals(GetInfo.CountryId)))
              : -1;


            HasCancer = resultOrg.hasCancer;
            // Maps the stored three-way value onto the flags: false means no, true means yes plus
            // the visible type selector and its colour, and null means unknown.
            if (resultOrg.hasHepatitis == false)
              HasNotHepatitis = true;
            else if (resultOrg.hasHepatitis == true)
            {
              HasHepatitis = resultOrg.hasHepatitis;
              IsVisibleHepatitisType = true;
              EnableColor = Color.FromArgb("#FFFFFF");
            }
            else
              HasUnknownHepatitis = true;
            IsDonor = resultOrg.isOrganDonor;
            IsRecipient = resultOrg.isOrganRecipient;

            if (resultOrg.userHepatitisType != null)
            {
              foreach (string hepType in resultOrg.userHepatitisType)
              {
                userHepatitisType.Add(hepType);
              }

              // The display text comes from the user's stored types, not from the Hepatitis list
              // filled below.
              HepatitisTypeString = string.Join(", ", resultOrg.userHepatitisType);
            }

            if (resultOrg.hepatitisTypes.Count > 0)
            {
              foreach (string hepatit in resultOrg.hepatitisTypes)
              {
                FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse.HepatitisTypesEnum
                  hepatitisType;
                // Only names that Enum.TryParse accepts are added. Any other string is dropped
                // without an error.
                if (Enum.TryParse(hepatit, out hepatitisType))
                  Hepatitis.Add(hepatitisType);
              }
            }


            // The request is rebuilt only when a country id is present; otherwise the existing
            // Model stays. The enum casts below carry the integer value across from the details
            // type to the request type.
            if (resultOrg.countryId != null)
              Model = new FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest()
              {
                CountryId = new Guid((string)resultOrg.countryId),
                Weight = resultOrg.weight != null ? (double)resultOrg.weight.value : (double?)null
              };
            // Weight shows the stored number as text, for example 72.5 becomes "72.5" in a culture
            // that uses a dot.
            Weight = resultOrg.weight != null ? resultOrg.weight.value.ToString() : "";
            if (resultOrg.gender != null)
              Model.Gender = (FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest.GenderEnum)GetInfo.Gender;
            if (resultOrg.bloodGroup != null)
              Model.BloodGroup =
                (FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest.BloodGroupEnum)GetInfo.BloodGroup;
          }
          catch (System.Exception e)
          {
            // Any failure while mapping is reported and the page is left, so a partly filled form
            // is not shown.
            AppCenterHelper.TrackCrashes(e, "EditOrganDonationViewModel", "OnNavigatedTo");
            await _navigationService.GoBackAsync();
          }
        }
      }
    }

    /// <summary>
    /// Each read creates a new Command. The IsDonor and IsRecipient setters raise a change for
    /// their command so the binding reads it again.
    /// </summary>
    public ICommand DonorCommand => new Command(() => Donor());
      private async Task HepatitisType()
      {
        // Storing IsDonor in Model.IsOrganDonor makes it non-null, which keeps OnNavigatedTo from
        // reloading the record when this page shows again.
        UserCanAct = false;
        Model.IsOrganDonor = IsDonor;
        await _navigationService.NavigateAsync("AddHepatitisType", new NavigationParameters()
        {
          { "hepatitisType", Hepatitis },
          {"userHepatitisType",userHepatitisType}
        }
        );
        UserCanAct = true;
      }

      private async Task Transplants()
      {
        UserCanAct = false;
        // Same marker as in HepatitisType, so coming back from AddTransplants only applies the
        // returned list.
        Model.IsOrganDonor = IsDonor;
        await _navigationService.NavigateAsync("AddTransplants", new NavigationParameters()
          {
            { "transplants", TransplantsItems },
            { "organlist", GetInfo.Organs }
          }
        );
        UserCanAct = true;
      }

      private void HasCancerCom()
      {
        // Both UserCanAct changes happen inside one synchronous call, so they are raised back to
        // back around the flag change.
        UserCanAct = false;
        HasCancer = true;
        UserCanAct = true;
      }

      private void HasNotCancer()
      {
        UserCanAct = false;
        HasCancer = false;
        UserCanAct = true;
      }

      private void HasHepatitisCom()
      {
        // Sets yes and clears the other two flags, shows the type selector and switches its
        // colour, mirroring the load's true branch.
        UserCanAct = false;
        HasHepatitis = true;
        HasNotHepatitis = false;
        HasUnknownHepatitis = false;
        IsVisibleHepatitisType = true;
        EnableColor = Color.FromArgb("#FFFFFF");
        UserCanAct = true;
      }

      private void HasNotHepatitisComm()
      {
        // Sets no, clears the other two flags, and hides the type selector with its starting
        // colour.
        UserCanAct = false;
        HasHepatitis = false;
        HasNotHepatitis = true;
        HasUnknownHepatitis = false;
        IsVisibleHepatitisType = false;
        EnableColor = Color.FromArgb("#F6F6F6");
        UserCanAct = true;
      }

      private void HasUnknownHepatitisCom()
      {
        // Sets unknown, clears the other two flags, and hides the type selector like the no case.
        UserCanAct = false;
        HasHepatitis = false;
        HasNotHepatitis = false;
        HasUnknownHepatitis = true;
        IsVisibleHepatitisType = false;
        EnableColor = Color.FromArgb("#F6F6F6");
        UserCanAct = true;
      }

      private void Donor()
      {
        UserCanAct = false;
        // Flips the flag, so each tap alternates between donor and not donor.
        IsDonor = !IsDonor;
        UserCanAct = true;
      }

      public ICommand RecipientCommand => new Command(() => Recipient());

      private void Recipient()
      {
        UserCanAct = false;
        IsRecipient = !IsRecipient;
        UserCanAct = true;
      }

      private void GetGender()
      {
        // Builds names in the order of the request enum's values, each looked up by its enum name
        // in the translation resources for the current culture; GetString gives null for a missing
        // name. Position plus one is the gender value Submit sends.
        GenderSource.Clear();
        typeof(FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest.GenderEnum)
          .GetEnumValues().Cast<FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest.GenderEnum>().ToList().
          ForEach(
            x => GenderSource.Add(Fendavo.Mobile.TranslationResources.Translations.ResourceManager.GetString(x.ToString(),
              CultureInfo.CurrentCulture)));
      }

      private void GetBloodGroup()
      {
        // Same scheme as GetGender, so a blood group's list position is its enum value minus one,
        // matching the load.
        BloodGroupSource.Clear();
        typeof(FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest.BloodGroupEnum)
          .GetEnumValues().Cast<FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest.BloodGroupEnum>().ToList().
          ForEach(x =>
            BloodGroupSource.Add(Fendavo.Mobile.TranslationResources.Translations.ResourceManager.GetString(x.ToString(),
              CultureInfo.CurrentCulture)));
      }

      public ICommand HasCancerCommand => new Command(() => HasCancerCom());
      public ICommand HasNotCancerCommand => new Command(() => HasNotCancer());

      public ICommand HasHepatitisCommand => new Command(() => HasHepatitisCom());
      public ICommand HasUnknownHepatitisCommand => new Command(() => HasUnknownHepatitisCom());
      public ICommand HasNotHepatitisCommand => new Command(() => HasNotHepatitisComm());
      public ICommand HepatitisTypeCommand => new Command(async () => await HepatitisType());

      public ICommand TransplantsCommand => new Command(async () => await Transplants());

      public ICommand SubmitCommand => new Command(async () => await Submit());

      private async Task Submit()
      {
        // Records the press in AppCenterHelper before anything else, so the event is logged even
        // if the save fails.
        AppCenterHelper.AddTrackEvent($"Submit button pressed from Edit Organ Donation");
        UserCanAct = false;
        try
        {
          SaveRegistry saveRegData = new SaveRegistry();
          saveRegData.isOrganDonor = IsDonor;
          saveRegData.isOrganRecipient = IsRecipient;
          // Picker index 0 sends 1. With no selection, Model's gender value is used, and 1 when
          // that is also missing.
          saveRegData.gender = GenderSelected != -1
            ? GenderSelected + 1
            : (Model.Gender != null
              ? (int)Model.Gender
              : 1);
          // The picked name is looked up in Countries to get its Id. With no pick, Model's country
          // id is used, and null if that is also missing.
          saveRegData.country = CountrySelected != -1
            ? Countries.FirstOrDefault(x => x.Name.Equals(CountrySource.ElementAt(CountrySelected))).Id.ToString()
            : Model.CountryId != null
              ? Model.CountryId.ToString()
              : null;
          // HasHepatitis is a plain bool, so one branch always runs and the value is "True" or
          // "False". The unknown choice sends "False".
          if (HasHepatitis == true)
            saveRegData.hasHepatitis = true.ToString();
          else if (HasHepatitis == false)
            saveRegData.hasHepatitis = false.ToString();

          // Transplants are sent as plain names only.
          List<string> trans = new List<string>();
          foreach (FendavoMobApiServicesFeaturesOrgansGetOrgansResponseItem tran in TransplantsItems)
          {
            trans.Add(tran.Name.ToString());
          }

          saveRegData.transplants = trans;
          // Cancer and the hepatitis types are sent as text: the bool as "True" or "False", and
          // each enum by its name.
          saveRegData.cancer = HasCancer.ToString();
          List<string> hepaType = new List<string>();
          foreach (FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse.HepatitisTypesEnum hepa in
                   Hepatitis)
          {
            hepaType.Add(hepa.ToString());
          }

          saveRegData.userHepatitisType = hepaType;

          // Only a true result leaves the page, passing refresh=true back. A false result or an
          // exception keeps the user here with the form intact.
          bool resultOrg = await ServiceManager.Instance.OrganDonations.SaveTransplantRegistry(saveRegData,CurrentAccountId);
          if (resultOrg)
            await _navigationService.GoBackAsync(new NavigationParameters {{"refresh", true}});
        }
        catch (System.Exception e)
        {
        }

        UserCanAct = true;
      }

      /// <summary>
      /// Profile id read from CacheStorageHelper at construction and passed to both
      /// TransplantRegistry and SaveTransplantRegistry.
      /// </summary>
      private string _currentAccountId;

      public string CurrentAccountId
      {
        get { return _currentAccountId; }
        set
        {
          if (string.Equals(_currentAccountId, value, StringComparison.Ordinal))
            return;
          _currentAccountId = value;
          OnPropertyChanged();
        }
      }
  }

 
}
