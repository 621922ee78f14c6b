/*
 * Runs a contraction timer page. One toggle command switches between timing a contraction and
 * timing the gap after it, and each phase is counted by a one-second device timer that writes
 * mm:ss text. The flags excuteTimer and excuteStopTimer, together with the run ids, decide which
 * timer callback keeps ticking. At each toggle, cumulative second counts are appended as chart
 * points to the two collections of the newest SeriesViewModel in TimerListItems. Reset zeroes the
 * counters so the next stop starts a new series, and reaching one hour of contraction time halts
 * the timer and opens a popup.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.ViewModels;
using Microsoft.Maui.Graphics;
using Prism.Mvvm;
using Prism.Navigation;
using Syncfusion.Maui.Charts;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Prism.Services;

namespace Fendavo.Mobile.Views.Pregnancy.Contractions;

/// <summary>
/// Each setter compares against the stored value and raises this class's own PropertyChanged only
/// when the value actually changes, so assigning an equal value causes no binding refresh.
/// </summary>
public class TimerPageViewModel : ViewModelBase, INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The setters pass their property names explicitly, so the CallerMemberName default is only
    /// used by callers that omit the argument.
    /// </summary>
    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    private readonly ITranslator translator1;

    public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
    private readonly IPopupPageNavigation popupNavigation;

    private string _TimerText = "00:00";
    private string _StopTimerText = "00:00";
    private bool _IsChartVisible = true;
    /// <summary>
    /// Stays false until the first stop of a session. While it is false,
    /// UpdateStopTimerChartResults adds nothing and UpdateTimerChartResults creates a new
    /// SeriesViewModel.
    /// </summary>
    public bool ChartOnView = false;
    /// <summary>
    /// The frequency counts are the X positions of chart points. The time counts are cumulative
    /// seconds ticked by each timer and become the Y values. The stop X count starts at 1, so the
    /// first gap point lands at X 2.
    /// </summary>
    public int chartFrequencyCount;
    public int chartTimeCount = 0;
    public int chartStopFrequencyCount = 1;
    public int chartStopTimeCount = 0;
    private ObservableCollection<SeriesViewModel> _TimerListItems;
    /// <summary>
    /// At most one of these is set by the toggle, and a timer callback ends on the first tick that
    /// finds its flag cleared.
    /// </summary>
    public bool excuteTimer = false;
    public bool excuteStopTimer = false;
    /// <summary>
    /// Each RunTimer or RunStopTimer call bumps its id, and a callback captured under an older id
    /// returns false, so a restart never leaves two tickers counting.
    /// </summary>
    private int timerRunId;
    private int stopTimerRunId;
    private Color _TimerButtonColor = Color.FromArgb("#42BFB5");
    private ChartSeriesCollection Updatechart = new ChartSeriesCollection();
    private string _TimerButtonText;
    private ObservableCollection<ChartDataSource> ChartItems;
    private ObservableCollection<ChartDataSource> ChartStopItems;
    /// <summary>
    /// Accumulated one second per tick and shown as mm:ss. Only ResetCount sets them back to zero.
    /// </summary>
    private TimeSpan TotalTime = new TimeSpan(0, 0, 0);
    private TimeSpan TotalFrequencyTime = new TimeSpan(0, 0, 0);
    private string _TimerFrequency;
    public TimerPageViewModel(INavigationService navigation, IPopupPageNavigation navigation1, ITranslator translator)
       : base(navigation)
    {
        bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
        // Clearing the flag here makes the notification popup appear on the first navigation to
        // each new instance of this view model.
        CacheStorageHelper.ContractionsTimerLandingPageNotificationChecked = false;
        popupNavigation = navigation1;
        translator1 = translator;
        TimerListItems = new ObservableCollection<SeriesViewModel>();
        TimerButtonText = translator1.GetTranslation("Startbutton");
    }

    #region Method Section

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        parameters.Add("ClassName", this);
        base.OnNavigatedTo(parameters);
        // Setting the flag before awaiting the popup keeps a repeated navigation during the await
        // from opening it twice.
        if (!CacheStorageHelper.ContractionsTimerLandingPageNotificationChecked)
        {
            CacheStorageHelper.ContractionsTimerLandingPageNotificationChecked = true;
            await popupNavigation.NavigateAsync("ContractionsTimerNotificationPage");
        }
    }

    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        try
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        catch (Exception e)
        {
            // Failures from the base handler are reported rather than rethrown, because an
            // exception escaping an async void method cannot be caught by the caller.
            AppCenterHelper.TrackCrashes(e, "TimerPageViewModel", "OnNavigatedFrom");
        }
    }

    #endregion

    #region Property Section

    public string TimerText
    {
        get { return _TimerText; }
        set
        {
            if (string.Equals(_TimerText, value, StringComparison.Ordinal))
                return;

            _TimerText = value;
            OnPropertyChanged("TimerText");
        }
    }

    public string StopTimerText
    {
        get { return _StopTimerText; }
        set
        {
            if (string.Equals(_StopTimerText, value, StringComparison.Ordinal))
                return;

            _StopTimerText = value;
            OnPropertyChanged("StopTimerText");
        }
    }

    public bool IsChartVisible
    {
        get => _IsChartVisible;
        set
        {
            if (_IsChartVisible != value)
            {
                _IsChartVisible = value;
                OnPropertyChanged("IsChartVisible");
            }
        }
    }

    public ObservableCollection<SeriesViewModel> TimerListItems
    {
        get { return _TimerListItems; }
        set
        {
            if (Equals(_TimerListItems, value))
                return;

            _TimerListItems = value;
            // Also raising TimerCountButton makes bindings read the command again, and each read
            // returns a freshly built Command.
            OnPropertyChanged("TimerCountButton");
            OnPropertyChanged("TimerListItems");
        }
    }

    public Color TimerButtonColor
    {
        get { return _TimerButtonColor; }
        set
        {
            if (Equals(_TimerButtonColor, value))
            {
                return;
            }

            _TimerButtonColor = value;
            OnPropertyChanged("TimerButtonColor");
        }
    }

    public string TimerButtonText
    {
        get { return _TimerButtonText; }
        set
        {
            if (string.Equals(_TimerButtonText, value, StringComparison.Ordinal))
                return;

            _TimerButtonText = value;
            OnPropertyChanged("TimerButtonText");
        }
    }

    public string TimerFrequency
    {
        get { return _TimerFrequency; }
        set
        {
            if (string.Equals(_TimerFrequency, value, StringComparison.Ordinal))
                return;

            _TimerFrequency = value;
            OnPropertyChanged("TimerFrequency");
        }
    }
    #endregion 
    
    #region Command Section

    /// <summary>
    /// Expression-bodied, so every read creates a new Command around TimerCount.
    /// </summary>
    public ICommand TimerCountButton => new Command(() =>
    {
        TimerCount();
    });

    /// <summary>
    /// Each press flips the phase. For example, start, stop, start runs RunTimer, then
    /// UpdateTimerChartResults with RunStopTimer, then UpdateStopTimerChartResults with RunTimer
    /// again.
    /// </summary>
    private void TimerCount()
    {
        if (!excuteTimer)
        {
            excuteTimer = true; excuteStopTimer = false;
            TimerButtonText = translator1.GetTranslation("Stopbutton");
            TimerButtonColor = Color.FromArgb("#F25F5F");
            // On the very first start ChartOnView is still false, so no gap point is added because
            // no gap has been timed yet.
            UpdateStopTimerChartResults();
            RunTimer();
        }
        else
        {
            excuteTimer = false; excuteStopTimer = true;
            TimerButtonText = translator1.GetTranslation("Startbutton");
            TimerButtonColor = Color.FromArgb("#42BFB5");
            UpdateTimerChartResults();
            RunStopTimer();
        }
    }

    public ICommand InfoCommand => new Command(async () =>
    {
        await UseInstrctionCommand();
    });

    private async Task UseInstrctionCommand()
    {
        await _navigationService.NavigateAsync("TimerUsePage");
    }

    public ICommand ResetButton => new Command(() =>
    {
        ResetCount();
    });

    /// <summary>
    /// Clearing both flags stops any running timer on its next tick. Series already in
    /// TimerListItems are kept.
    /// </summary>
    private void ResetCount()
    {
        TimerText = "00:00"; StopTimerText = "00:00";
        excuteTimer = false; excuteStopTimer = false;
        TotalTime = new TimeSpan(0, 0, 0); TotalFrequencyTime = new TimeSpan(0, 0, 0);
        TimerButtonText = translator1.GetTranslation("Startbutton");
        chartFrequencyCount = 0; chartStopFrequencyCount = 1; chartTimeCount = 0; chartStopTimeCount = 0;
        // With ChartOnView false, the next stop adds a new SeriesViewModel instead of extending
        // the last one.
        TimerButtonColor = Color.FromArgb("#42BFB5"); ChartOnView = false;
    }
    #endregion

    /// <summary>
    /// Appends one contraction point (X = next index, Y = cumulative contraction seconds) to the
    /// newest series. The first call of a session builds the series and then recurses once, so that
    /// series starts with two points. For example, 30 seconds of contraction gives (1,30) and
    /// (2,30), and a further 45 seconds then adds (3,75).
    /// </summary>
    private void UpdateTimerChartResults()
    {
        try
        {
            if (ChartOnView)
            {
                IsChartVisible = true;
                chartFrequencyCount = chartFrequencyCount + 1;
                var item = new ChartDataSource() { XValue = chartFrequencyCount, YValue = chartTimeCount };
                ChartItems.Add(item);

                // The last entry is always the series created by the most recent else branch, so
                // points never go to an older session.
                var data1 = TimerListItems[TimerListItems.Count - 1];

                data1.WeeklyDataSource = ChartItems;
                // Day, invariant English month name and year are taken from UTC, followed by " | "
                // and the local short time in the current culture.
                data1.DateNow = DateTime.Now.ToUniversalTime().Day.ToString() + " " + DateTime.Now.ToUniversalTime().ToString("MMMM", CultureInfo.InvariantCulture) + " " + DateTime.Now.ToUniversalTime().Year.ToString() + " | " + DateTime.Now.ToLocalTime().ToString("t");
            }
            else
            {
                ChartOnView = true;
                IsChartVisible = true;
                ChartItems = new ObservableCollection<ChartDataSource>();
                ChartStopItems = new ObservableCollection<ChartDataSource>();
                TimerListItems.Add(
                    new SeriesViewModel()
                    {
                        WeeklyDataSource = ChartItems,
                        StopDataSource = ChartStopItems,
                    }
                );
                chartFrequencyCount = chartFrequencyCount + 1;
                var item = new ChartDataSource() { XValue = chartFrequencyCount, YValue = chartTimeCount };
                ChartItems.Add(item);

                var data1 = TimerListItems[TimerListItems.Count - 1];

                data1.WeeklyDataSource = ChartItems;
                data1.DateNow = DateTime.Now.ToUniversalTime().Day.ToString() + " " + DateTime.Now.ToUniversalTime().ToString("MMMM", CultureInfo.InvariantCulture) + " " + DateTime.Now.ToUniversalTime().Year.ToString() + " | " + DateTime.Now.ToLocalTime().ToString("t");
                // The recursive call now takes the ChartOnView branch, adding the second point and
                // stamping DateNow again.
                UpdateTimerChartResults();
            }
        }
        catch (Exception e)
        {
            AppCenterHelper.TrackCrashes(e, "TimerPageViewModel", "UpdateTimerChartResults");
        }
    }

    /// <summary>
    /// Appends one gap point (X = next stop index, Y = cumulative gap seconds) when a new
    /// contraction starts, and does nothing before the first stop of a session.
    /// </summary>
    private void UpdateStopTimerChartResults()
    {
        try
        {
            if (ChartOnView)
            {
                IsChartVisible = true;
                chartStopFrequencyCount = chartStopFrequencyCount + 1;
                var item = new ChartDataSource() { XValue = chartStopFrequencyCount, YValue = chartStopTimeCount };
                ChartStopItems.Add(item);

                var data1 = TimerListItems[TimerListItems.Count - 1];
                data1.StopDataSource = ChartStopItems;
                // Only the first gap point of a session, at X 2, triggers one recursive call. For
                // example, 600 gap seconds add (2,600) and then (3,600). Later calls are past 2
                // and add a single point.
                if (chartStopFrequencyCount == 2)
                {
                    UpdateStopTimerChartResults();
                }
            }
        }
        catch (Exception e)
        {
            AppCenterHelper.TrackCrashes(e, "TimerPageViewModel", "UpdateStopTimerChartResults");
        }
    }

    private void RunTimer()
    {
        try
        {
            // This stays zero, so each tick adds exactly one second to the total.
            var oneTimeCountElemnt = default(TimeSpan);
            var runId = ++timerRunId;
            // The callback returns false once its flag is cleared or a newer run has started, and
            // that ends this timer on its next tick. Stop and reset rely on this rather than
            // cancelling the timer.
            Device.StartTimer(new TimeSpan(0, 0, 1), () =>
            {
                if (excuteTimer && runId == timerRunId)
                {
                    chartTimeCount++;
                    TotalTime += oneTimeCountElemnt.Add(new TimeSpan(0, 0, 1));
                    // The format shows only the minutes and seconds components, so the hours part
                    // never appears.
                    TimerText = string.Format("{0:mm\\:ss}", TotalTime);
                    // Exact equality matches only the tick that reaches 3600 cumulative seconds
                    // since the last reset.
                    if (TotalTime == TimeSpan.FromHours(1))
                    {
                        // Not awaited. The method clears excuteTimer synchronously before its
                        // first await, so the next tick stops this timer.
                        OneHourMarkInformationDropDown();
                    }
                    return true;
                }

                return false;
            });
        }
        catch (Exception e)
        {
            AppCenterHelper.TrackCrashes(e, "TimerPageViewModel", "RunTimer");
        }
    }

    private void RunStopTimer()
    {
        try
        {
            var oneTimeCountElemnt = default(TimeSpan);
            var runId = ++stopTimerRunId;
            // Works like RunTimer for the gap phase, without the one-hour check.
            Device.StartTimer(new TimeSpan(0, 0, 1), () =>
            {
                if (excuteStopTimer && runId == stopTimerRunId)
                {
                    chartStopTimeCount++;
                    TotalFrequencyTime += oneTimeCountElemnt.Add(new TimeSpan(0, 0, 1));
                    StopTimerText = string.Format("{0:mm\\:ss}", TotalFrequencyTime);
                    return true;
                }

                return false;
            });
        }
        catch (Exception e)
        {
            AppCenterHelper.TrackCrashes(e, "TimerPageViewModel", "RunTimer");
        }
    }

    /// <summary>
    /// Halts the contraction phase and shows the notification popup, passing OneHourInfo = true.
    /// excuteStopTimer is left unchanged, so no gap timing starts.
    /// </summary>
    private async Task OneHourMarkInformationDropDown()
    {
        try
        {
            excuteTimer = false;
            TimerText = "00:00";
            TimerButtonText = translator1.GetTranslation("Startbutton");
            TimerButtonColor = Color.FromArgb("#42BFB5");
            await popupNavigation.NavigateAsync("ContractionsTimerNotificationPage",
                new NavigationParameters
                {
                    { "OneHourInfo", true },
                });
        }
        catch (Exception e)
        {
            AppCenterHelper.TrackCrashes(e, "TimerPageViewModel", "OneHourMarkInformationDropDown");
        }
    }

    /// <summary>
    /// Holds one session's contraction points, gap points and a timestamp. It is bound as an item
    /// of TimerListItems.
    /// </summary>
    public class SeriesViewModel : BindableBase
    {
        private ObservableCollection<ChartDataSource> _WeeklyDataSource = new ObservableCollection<ChartDataSource>();
        public ObservableCollection<ChartDataSource> WeeklyDataSource
        {
            get
            {
                return _WeeklyDataSource;
            }

            set
            {
                // ObservableCollection uses reference equality, so only assigning a different
                // instance raises a change. Points added to the same instance are announced by the
                // collection itself.
                if (Equals(_WeeklyDataSource, value))
                    return;

                _WeeklyDataSource = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(WeeklyDataSource)));
            }
        }

        private ObservableCollection<ChartDataSource> _StopDataSource = new ObservableCollection<ChartDataSource>();
        public ObservableCollection<ChartDataSource> StopDataSource
        {
            get
            {
                return _StopDataSource;
            }

            set
            {
                if (Equals(_StopDataSource, value))
                    return;

                _StopDataSource = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(StopDataSource)));
            }
        }

        private string _DateNow;

        public string DateNow
        {
            get
            {
                return _DateNow;
            }

            set
            {
                if (string.Equals(_DateNow, value, StringComparison.Ordinal))
                    return;

                _DateNow = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(DateNow)));
            }
        }
    }

    /// <summary>
    /// One chart point, with XValue as the sequence index and YValue as a cumulative second count.
    /// </summary>
    public class ChartDataSource : BindableBase
    {
        private int _XValue;
        private int _YValue;
        public int XValue
        {
            get { return _XValue; }
            set
            {
                if (_XValue == value)
                    return;

                _XValue = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(XValue)));
            }
        }

        public int YValue
        {
            get { return _YValue; }
            set
            {
                if (_YValue == value)
                    return;

                _YValue = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(YValue)));
            }
        }
    }
}
