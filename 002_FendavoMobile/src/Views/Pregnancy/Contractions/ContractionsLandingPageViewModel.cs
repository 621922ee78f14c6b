/*
 * Builds the contractions landing screen's menu as a fixed list of three tiles. Each tile has an
 * image, a translated label, a target page name and optional navigation parameters. The view binds
 * ContractionsList and the selected ContractionItem. When the selection command runs, it navigates
 * to the chosen tile's page with that tile's parameters, then replaces the selection with an empty
 * item. The navigation callbacks add the view model itself under "ClassName" before calling the
 * base, and any exception from navigation or selection is reported through AppCenterHelper instead
 * of propagating.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.ViewModels;
using Prism.Mvvm;
using Prism.Navigation;
using banditoth.MAUI.Multilanguage.Interfaces;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Views.Pregnancy.Contractions;

public class ContractionsLandingPageViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
{
    private readonly ITranslator translator;
    public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;

    private ContractionsItems _selectedContractionForContext;
    private ObservableCollection<ContractionsItems> _contractionsList;
    /// <summary>
    /// Hides any PropertyChanged declared by ViewModelBase. Because the class lists
    /// INotifyPropertyChanged again, bindings that subscribe through that interface get this event,
    /// which is the one OnPropertyChanged raises.
    /// </summary>
    public new event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }

    public ContractionsLandingPageViewModel(INavigationService navigation, ITranslator translator) : base(navigation)
    {
        bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
        this.translator = translator;

        // Tiles appear in the order written here. Only the third tile carries parameters (LoadData
        // and PhoneDialer, both true); the other two navigate with null parameters.
        var array = new ObservableCollection<ContractionsItems>
        {
            new ContractionsItems()
            {
                // Labels are translated once, at construction, and stored as plain strings, so a
                // language change made while this view model is alive is not reflected.
                Image = "pl_labor.png",
                ContractionTypesLabels = translator.GetTranslation("Labourcontractiontitle"),
                PageRoot = "LaborContractionsPage",
                NavigationParameters = null
            },
            new ContractionsItems()
            {
                Image = "pl_contractiontimer.png",
                ContractionTypesLabels = translator.GetTranslation("Contractiontimertitle"),
                PageRoot = "TimerPage",
                NavigationParameters = null,
            },
            new ContractionsItems()
            {
                Image = "pl_calldoctor.png",
                ContractionTypesLabels = translator.GetTranslation("EmergencyContacttitle"),
                PageRoot = "MyDoctorPageViewer",
                NavigationParameters = new NavigationParameters()
                {
                    {"LoadData",true },
                    {"PhoneDialer",true }
                },
            },
        };

        ContractionsList = array;
    }

    public ContractionsItems ContractionItem
    {
        get => _selectedContractionForContext;
        set
        {
            // Setting the item that is already selected raises no notification.
            if (Equals(_selectedContractionForContext, value))
                return;

            _selectedContractionForContext = value;
            OnPropertyChanged();
        }
    }

    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        // This async void method has no await, so any exception from adding the parameter or from
        // the base call is caught here and reported instead of reaching the caller.
        try
        {
            // Добавляем имя класса в параметры
            parameters.Add("ClassName", this);

            // Вызов родительского метода
            base.OnNavigatedFrom(parameters);
        }
        catch (Exception e)
        {
            AppCenterHelper.TrackCrashes(e, nameof(ContractionsLandingPageViewModel), nameof(OnNavigatedFrom));
        }
    }

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        try
        {
            // Добавляем имя класса в параметры
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }
        catch (Exception e)
        {
            AppCenterHelper.TrackCrashes(e, nameof(ContractionsLandingPageViewModel), nameof(OnNavigatedTo));
        }
    }

    #region Commands

    /// <summary>
    /// Each read of this property creates a new Command, whose delegate awaits the selection
    /// handler.
    /// </summary>
    public ICommand CollectionViewItemSelectionCommand => new Command(async () => { await CollectionViewItemSelection();});

    #endregion

    #region Command Methods

    private async Task CollectionViewItemSelection()
    {
        try
        {
            // With no item selected, the handler does nothing.
            if (ContractionItem == null) return;

            // Navigation is awaited before the selection is reset, so the chosen tile's PageRoot
            // and parameters are read while it is still selected.
            await _navigationService.NavigateAsync(ContractionItem.PageRoot, ContractionItem.NavigationParameters);
            // The selection is replaced with a new item whose fields are all null, rather than
            // with null. This is a different reference, so PropertyChanged fires for
            // ContractionItem.
            ContractionItem = new ContractionsItems();
        }
        catch (Exception e)
        {
            AppCenterHelper.TrackCrashes(e, nameof(ContractionsLandingPageViewModel), nameof(CollectionViewItemSelection));
        }
    }

    #endregion


    public ObservableCollection<ContractionsItems> ContractionsList
    {
        get => _contractionsList;
        set
        {
            if (Equals(_contractionsList, value))
                return;

            _contractionsList = value;
            OnPropertyChanged();
        }
    }


    /// <summary>
    /// A single menu tile. Each string setter compares with ordinal equality and skips notification
    /// when the value is unchanged.
    /// </summary>
    public class ContractionsItems : BindableBase
    {
        private string _image;
        public string Image
        {
            get
            {
                return _image;
            }
            set
            {
                if (string.Equals(_image, value, StringComparison.Ordinal))
                {
                    return;
                }

                _image = value;
                OnPropertyChanged();
            }
        }

        private string _contractionTypesLabels;
        public string ContractionTypesLabels
        {
            get
            {
                return _contractionTypesLabels;
            }
            set
            {
                if (string.Equals(_contractionTypesLabels, value, StringComparison.Ordinal))
                {
                    return;
                }

                _contractionTypesLabels = value;
                OnPropertyChanged();
            }
        }

        private string _pageRoot;
        public string PageRoot
        {
            get
            {
                return _pageRoot;
            }
            set
            {
                if (string.Equals(_pageRoot, value, StringComparison.Ordinal))
                {
                    return;
                }

                _pageRoot = value;
                OnPropertyChanged();
            }
        }

        private NavigationParameters _navigationParameters;
        public NavigationParameters NavigationParameters
        {
            get
            {
                return _navigationParameters;
            }
            set
            {
                // The static Equals call is true for the same reference or for two nulls, so
                // assigning the same parameters object again raises no notification.
                if (Equals(_navigationParameters, value))
                {
                    return;
                }

                _navigationParameters = value;
                OnPropertyChanged();
            }
        }
    }
}
