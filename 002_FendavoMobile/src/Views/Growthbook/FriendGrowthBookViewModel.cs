/*
 * Shows a friend's growth-book readings for one health parameter (weight, height or head
 * circumference) as spline series on Syncfusion charts. Navigation into the page reads the refresh
 * flag, friend id and parameter name, resets the age window with CalculateRange, and then calls
 * Load. Load fetches the data, picks the first reading group, and runs GetGroupSegments and then
 * InitializeChart, which runs CalculateChartBounds and then LoadData. Property, SelectedGroup and
 * SelectedFrom/SelectedTo are shared state that those steps read. The tab commands reload for
 * another parameter, and the range commands move the age window and rebuild the series; the nested
 * ChartPointViewModel is the item each chart point binds to.
 */
namespace Fendavo.Mobile.Views.Growthbook
{
  using banditoth.MAUI.Multilanguage.Interfaces;
  using FFImageLoading.Maui;
  using IO.Swagger.Api;
  using IO.Swagger.Model;
  using Prism.Mvvm;
  using Syncfusion.Maui.Charts;
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Globalization;
  using System.Linq;
  using System.Threading.Tasks;
  using System.Windows.Input;
  using DateTime = System.DateTime;

  public partial class FriendGrowthBookViewModel : ViewModelBase, INotifyPropertyChanged

  {
    private readonly Fendavo.Mobile.IServices.IChartService ChartService;
    /// <summary>
    /// Supplies the localized page titles that Load looks up with the keys "HeadCircum", "Weight"
    /// and "Height".
    /// </summary>
    private readonly ITranslator translator1;

    public FriendGrowthBookViewModel(Prism.Navigation.INavigationService navigation,
                                     Fendavo.Mobile.IServices.IChartService chartService,

                                     ITranslator translator)
      : base(navigation)
    {
      this.ChartService = chartService;
      this.translator1 = translator;
    }

    /// <summary>
    /// Hands the current refresh flag and friend id onward under "refresh" and "UserId", together
    /// with this instance under "ClassName". The id is read back on arrival under "friendId", not
    /// "UserId".
    /// </summary>
    public override void OnNavigatedFrom(Prism.Navigation.INavigationParameters parameters)
    {
      parameters.Add("refresh", this._refresh);
      parameters.Add("UserId", this._friendId);
      parameters.Add("ClassName", this);
      base.OnNavigatedFrom(parameters);
    }

    /// <summary>
    /// Declared async void because it overrides a void Prism hook, so callers cannot await the load
    /// it starts. Load catches its own exceptions and navigates back on failure.
    /// </summary>
    public override async void OnNavigatedTo(Prism.Navigation.INavigationParameters parameters)
    { 

      parameters.Add("ClassName", this);
      base.OnNavigatedTo(parameters);

      // The refresh value is taken only when the parameter holds a boxed bool; otherwise _refresh
      // keeps whatever it held before.
      if (parameters != null && parameters.ContainsKey("refresh"))
      {
        if (parameters["refresh"] is bool)
        {
          var tmp = (bool) parameters["refresh"];
          this._refresh = tmp;
        }
      }
     
      // Clears the group choice and hides the group selector before reloading, so a group number
      // from an earlier friend or parameter cannot filter the new data; Load picks the first group
      // again.
      this.SelectedGroup=string.Empty;
      this.GroupSegmentVisible = false;
      // The id is taken only if it is a Guid; otherwise _friendId keeps its previous value, which
      // is Guid.Empty on a first visit.
      if (parameters != null && parameters.ContainsKey("friendId"))
      {
        if (parameters["friendId"] is Guid)
        {
          var tmp = (Guid) parameters["friendId"];
          this._friendId = tmp;
        }
      }

      // Must run before Load, because CalculateChartBounds filters records by the
      // SelectedFrom/SelectedTo window that this sets from RangeSelected.
      this.CalculateRange();

      // A missing or non-string parameter name falls back to "Weight". Load also accepts the
      // spaced form "Head Circumference".
      if (parameters != null && parameters.ContainsKey("healthParameterName") && (parameters["healthParameterName"] as string) != null)
      {
        await this.Load(parameters["healthParameterName"] as string);
      }
      else
      {
        await this.Load("Weight");
      }
      
    }


    /// <summary>
    /// Raised only through this class's OnPropertyChanged helper, which every property setter in
    /// the outer class calls.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

#region Properties

    /// <summary>
    /// Each read constructs a new API client, so every call to Load talks through a fresh instance.
    /// </summary>
    private GrowthBookApi GrowthBookApi
    {
      get
      {
        return new GrowthBookApi();
      }
    }

    /// <summary>
    /// One of three tab flags. TapCommand, SwitchCommand and SelectCommand each set exactly one of
    /// IsTapped, IsSwitched and IsSelected to true, for weight, height and head circumference
    /// respectively.
    /// </summary>
    public bool IsSwitched
    {
      get
      {
        return this._isSwitched;
      }

      set
      {
        if (this._isSwitched == value)
        {
          return;
        }

        this._isSwitched = value;
        this.OnPropertyChanged(nameof(this.IsSwitched));
      }
    }






    /// <summary>
    /// Set to true only by GetGroupSegments, when the response holds more than one reading group;
    /// each reload path sets it back to false first.
    /// </summary>
    public bool GroupSegmentVisible
    {
      get
      {
        return this._groupSegmentVisible;
      }

      set
      {
        if (this._groupSegmentVisible == value)
        {
          return;
        }

        this._groupSegmentVisible = value;
        this.OnPropertyChanged(nameof(this.GroupSegmentVisible));
      }
    }

    /// <summary>
    /// Holds a group number as text. Every filter compares it with GroupNumber.ToString(), so the
    /// value must be formatted the same way to match any record. Like several setters below, it
    /// also signals both range commands so that bindings fetch fresh command instances.
    /// </summary>
    public string SelectedGroup
    {
      get
      {
        return this._selectedGroup;
      }

      set
      {
        if (string.Equals(this._selectedGroup, value, StringComparison.Ordinal))
        {
          return;
        }

        this._selectedGroup = value;
        this.OnPropertyChanged(nameof(this.TapRangeCommand));
        this.OnPropertyChanged(nameof(this.TapRangeRightCommand));
        this.OnPropertyChanged(nameof(this.SelectedGroup));
      }
    }



    public bool IsTapped
    {
      get
      {
        return this._isTapped;
      }

      set
      {
        if (this._isTapped == value)
        {
          return;
        }

        this._isTapped = value;
        this.OnPropertyChanged(nameof(this.IsTapped));
      }
    }


    public bool IsSelected
    {
      get
      {
        return this._isSelected;
      }

      set
      {
        if (this._isSelected == value)
        {
          return;
        }

        this._isSelected = value;
        this.OnPropertyChanged(nameof(this.IsSelected));
      }
    }


    public bool HasPrevious
    {
      get
      {
        return this._hasPrevious;
      }

      set
      {
        if (this._hasPrevious == value)
        {
          return;
        }

        this._hasPrevious = value;
        this.OnPropertyChanged(nameof(this.HasPrevious));
      }
    }

    public bool HasNext
    {
      get
      {
        return this._hasNext;
      }

      set
      {
        if (this._hasNext == value)
        {
          return;
        }

        this._hasNext = value;
        this.OnPropertyChanged(nameof(this.HasNext));
      }
    }

    /// <summary>
    /// The parameter key sent to the API. It also selects which of the three charts receives the
    /// legend and series; only "Weight", "Height" and "HeadCircumference" reach a chart.
    /// </summary>
    public string Property
    {
      get
      {
        return this._property;
      }

      set
      {
        if (string.Equals(this._property, value, StringComparison.Ordinal))
        {
          return;
        }

        this._property = value;
        this.OnPropertyChanged(nameof(this.TapRangeCommand));
        this.OnPropertyChanged(nameof(this.TapRangeRightCommand));
        this.OnPropertyChanged(nameof(this.Property));
      }
    }

    public string Title
    {
      get
      {
        return this._title;
      
      }

      set
      {
        if (string.Equals(this._title, value, StringComparison.Ordinal))
        {
          return;
        }

        this._title = value;
        this.OnPropertyChanged(nameof(this.Title));
      }
    }

    /// <summary>
    /// Inclusive lower age bound used by CalculateChartBounds. The pairs it takes are fixed in the
    /// CalculateRange methods, for example 25 to 60 for "2-5Y".
    /// </summary>
    public double SelectedFrom
    {
      get
      {
        return this._selectedFrom;
      }

      set
      {
        if (this._selectedFrom == value)
        {
          return;
        }

        this._selectedFrom = value;
        this.OnPropertyChanged(nameof(this.TapRangeCommand));
        this.OnPropertyChanged(nameof(this.TapRangeRightCommand));
        this.OnPropertyChanged(nameof(this.SelectedFrom));
      }
    }

    /// <summary>
    /// Inclusive upper age bound, checked against each record's Age parsed with the invariant
    /// culture.
    /// </summary>
    public double SelectedTo
    {
      get
      {
        return this._selectedTo;
      }

      set
      {
        if (this._selectedTo == value)
        {
          return;
        }

        this._selectedTo = value;
        this.OnPropertyChanged(nameof(this.TapRangeCommand));
        this.OnPropertyChanged(nameof(this.TapRangeRightCommand));
        this.OnPropertyChanged(nameof(this.SelectedTo));
      }
    }



    /// <summary>
    /// Ordered range labels. CalculateRangePrevious and CalculateRangeNext look up the current
    /// Range in this list with IndexOf and use the position found as RangeSelected.
    /// </summary>
    public List<string> RangeSource
    {
      get
      {
        return this._rangeSource;
      }

      set
      {
        if (object.Equals(this._rangeSource, value))
        {
          return;
        }

        this._rangeSource = value;
        this.OnPropertyChanged(nameof(this.TapRangeCommand));
        this.OnPropertyChanged(nameof(this.TapRangeRightCommand));
        this.OnPropertyChanged(nameof(this.RangeSource));
      }
    }

    /// <summary>
    /// Only 1 and 2 select the later windows; any other value ends in the 0-2Y branch, which also
    /// forces this back to 0.
    /// </summary>
    public int RangeSelected
    {
      get
      {
        return this._rangeSelected;
      }

      set
      {
        if (this._rangeSelected == value)
        {
          return;
        }

        this._rangeSelected = value;
        this.OnPropertyChanged(nameof(this.TapRangeCommand));
        this.OnPropertyChanged(nameof(this.TapRangeRightCommand));
        this.OnPropertyChanged(nameof(this.RangeSelected));
      }
    }

    /// <summary>
    /// Label of the current age window. The range commands receive this view model as their
    /// parameter and read this value from it.
    /// </summary>
    public string Range
    {
      get
      {
        return this._range;
      }

      set
      {
        if (string.Equals(this._range, value, StringComparison.Ordinal))
        {
          return;
        }

        this._range = value;
        this.OnPropertyChanged(nameof(this.TapRangeCommand));
        this.OnPropertyChanged(nameof(this.TapRangeRightCommand));
        this.OnPropertyChanged(nameof(this.Range));
      }
    }

    /// <summary>
    /// The last successful response. Readings become series and reading records become points; the
    /// two are linked by HealthParameterReadingId and filtered by SelectedGroup.
    /// </summary>
    public FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse GrowthBookDetails
    {
      get
      {
        return this._growthBookDetails;
      }

      set
      {
        if (object.Equals(this._growthBookDetails, value))
        {
          return;
        }

        this._growthBookDetails = value;
        this.OnPropertyChanged(nameof(this.TapRangeCommand));
        this.OnPropertyChanged(nameof(this.TapRangeRightCommand));
        this.OnPropertyChanged(nameof(this.GrowthBookDetails));
      }
    }

    /// <summary>
    /// Chart that receives the series while Property is "Weight". LoadData clears its series on
    /// every load, whichever parameter is active.
    /// </summary>
    public SfCartesianChart MeasurementsChart
    {
      get
      {
        return this._measurementsChart;
      }

      set
      {
        if (object.Equals(this._measurementsChart, value))
        {
          return;
        }

        this._measurementsChart = value;
        this.OnPropertyChanged(nameof(this.TapRangeCommand));
        this.OnPropertyChanged(nameof(this.TapRangeRightCommand));
        this.OnPropertyChanged(nameof(this.MeasurementsChart));
      }
    }
    /// <summary>
    /// Chart that receives the series while Property is "Height", even though its type is a chart
    /// and not a number.
    /// </summary>
    public SfCartesianChart MeasurementsChartHeight
    {
      get
      {
        return this._measurementsChartHeight;
      }

      set
      {
        if (object.Equals(this._measurementsChartHeight, value))
        {
          return;
        }

        this._measurementsChartHeight = value;
        this.OnPropertyChanged(nameof(this.TapRangeCommand));
        this.OnPropertyChanged(nameof(this.TapRangeRightCommand));
        this.OnPropertyChanged(nameof(this.MeasurementsChartHeight));
      }
    }
    /// <summary>
    /// Chart that receives the series while Property is "HeadCircumference".
    /// </summary>
    public SfCartesianChart MeasurementsChartHeadCircumference
    {
      get
      {
        return this._measurementsChartHeadCircumference;
      }

      set
      {
        if (object.Equals(this._measurementsChartHeadCircumference, value))
        {
          return;
        }

        this._measurementsChartHeadCircumference = value;
        this.OnPropertyChanged(nameof(this.TapRangeCommand));
        this.OnPropertyChanged(nameof(this.TapRangeRightCommand));
        this.OnPropertyChanged(nameof(this.MeasurementsChartHeadCircumference));
      }
    }

    /// <summary>
    /// Each read returns a new command. LoadData copies the instance it reads into every chart
    /// point, so the point's tooltip can open the reference page.
    /// </summary>
    public ICommand ReferenceCommand
    {
      get
      {
        return new Microsoft.Maui.Controls.Command(
                                                   async () =>
        {
          await this.Reference(); 
        });
      }
    }

    /// <summary>
    /// The command parameter must be this view model; TapRange casts it and reads Range from it to
    /// step one window back.
    /// </summary>
    public ICommand TapRangeCommand
    {
      get
      {
        return new Microsoft.Maui.Controls.Command<object>(
                                                           (item) =>
        {
          this.TapRange(item);
        });
      }
    }

    /// <summary>
    /// Same contract as TapRangeCommand, but it steps one window forward.
    /// </summary>
    public ICommand TapRangeRightCommand
    {
      get
      {
        return new Microsoft.Maui.Controls.Command<object>(
                                                           (item) =>
        {
          this.TapRangeRight(item);
        });
      }
    }

    /// <summary>
    /// Value bounds and step, written by CalculateChartBounds from the readings in the selected
    /// group.
    /// </summary>
    private double _maxValue = 1;
    private double _minValue;
    private double _stepValue;
    /// <summary>
    /// Age bounds kept as text, taken from the records inside the current window. The maximum is
    /// stored one above the oldest record's age.
    /// </summary>
    private string _minDateOfRecord = "0";
    private string _maxDateOfRecord = "2Y";
    /// <summary>
    /// Round-tripped through the navigation parameters under the key "refresh".
    /// </summary>
    private bool _refresh;
    private Guid _friendId;
    private int _select;
    #endregion

    #region Commands

    /// <summary>
    /// Head-circumference tab: selects its flag, clears the group state as OnNavigatedTo does, and
    /// reloads.
    /// </summary>
    public ICommand SelectCommand
    {
      get
      {
        return new Microsoft.Maui.Controls.Command(
                                                   async () =>
        {
          this.IsTapped = false;
          this.IsSwitched = false;
          this.IsSelected = true;

          this.SelectedGroup=string.Empty;
          this.GroupSegmentVisible = false;
          await this.Load("HeadCircumference");
        });
      }
    }

    /// <summary>
    /// Height tab, with the same reset sequence before the reload.
    /// </summary>
    public ICommand SwitchCommand
    {
      get
      {
        return new Microsoft.Maui.Controls.Command(
                                                   async () =>
        {
          this.IsTapped = false;
          this.IsSwitched = true;
          this.IsSelected = false;

          this.SelectedGroup=string.Empty;
          this.GroupSegmentVisible = false;
          await this.Load("Height");
        });
      }
    }

    /// <summary>
    /// Weight tab, matching the default Property and the initial _isTapped value.
    /// </summary>
    public ICommand TapCommand
    {
      get
      {
        return new Microsoft.Maui.Controls.Command(
                                                   async () =>
        {
          this.IsTapped = true;
          this.IsSwitched = false;
          this.IsSelected = false;

          
          this.SelectedGroup=string.Empty;
          this.GroupSegmentVisible = false;
          await this.Load("Weight");
        });
      }
    }

    #endregion


    /// <summary>
    /// Normalizes the parameter and sets the title, then fetches the data and rebuilds the chart.
    /// For example, "Head Circumference" becomes Property "HeadCircumference" with the "HeadCircum"
    /// title. Any name other than the weight and head-circumference forms gets the Height title,
    /// while Property keeps the raw string.
    /// </summary>
    private async Task Load(string parameter)
    {
      if (parameter == "Head Circumference")
      {
        this.Property = "HeadCircumference";
      }
      else
      {
        this.Property = parameter;
      }

      if (parameter == "Head Circumference" || parameter=="HeadCircumference")
      {
        this.Title = translator1.GetTranslation("HeadCircum");
      }
      else if (parameter == "Weight")
      {
        this.Title = translator1.GetTranslation("Weight");
      }
      else
      {
        this.Title = translator1.GetTranslation("Height");
      }

      // Blocks user actions for the whole request. Both the failure paths navigate back without
      // rethrowing, so the flag is restored on every path that returns.
      this.UserCanAct = false;
      try
      {
        // Only status 200 builds the charts; any other status navigates back.
        var response = await this.GrowthBookApi.GetFriendGrowthBookAsyncWithHttpInfo(this.Property, this._friendId);

        if (response.StatusCode == 200)
        {
          this.GrowthBookDetails = new FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse();
          this.GrowthBookDetails = response.Data;

          // If HealthParameterReadingGroups is null, Any throws ArgumentNullException, which the
          // catch below turns into a back navigation.
          if (this.GrowthBookDetails.HealthParameterReadingGroups
                                     .Any())
          {
            // Defaults the view to the first group. With no groups, SelectedGroup keeps the empty
            // value the callers set before Load.
            this.SelectedGroup = this.GrowthBookDetails.HealthParameterReadingGroups
                                     .FirstOrDefault()
                                     .GroupNumber.ToString();
          }

          // The group choice must be set before InitializeChart, because bounds and series both
          // filter on SelectedGroup.
          this.GetGroupSegments();
          this.InitializeChart();
        }
        else
        {
          await this._navigationService.GoBackAsync();
        }
      }
      catch (Exception)
      {
        // A failed request also leaves the page instead of showing stale charts.
        await this._navigationService.GoBackAsync();
      }

      this.UserCanAct = true;
    }
    private string _selectedGroup = string.Empty;
    private bool _isSwitched;
    private bool _groupSegmentVisible;
    
    /// <summary>
    /// Gives the active chart a new legend whose entries toggle series visibility, then computes
    /// the bounds and builds the series, in that order.
    /// </summary>
    private void InitializeChart()
    {
      if (Property == "Weight")
      {
        MeasurementsChart.Legend = new Syncfusion.Maui.Charts.ChartLegend
                                                                  {
                                                                    ToggleSeriesVisibility = true,
                                                                  };
      }
      else if (Property == "HeadCircumference")
      {
        MeasurementsChartHeadCircumference.Legend =  new Syncfusion.Maui.Charts.ChartLegend
        {
          ToggleSeriesVisibility = true,
        };
      }
      else if (Property == "Height")
      {
        MeasurementsChartHeight.Legend = new Syncfusion.Maui.Charts.ChartLegend
        {
          ToggleSeriesVisibility = true,
        };
      }

      this.CalculateChartBounds();

      this.LoadData();
    }

    /// <summary>
    /// Only ever shows the selector; hiding it is left to the callers, which reset it before every
    /// Load.
    /// </summary>
    private void GetGroupSegments()
    {
      if (this.GrowthBookDetails.HealthParameterReadingGroups.Count() > 1)
      {
        GroupSegmentVisible = true;
      }
    }

    /// <summary>
    /// Computes age and value bounds for the selected group. The age bounds use only the records
    /// inside the SelectedFrom to SelectedTo window. Example: group "1", window 0-24, ages "3",
    /// "10" and "30" give _minDateOfRecord "3" and _maxDateOfRecord "11".
    /// </summary>
    private void CalculateChartBounds()
    {
      if (this.GrowthBookDetails.HealthParameterReadingRecords != null
                                 && this.GrowthBookDetails.HealthParameterReadingRecords.Any())
      {
        var filteredList = this.GrowthBookDetails.HealthParameterReadingRecords.Where(
                                                                                      x => x.GroupNumber.ToString() == this.SelectedGroup
                                                                                      && Convert.ToDouble(x.Age, CultureInfo.InvariantCulture) <= this.SelectedTo
                                                                                      && Convert.ToDouble(x.Age, CultureInfo.InvariantCulture) >= this.SelectedFrom);

        if (filteredList.Any())
        {
          // Unlike the filter above, these parse Age with the current culture. Records that fail
          // decimal.TryParse are skipped rather than thrown on.
          var maxDateOfRecords = filteredList
                                     .Where(x => decimal.TryParse(x.Age, out var date))
                                     .Max(x => Convert.ToDecimal(x.Age));

          var minDateOfRecords = filteredList
                                     .Where(x => decimal.TryParse(x.Age, out var date))
                                     .Min(x => Convert.ToDecimal(x.Age));

          this._minDateOfRecord = minDateOfRecords.ToString() ?? "0";
          this._maxDateOfRecord = (maxDateOfRecords + 1).ToString() ?? "24";
        }

        // These ignore the age window and use every reading in the group. Max and Min over
        // nullable values return null when the group has no values, so the defaults of 1 and 0
        // apply.
        this._maxValue = this.GrowthBookDetails.HealthParameterReadingRecords
                              .Where(x => x.GroupNumber.ToString() == this.SelectedGroup)
                              .Max(x => x.Value) ?? 1;
        this._minValue = this.GrowthBookDetails.HealthParameterReadingRecords
                              .Where(x => x.GroupNumber.ToString() == this.SelectedGroup)
                              .Min(x => x.Value) ?? 0;
      }
      else
      {
        // With no records at all, the bounds fall back to 0 to 1 for values and "0" to "24" for
        // ages. The step set here is overwritten just below, where it becomes Math.Round(1/6),
        // which is 0.
        this._minValue = 0;
        this._maxValue = 1;
        this._stepValue = 0;
        this._minDateOfRecord = "0";
        this._maxDateOfRecord = "24";
      }

      // Splits the value span into six steps. Math.Round uses banker's rounding, so a span of 15
      // gives 2.5, which rounds to 2, and a span of 6 gives 1.
      this._stepValue = Math.Round((this._maxValue - this._minValue) / 6, 0);
    }

    /// <summary>
    /// Clears all three charts, then builds one spline series for each reading in the selected
    /// group, with its records sorted by numeric Age. Points are not limited to the age window
    /// here; only CalculateChartBounds applies it.
    /// </summary>
    private void LoadData()
    {
      MeasurementsChart.Series.Clear();
      MeasurementsChartHeadCircumference.Series.Clear();
      MeasurementsChartHeight.Series.Clear();
      foreach (var healthParameterReading in this.GrowthBookDetails.HealthParameterReadings.Where(
                                                                                                  x => x.GroupNumber.ToString() == this.SelectedGroup))
      {
        var data = new ObservableCollection<ChartPointViewModel>();

        foreach (var healthParameterReadingRecord in this.GrowthBookDetails.HealthParameterReadingRecords.Where(
                                                                                                                 x => x.HealthParameterReadingId
                                                                                                                      == healthParameterReading.Id)
                                                                                                     .OrderBy(x => Convert.ToDouble(x.Age, CultureInfo.InvariantCulture))
                                                                                                     .ToList())
        {
          // Id, Value, DateOfRecord, RecordNumber and HealthParameterReadingId are unwrapped with
          // .Value, so every record in the selected group must carry all five.
          data.Add(
            new ChartPointViewModel
            {
              Id = healthParameterReadingRecord.Id.Value,
              Value = healthParameterReadingRecord.Value.Value,
              DateOfRecord = healthParameterReadingRecord.DateOfRecord.Value,
              RecordNumber = healthParameterReadingRecord.RecordNumber.Value,
              GroupNumber = healthParameterReadingRecord.GroupNumber,
              HealthParameterReadingId = healthParameterReadingRecord.HealthParameterReadingId.Value,
              UnitOfMeasurement = healthParameterReadingRecord.UnitOfMeasurement,
              Age = Convert.ToDouble(healthParameterReadingRecord.Age, CultureInfo.InvariantCulture),
              HealthParameterName = healthParameterReading.Name,
              ReferenceCommand = ReferenceCommand

            });
        }
        var chartData = new SplineSeries
        {
          Label = healthParameterReading.Name,
          EnableAnimation = true,
          EnableTooltip = true,
        };

        // Markers appear only for series named exactly "Weight", "Height" or "Circumference";
        // other series draw as lines only.
        if (healthParameterReading.Name == "Weight" || healthParameterReading.Name == "Height" || healthParameterReading.Name == "Circumference")
        {
          chartData.ShowMarkers = true;
        }

        // The series binds ItemsSource to its own BindingContext with the path ".", so the point
        // collection reaches the chart through binding.
        chartData.BindingContext = data;

        Microsoft.Maui.Controls.BindableObjectExtensions.SetBinding(chartData, SplineSeries.ItemsSourceProperty, ".");

        // The factory builds a new custom tooltip view whenever the template is applied.
        chartData.TooltipTemplate = new Microsoft.Maui.Controls.DataTemplate(() => { return new Fendavo.Mobile.Components.CustomChartPointToolTipGrowthBook(); });

        // These paths name ChartPointViewModel properties: Age on the X axis and Value on the Y
        // axis.
        chartData.XBindingPath = "Age";
        chartData.YBindingPath = "Value";


        // The series goes only to the chart matching Property; the other two stay cleared.
        if (Property == "Weight")
        {
          MeasurementsChart.Series.Add(chartData);
        }
        else if (Property == "HeadCircumference")
        {
          MeasurementsChartHeadCircumference.Series.Add(chartData);
        }
        else if (Property == "Height")
        {
          MeasurementsChartHeight.Series.Add(chartData);
        }
      }

      this.RedrawAxis();


    }

    private void RedrawAxis()
    {
    }


    /// <summary>
    /// Blocks user actions while the navigation to the reference page is awaited.
    /// </summary>
    private async Task Reference()
    {
      this.UserCanAct = false;
      await this._navigationService.NavigateAsync("ReferenceForGrowthChart");
      this.UserCanAct = true;
    }

    /// <summary>
    /// Moves the age window one step back, using the Range read from the command parameter. It then
    /// recomputes the bounds and rebuilds the series for the same group without fetching again.
    /// </summary>
    private void TapRange(object item)
    {
      var param = item as FriendGrowthBookViewModel;

      this.CalculateRangePrevious(param.Range);

      this.CalculateChartBounds();
      this.LoadData();

      this.RedrawAxis();
    }

    /// <summary>
    /// Forward counterpart of TapRange, with the same recompute and rebuild steps.
    /// </summary>
    private void TapRangeRight(object item)
    {
      var param = item as FriendGrowthBookViewModel;

      this.CalculateRangeNext(param.Range);

      this.CalculateChartBounds();
      this.LoadData();

      this.RedrawAxis();
    }

    /// <summary>
    /// Maps RangeSelected to a label and an age window. Any value other than 1 or 2, including the
    /// initial 0, yields "0-2Y" with 0 to 24.
    /// </summary>
    private void CalculateRange()
    {
      if (this.RangeSelected == 1)
      {
        this.Range = "2-5Y";
        this.SelectedFrom = 25;
        this.SelectedTo = 60;
      }
      else if (this.RangeSelected == 2)
      {
        this.Range = "5-18Y";
        this.SelectedFrom = 61;
        this.SelectedTo = 216;
      }
      else
      {
        this.Range = "0-2Y";
        this.RangeSelected = 0;
        this.SelectedFrom = 0;
        this.SelectedTo = 24;
      }
    }

    /// <summary>
    /// Example: with RangeSource ["0-2Y","2-5Y","5-18Y"], "2-5Y" is at index 1, so the new index is
    /// 0 and the else branch applies: 0-2Y, HasPrevious false. From index 0 the ternary keeps 0. An
    /// unknown label gives -2, which the else branch also resets to 0.
    /// </summary>
    private void CalculateRangePrevious(string item)
    {

      this.RangeSelected = this.RangeSource.IndexOf(item) - 1 != -1 ? this.RangeSource.IndexOf(item) - 1 : 0;

      if (this.RangeSelected == 1)
      {
        this.Range = "2-5Y";
        this.SelectedFrom = 25;
        this.SelectedTo = 60;
        this.HasNext = true;
        this.HasPrevious = true;
      }
      else if (this.RangeSelected == 2)
      {
        this.Range = "5-18Y";
        this.SelectedFrom = 61;
        this.SelectedTo = 216;
        // The 2 branch leaves HasPrevious unchanged.
        this.HasNext = false;
      }
      else
      {
        this.HasNext = true;
        this.HasPrevious = false;
        this.Range = "0-2Y";
        this.RangeSelected = 0;
        this.SelectedFrom = 0;
        this.SelectedTo = 24;
      }
    }

    /// <summary>
    /// Example: "0-2Y" at index 0 moves to 1. Stepping past the last index, 2 + 1 = 3, or from an
    /// unknown label, -1 + 1 = 0, ends in the else branch, which shows 0-2Y.
    /// </summary>
    private void CalculateRangeNext(string item)
    {

      this.RangeSelected = this.RangeSource.IndexOf(item) + 1;

      if (this.RangeSelected == 1)
      {
        this.Range = "2-5Y";
        this.SelectedFrom = 25;
        this.SelectedTo = 60;
        this.HasPrevious = true;
        // A further step is offered only when the list holds exactly three labels.
        this.HasNext = this.RangeSource.Count() == 3;
      }
      else if (this.RangeSelected == 2)
      {
        this.Range = "5-18Y";
        this.SelectedFrom = 61;
        this.SelectedTo = 216;
        this.HasNext = false;
        this.HasPrevious = true;
      }
      else
      {
        this.Range = "0-2Y";
        this.RangeSelected = 0;
        this.SelectedFrom = 0;
        this.SelectedTo = 24;
        // This branch leaves HasNext unchanged.
        this.HasPrevious = false;
      }
    }

    /// <summary>
    /// Setters pass explicit names, including those of the two range commands, so one change can
    /// signal several bindings.
    /// </summary>
    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
      this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// One chart point, bound by a spline series and its tooltip. Each setter raises a change only
    /// when the new value differs, using the BindableBase overload that takes event arguments.
    /// </summary>
    public class
      ChartPointViewModel : BindableBase, INotifyPropertyChanged
    {
      
      public Guid Id
      {
        get
        {
          return this._id;
        }

        set
        {
          if (this._id == value)
          {
            return;
          }

          this._id = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.Id)));
        }
      }
      
      
      /// <summary>
      /// Nullable, and compared with Nullable.Equals, so null equals null and a change between null
      /// and a number raises a notification.
      /// </summary>
      public int? GroupNumber
      {
        get
        {
          return this._groupNumber;
        }

        set
        {
          if (Nullable.Equals(this._groupNumber, value))
          {
            return;
          }

          this._groupNumber = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.GroupNumber)));
        }
      }

      
      public Guid RecordNumber
      {
        get
        {
          return this._recordNumber;
        }

        set
        {
          if (this._recordNumber == value)
          {
            return;
          }

          this._recordNumber = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.RecordNumber)));
        }
      }

      
      public Guid HealthParameterReadingId
      {
        get
        {
          return this._healthParameterReadingId;
        }

        set
        {
          if (this._healthParameterReadingId == value)
          {
            return;
          }

          this._healthParameterReadingId = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.HealthParameterReadingId)));
        }
      }

      
      /// <summary>
      /// Y coordinate of the point, unwrapped from the record's nullable value.
      /// </summary>
      public double Value
      {
        get
        {
          return this._value;
        }

        set
        {
          if (this._value == value)
          {
            return;
          }

          this._value = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.Value)));
        }
      }
      
      
      public string UnitOfMeasurement
      {
        get
        {
          return this._unitOfMeasurement;
        }

        set
        {
          if (string.Equals(this._unitOfMeasurement, value, StringComparison.Ordinal))
          {
            return;
          }

          this._unitOfMeasurement = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.UnitOfMeasurement)));
        }
      }

      
      /// <summary>
      /// X coordinate of the point, parsed from the record's text with the invariant culture.
      /// </summary>
      public double Age
      {
        get
        {
          return this._age;
        }

        set
        {
          if (this._age == value)
          {
            return;
          }

          this._age = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.Age)));
        }
      }

      
      public string HealthParameterName
      {
        get
        {
          return this._healthParameterName;
        }

        set
        {
          if (string.Equals(this._healthParameterName, value, StringComparison.Ordinal))
          {
            return;
          }

          this._healthParameterName = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.HealthParameterName)));
        }
      }

      
      public DateTime DateOfRecord
      {
        get
        {
          return this._dateOfRecord;
        }

        set
        {
          if (DateTime.Equals(this._dateOfRecord, value))
          {
            return;
          }

          this._dateOfRecord = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.DateOfRecord)));
        }
      }

      
      public ICommand EditCommand
      {
        get
        {
          return this._editCommand;
        }

        set
        {
          if (object.Equals(this._editCommand, value))
          {
            return;
          }

          this._editCommand = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.EditCommand)));
        }
      }

      
      /// <summary>
      /// Holds the owning view model's ReferenceCommand, so the tooltip can start navigation to the
      /// reference page.
      /// </summary>
      public ICommand ReferenceCommand
      {
        get
        {
          return this._referenceCommand;
        }

        set
        {
          if (object.Equals(this._referenceCommand, value))
          {
            return;
          }

          this._referenceCommand = value;
          this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.ReferenceCommand)));
        }
      }

      private Guid _id;
      private int? _groupNumber;
      private Guid _recordNumber;
      private Guid _healthParameterReadingId;
      private double _value;
      private string _unitOfMeasurement;
      private double _age;
      private string _healthParameterName;
      private DateTime _dateOfRecord;
      private ICommand _editCommand;
      private ICommand _referenceCommand;
    }

    /// <summary>
    /// Starts true to match the default Property "Weight", so the weight tab shows as selected
    /// before any tab is tapped.
    /// </summary>
    private bool _isTapped = true;
    private string _property = "Weight";
    /// <summary>
    /// All three charts are created once here. InitializeChart and LoadData dereference them
    /// without checks, so they must stay non-null.
    /// </summary>
    private Syncfusion.Maui.Charts.SfCartesianChart _measurementsChart = new Syncfusion.Maui.Charts.SfCartesianChart();
    private Syncfusion.Maui.Charts.SfCartesianChart _measurementsChartHeight = new Syncfusion.Maui.Charts.SfCartesianChart();
    private Syncfusion.Maui.Charts.SfCartesianChart _measurementsChartHeadCircumference = new Syncfusion.Maui.Charts.SfCartesianChart();

    /// <summary>
    /// Starts as an empty response, so bindings have an object to read before the first Load
    /// completes.
    /// </summary>
    private FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse _growthBookDetails = new FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse();
    private List<string> _rangeSource = new List<string>();
    /// <summary>
    /// Matches the "0-2Y" window that CalculateRange selects by default.
    /// </summary>
    private double _selectedTo = 24;
    private string _title = string.Empty;
    private double _selectedFrom;
    private bool _isSelected;
    private bool _hasPrevious;
    private bool _hasNext;
    private int _rangeSelected;
    private string _range;
  }
}
