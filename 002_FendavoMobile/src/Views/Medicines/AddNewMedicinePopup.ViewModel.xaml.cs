/*
 * Collects a medicine name and optional description in a popup and creates a vital-sign medicine
 * lookup from them. The profile id is read from cache storage when the view model is constructed,
 * and the vital sign code arrives as a navigation parameter. Next checks that a name was entered
 * and then sends the name, description and code with the profile id to the medicine service. On a
 * non-null result the popup closes and passes the name and description back, while Close dismisses
 * it with nothing.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services.MedicinesServices;
using Prism.Navigation;
using Fendavo.Mobile.IServices;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;
using Fendavo.Mobile.Services;
using Prism.AppModel;
using Prism.Events;

namespace Fendavo.Mobile.Views.Medicines;
public class AddNewMedicinePopupViewModel : ViewModelBase, INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// CallerMemberName fills in the calling property's name, so each setter below calls this with
    /// no argument.
    /// </summary>
    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    public AddNewMedicinePopupViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
    {

        // Read only here, so a profile chosen after the popup opens is not used by Next unless
        // CurrentAccountId is set again.
        CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        this.popupNavigation = navigation1;
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {

        // VitalSignCode changes only when the key exists and holds a string; otherwise it keeps
        // its previous value, which is null on first navigation.
        if (parameters != null && parameters.ContainsKey("VitalSignCode"))
        {
            var vitalSignCode = parameters["VitalSignCode"] as string;
            if (vitalSignCode != null)
            {
                VitalSignCode = vitalSignCode;
            }
        }
        // The view model adds itself under "ClassName" before the base call, in both navigation
        // directions.
        parameters.Add("ClassName", this);
        base.OnNavigatedTo(parameters);
    }

    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        parameters.Add("ClassName", this);

        // Exceptions from the base handler are reported to crash tracking and not rethrown.
        try
        {
            base.OnNavigatedFrom(parameters);
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, nameof(AddNewMedicinePopupViewModel), nameof(OnNavigatedFrom));
        }
    }

    private readonly IPopupPageNavigation popupNavigation;
    private string medicineName;
    private string description;
    private bool isNameHasError;
    private string currentAccountId;
    private string vitalSignCode;

    public string MedicineName
    {
        get { return medicineName; }
        set
        {
            // With ordinal comparison, going from null to "" still counts as a change and raises a
            // notification.
            if (String.Equals(medicineName, value, StringComparison.Ordinal))
                return;
            medicineName = value;
            OnPropertyChanged();
        }

    }
    public string Description
    {
        get { return description; }
        set
        {
            if (String.Equals(description, value, StringComparison.Ordinal))
                return;
            description = value;
            OnPropertyChanged();
        }
    }
    /// <summary>
    /// Set true by Next when the name is empty, and cleared once a name is given.
    /// </summary>
    public bool IsNameHasError
    {
        get { return isNameHasError; }
        set
        {
            if (isNameHasError == value)
                return;
            isNameHasError = value;
            OnPropertyChanged();
        }
    }
    public string CurrentAccountId
    {
        get { return currentAccountId; }
        set
        {
            if (String.Equals(currentAccountId, value, StringComparison.Ordinal))
                return;
            currentAccountId = value;
            OnPropertyChanged();
        }
    }

    public string VitalSignCode
    {
        get => vitalSignCode;
        set
        {
            if (String.Equals(vitalSignCode, value, StringComparison.Ordinal))
                return;
            vitalSignCode = value;
            OnPropertyChanged();
        }
    }

    public ICommand CloseCommand => new Command(async () => await Close());

    private async Task Close()
    {
        AppCenterHelper.AddTrackEvent("Close button pressed from Add New Medicine Popup");

        await this.popupNavigation.GoBackAsync();
    }
    public ICommand NextCommand => new Command(async () => await Next());

    private async Task Next()
    {
        AppCenterHelper.AddTrackEvent("Next button pressed from Add New Medicine Popup");

        // Null or empty text stops here, but whitespace-only text such as "  " passes and is sent.
        if (string.IsNullOrEmpty(MedicineName))
        {
            IsNameHasError = true;
            return;
        }
        IsNameHasError = false;
        var model = new AddMedicineModel();
        model.vitalSignCode = VitalSignCode;
        model.name = MedicineName;
        model.description = Description;
        // Only a null check is made on the result; on null the popup stays open with no error
        // flag, so the user can press Next again.
        var result=await ServiceManager.Instance.MedicineService.CreateVitalSignsMedicineLookups(model,CurrentAccountId);
        
        if (result!=null)
        {
         // The keys "MedicineName" and "Description" carry the entered values back to the page
         // that opened the popup.
         await this.popupNavigation.GoBackAsync(new NavigationParameters{{"MedicineName",MedicineName},{"Description",Description}});
        }
       
    }
   
}
