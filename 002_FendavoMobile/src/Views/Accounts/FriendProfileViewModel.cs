/*
 * Drives the screen that shows a friend's profile and health values. When the page is navigated
 * to, it reads the friend's id, plus an optional conversation id and full name, from the
 * navigation parameters. It then fetches the profile through AccountsApi, caches the serialized
 * response, and fills Model, the flags and DashboardHealthParameters. A missing or non-200 result,
 * or a missing or wrongly typed id, sends the user back with the held ids. UserCanAct acts as a
 * busy flag around each fetch or navigation, and the two commands re-run the fetch or open the
 * friend's growth book.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Newtonsoft.Json;
using Prism.Common;
using Prism.Navigation;
using Prism.Navigation.Xaml;

using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Views;

namespace Fendavo.Mobile.Views.Accounts;

public class FriendProfileViewModel : ViewModelBase, INotifyPropertyChanged
{
        private readonly IAuthService _authService;
        /// <summary>
        /// Expression-bodied, so every access builds a fresh AccountsApi; no client instance is
        /// kept between calls.
        /// </summary>
        private AccountsApi _accountsApi => new AccountsApi();
        /// <summary>
        /// Stays Guid.Empty until OnNavigatedTo receives a Guid under "UserId"; it is then the
        /// fetch argument, part of the cache key and a navigation parameter.
        /// </summary>
        private Guid _userId;
        /// <summary>
        /// Only set when "ConversationId" arrives as a string that Guid.TryParse accepts; otherwise
        /// it keeps its previous value.
        /// </summary>
        private Guid _conversationId;
        private FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponse _model;
        private bool _isVisibleNickName;
        private bool _hasGrowthBook;
        /// <summary>
        /// Starts true so the screen is usable before the first load; each async action sets it
        /// false and back to true when done.
        /// </summary>
        private bool _userCanAct=true;
        /// <summary>
        /// Only filled when a string "ConversationId" and a "UserFullName" are both present;
        /// otherwise null is passed back on go-back.
        /// </summary>
        private string FullName;
        /// <summary>
        /// One dashboard row; each row gets white and teal colors unless they are set explicitly.
        /// </summary>
        public class HealthParameters
        {
            public string HealthParameterName { get; set; }
            public DateTime? DateOfRecord { get; set; }
            public string IconUrl { get; set; }
            public Color UpBoxViewColor { get; set; } = Color.Parse("#FFFFFF");
            public Color DownBoxViewColor { get; set; } = Color.FromArgb("#9FE9E4");
            public string Values { get; set; }
        }
        /// <summary>
        /// Created up front so the Clear and Add calls in the fetch work without any prior
        /// assignment.
        /// </summary>
        private ObservableCollection<HealthParameters> _dashboardHealthParameters = new ObservableCollection<HealthParameters>();
        public FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponse Model
        {
            get
            {
                return _model;
            }
            set
            {
                if (object.Equals(_model, value))
                    return;
                _model = value;
                OnPropertyChanged(nameof(Model));
            }
        }
        public bool IsVisibleNickName
        {
            get { return _isVisibleNickName; }
            set
            {
                if (_isVisibleNickName == value)
                    return;
                _isVisibleNickName = value;
                OnPropertyChanged(nameof(IsVisibleNickName));
            }
        }
        public bool HasGrowthBook
        {
            get { return _hasGrowthBook; }
            set
            {
                if (_hasGrowthBook == value)
                    return;
                _hasGrowthBook = value;
                OnPropertyChanged(nameof(HasGrowthBook));
            }
        }
        public bool UserCanAct
        {
            get { return _userCanAct; }
            set
            {
                if (_userCanAct == value)
                    return;
                _userCanAct = value;
                OnPropertyChanged(nameof(UserCanAct));
            }
        }
        public ObservableCollection<HealthParameters> DashboardHealthParameters
        {
        get { return _dashboardHealthParameters; }
        set
        {
            // ObservableCollection does not override Equals, so this is a reference check;
            // in-place Clear/Add do not pass through here and rely on the collection's own change
            // events.
            if (Equals(_dashboardHealthParameters, value))
                return;

            _dashboardHealthParameters = value;
            OnPropertyChanged(nameof(DashboardHealthParameters));
        }
        }
        /// <summary>
        /// Each read of the property creates a new Command wrapping the same fetch.
        /// </summary>
        public ICommand RefreshCommand =>
        new Command(async () => await GeHealthParameters());
        public ICommand GrowthBookCommand => new Command(async () => await GrowthBook());
        public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    public FriendProfileViewModel(INavigationService navigation, IAuthService authService) : base(navigation)
        {
            _authService = authService;
        }
        /// <summary>
        /// Error path: if the API call throws, the exception is logged, UserCanAct is restored and
        /// the current Model and rows stay as they were.
        /// </summary>
        private async Task GeHealthParameters()
        {
            AppCenterHelper.AddTrackEvent("Refresh Clicked From Friends Profile");
            UserCanAct = false;
            CacheStorageHelper.IsProfileWebview = string.Empty;
            UserCanAct = false;
            ApiResponse<FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponse> response;
            try
            {
                response = await _accountsApi.GetFriendProfileAsyncWithHttpInfo(_userId);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(FriendProfileViewModel), nameof(GeHealthParameters));
                UserCanAct = true;
                return;
            }
            // The whole ApiResponse, including its status code, is cached under "FriendProfile"
            // followed by the Guid's string form, whatever the status.
            string json = JsonConvert.SerializeObject(response);
            CacheMonkeyHelper.Current.AddUrl("FriendProfile" + _userId, json);
            // Only a 200 response updates the screen; any other status navigates back instead.
            if (response.StatusCode == 200)
            {
                // Cleared first so the list holds only the rows from this response.
                DashboardHealthParameters.Clear();
                Model = response.Data;
                HasGrowthBook = Model.GrowthBook.Value;
                IsVisibleNickName = !string.IsNullOrEmpty(Model.Nickname);


                // Each returned health parameter becomes one row with default colors.
                foreach (var item in Model.HealthParameters)
                {
                    DashboardHealthParameters.Add(new HealthParameters
                    {
                        HealthParameterName = item.Name,
                        IconUrl = item.IconUrl,
                        Values = item.Value,
                        DateOfRecord = item.DateOfRecord
                    });
                }
            }
            else
            {
                await _navigationService.GoBackAsync(
                new NavigationParameters
                {
                    { "UserId", _userId },
                    { "ConversationId", _conversationId },
                    { "UserFullName", FullName }
                });
            }
            // Reached after both branches, so the busy flag is released even after going back.
            UserCanAct = true;
        }


        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The view model itself is added under "ClassName" before the base handler sees the
            // parameters.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);

            if (parameters != null && parameters.ContainsKey("UserId"))
            {

                var value = parameters["UserId"];
                // The id must arrive as a boxed Guid; a Guid sent as a string takes the go-back
                // branch.
                if (value is Guid)
                {
                    var result = (Guid)value;           
                    _userId = result;
                    if (parameters != null &&  parameters.ContainsKey("ConversationId"))
                    {
                        // An unparseable conversation string leaves _conversationId unchanged, but
                        // FullName is still taken.
                        if (parameters["ConversationId"] is string value1 && parameters.ContainsKey("UserFullName"))
                        {
                            var conversationId = value1 as string;
                            if(Guid.TryParse(conversationId, out var resultConv))
                            {
                                _conversationId = resultConv;
                            }
                            FullName = parameters["UserFullName"].ToString();
                        }
                    }
                    // The fetch runs whenever the id is a Guid, whether or not the conversation
                    // parameters were present.
                    await GeHealthParameters();
                }
                else
                {
                    // On a first visit this passes back Guid.Empty for both ids and a null name.
                    await _navigationService.GoBackAsync(
                    new NavigationParameters
                    {
                    { "UserId", _userId },
                    { "ConversationId", _conversationId },
                    { "UserFullName", FullName }
                    });
                }
            }
            else
            {
                await _navigationService.GoBackAsync(
                new NavigationParameters
                {
                    { "UserId", _userId },
                    { "ConversationId", _conversationId },
                    { "UserFullName", FullName }
                });
            }
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Errors from adding "ClassName" or from the base handler are logged here; in an async
            // void method they would otherwise escape to the caller's context.
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch(Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(FriendProfileViewModel), nameof(OnNavigatedFrom));
            }

        }

        private async Task GrowthBook()
        {
            AppCenterHelper.AddTrackEvent("Growthbook Clicked From Friends Profile");
            UserCanAct = false;
            // The growth book page receives the friend's id under "friendId"; UserCanAct stays
            // false until that navigation call completes.
            await _navigationService.NavigateAsync("FriendGrowthBook", new NavigationParameters() { { "friendId", _userId } });
            UserCanAct = true;
        }
}
