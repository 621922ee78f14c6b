/*
 * Talks to the observations API through an injected IServiceHelper: it loads observation groups,
 * posts measurement records, saves group visibility, reads and updates Ocr records, polls change
 * flags and fetches vital-sign tile data. Each method makes one helper call and folds the reply
 * into a single value. Any exception, including one raised when a null reply is dereferenced by a
 * Length or property check, is sent to AppCenterHelper.TrackCrashes and becomes false or null. The
 * rest of the file holds the JSON shapes for those calls. Observationgroup alone derives from
 * Prism's BindableBase so a bound view updates when its values change; the other classes are plain
 * data holders.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using static Fendavo.Mobile.Models.URL;
using Newtonsoft.Json;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Services.ObservationsServices
{
    public class ObservationService
    {
        /// <summary>
        /// Injected once and used by every method; the service keeps no other state between calls.
        /// </summary>
        private readonly IServiceHelper _serviceHelper;

        public ObservationService(IServiceHelper serviceHelper)
        {
            _serviceHelper = serviceHelper;
        }

        /// <summary>
        /// Callers never receive an empty array: an empty group list returns null, and a null reply
        /// or a null ObservationGroups throws inside the try, is logged and also returns null.
        /// </summary>
        public async Task<Observationgroup[]> GetObservationsList(string CurrentUserId)
        {
            try
            {
                var Observations = await _serviceHelper.Get<ObservationModel>(Fendavo.Mobile.Models.URL.Observations.ObservationGroups(CurrentUserId, true), true);
                if (Observations.ObservationGroups.Length > 0)
                {
                    return Observations.ObservationGroups;
                }
                return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObservationService), nameof(GetObservationsList));
                return null;
            }
        }

        /// <summary>
        /// The target address is built from the observation id and the user id; any non-empty reply
        /// counts as created, and an empty or null one gives false.
        /// </summary>
        public async Task<bool> CreateNewMeasurements(MeasurementsModel measurementsObject, Guid observationId, string CurrentUserId)
        {
            try
            {
                string createdObservation = await _serviceHelper.Post(measurementsObject, URL.Observations.PostObservationRecord(observationId, CurrentUserId));
                if (!string.IsNullOrEmpty(createdObservation))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObservationService), nameof(CreateNewMeasurements));
                return false;
            }

        }

        /// <summary>
        /// The address is fixed, so the account travels inside the model; success needs the exact
        /// ordinal reply "Updated", so "updated" or "Updated " gives false.
        /// </summary>
        public async Task<bool> UpdateObservations(UpdateObservationsModel updateObservationsModel)
        {
            try
            {
                string result = await _serviceHelper.Put(updateObservationsModel, URL.Observations.EditObservationGroupsShortcuts);
                if (result == "Updated")
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObservationService), nameof(UpdateObservations));
                return false;
            }


        }

        /// <summary>
        /// Returns the whole model only when it holds at least one record; zero records return
        /// null, as does a null reply or array after the exception is logged.
        /// </summary>
        public async Task<OcrObservationsModel> GetOcrObservationsRecord(string accountId, string observationId, string recordNumber)
        {
            try
            {
                var Observations = await _serviceHelper.Get<OcrObservationsModel>(Fendavo.Mobile.Models.URL.Observations.GetOcrRecords(accountId, observationId, recordNumber), true);
                if (Observations.observationRecords.Length > 0)
                {
                    return Observations;
                }
                return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObservationService), nameof(GetOcrObservationsRecord));
                return null;
            }
        }

        /// <summary>
        /// The method takes the account id before the record number, but the URL builder receives
        /// them in the opposite order; keep that order when changing either call.
        /// </summary>
        public async Task<bool> UpdateOCrVerificationRecord(OcrObservationRecord recordObject, string CurrentAccountId, string recordNumber)
        {
            try
            {
                string result = await _serviceHelper.Put(recordObject, URL.Observations.UpdateOcrRecord(recordNumber, CurrentAccountId));
                if (result == "Updated")
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObservationService), nameof(UpdateOCrVerificationRecord));
                return false;
            }


        }

        /// <summary>
        /// The Guid is turned into its default text form, 32 hex digits in five hyphen-separated
        /// groups, 36 characters in all; a missing number returns null rather than an empty string.
        /// </summary>
        public async Task<string> GetOcrRecordNumber(string accountId, string observationId)
        {
            try
            {
                var Observations = await _serviceHelper.Get<RecordNumber>(Fendavo.Mobile.Models.URL.Observations.OcrRecordNumber(accountId, observationId), true);
                if (Observations.recordNumber != null)
                {
                    return Observations.recordNumber.ToString();
                }
                return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObservationService), nameof(GetOcrRecordNumber));
                return null;
            }
        }


        /// <summary>
        /// Only the Change flag decides the result; StatusCode is read into the model but never
        /// inspected here.
        /// </summary>
        public async Task<bool> ObservationsUpdatesStatus(string accountId)
        {
            try
            {
                var Observations = await _serviceHelper.Get<ObservationsUpdatesStateModel>(Fendavo.Mobile.Models.URL.Observations.CheckForObservationsUpdate(accountId), true);
                if (Observations.Change)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObservationService), nameof(ObservationsUpdatesStatus));
                return false;
            }
        }

        /// <summary>
        /// Same reply shape and result rule as the account-only overload, but the request goes to
        /// the GetWeightGoals address built from the account and observation ids. Both overloads
        /// log crashes under the same method name, so logs alone don't tell them apart.
        /// </summary>
        public async Task<bool> ObservationsUpdatesStatus(string accountId, string observationid)
        {
            try
            {
                var Observations = await _serviceHelper.Get<ObservationsUpdatesStateModel>(Fendavo.Mobile.Models.URL.Observations.GetWeightGoals(accountId, observationid), true);
                if (Observations.Change)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObservationService), nameof(ObservationsUpdatesStatus));
                return false;
            }
        }

        /// <summary>
        /// The vital-signs code and account id build the address, while observationid is passed to
        /// Get as a separate third argument, not into the URL builder.
        /// </summary>
        public async Task<VitalSignsHealthItems> GetObservationRecordTileDetails(string vitalSignsCode, string observationid, string CurrentAccountId)
        {
            try
            {
                var obsRecord = await _serviceHelper.Get<VitalSignsHealthItems>(URL.Observations.GetObservationRecordTileDetails(vitalSignsCode, CurrentAccountId), true, observationid);

                if (obsRecord != null)
                {
                    return obsRecord;
                }
                return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObservationService), nameof(GetObservationRecordTileDetails));
                return null;
            }
        }

    }

    /// <summary>
    /// Top-level reply of GetObservationsList; Links is left as an untyped object and is not read
    /// in this file.
    /// </summary>
    public class ObservationModel
    {
        [JsonProperty("observationGroups")]
        public Observationgroup[] ObservationGroups { get; set; }

        [JsonProperty("links")]
        public object Links { get; set; }
    }

    /// <summary>
    /// Each JSON-backed setter compares before assigning, so PropertyChanged fires only on a real
    /// change. Strings are compared ordinally, so "Kg" and "kg" differ and raise an event. Arrays
    /// and Links are compared by reference.
    /// </summary>
    public class Observationgroup : BindableBase
    {
        private Guid _observationGroupId;
        private string _code;
        private string _name;
        private string _note;
        private string _imageUrl;
        private bool _isVisible = false;
        private decimal _lastValue;
        /// <summary>
        /// Starts at DateTime.MinValue rather than the current time, so a group with no date set is
        /// distinguishable from a dated one.
        /// </summary>
        private DateTime _lastDateRecord = DateTime.MinValue;
        private string _lastUnit;
        private bool _hasSourceRecord;
        private Unit[] _units;
        private Observation[] _observations;
        private object _links;

        [JsonProperty("observationGroupId")]
        public Guid ObservationGroupId
        {
            get => _observationGroupId;
            set
            {
                if (_observationGroupId.Equals(value)) return;

                _observationGroupId = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ObservationGroupId)));
            }
        }

        [JsonProperty("code")]
        public string Code
        {
            get => _code;
            set
            {
                if (string.Equals(_code, value, StringComparison.Ordinal)) return;

                _code = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Code)));
            }
        }

        [JsonProperty("name")]
        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal)) return;

                _name = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Name)));
            }
        }

        [JsonProperty("note")]
        public string Note
        {
            get => _note;
            set
            {
                if (string.Equals(_note, value, StringComparison.Ordinal)) return;

                _note = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Note)));
            }
        }

        [JsonProperty("imageUrl")]
        public string ImageUrl
        {
            get => _imageUrl;
            set
            {
                if (string.Equals(_imageUrl, value, StringComparison.Ordinal)) return;

                _imageUrl = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ImageUrl)));
            }
        }

        [JsonProperty("isVisible")]
        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                if (_isVisible.Equals(value)) return;

                _isVisible = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsVisible)));
            }
        }

        [JsonProperty("lastValue")]
        public decimal LastValue
        {
            get => _lastValue;
            set
            {
                if (_lastValue.Equals(value)) return;

                _lastValue = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(LastValue)));
            }
        }

        [JsonProperty("lastDateRecord")]
        public DateTime LastDateRecord
        {
            get => _lastDateRecord;
            set
            {
                if (_lastDateRecord.Equals(value)) return;

                _lastDateRecord = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(LastDateRecord)));
            }
        }

        [JsonProperty("lastUnit")]
        public string LastUnit
        {
            get => _lastUnit;
            set
            {
                if (string.Equals(_lastUnit, value, StringComparison.Ordinal)) return;

                _lastUnit = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(LastUnit)));
            }
        }

        [JsonProperty("hasSourceRecord")]
        public bool HasSourceRecord
        {
            get => _hasSourceRecord;
            set
            {
                if (_hasSourceRecord.Equals(value)) return;

                _hasSourceRecord = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(HasSourceRecord)));
            }
        }

        [JsonProperty("units")]
        public Unit[] Units
        {
            get => _units;
            set
            {
                // Equals on arrays compares references: assigning a new array with the same units
                // still raises a Units change, while mutating an element of the current array
                // raises nothing.
                if (Equals(_units, value)) return;

                _units = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Units)));
            }
        }

        [JsonProperty("observations")]
        public Observation[] Observations
        {
            get => _observations;
            set
            {
                if (Equals(_observations, value)) return;

                _observations = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Observations)));
            }
        }

        [JsonProperty("links")]
        public object Links
        {
            get => _links;
            set
            {
                if (Equals(_links, value)) return;

                _links = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Links)));
            }
        }

        private int _hideObservation;
        private bool _showNewImages;

        [JsonProperty("hideObservation")]
        public int HideObservation
        {
            get => _hideObservation;
            set
            {
                if (_hideObservation.Equals(value)) return;

                _hideObservation = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(HideObservation)));
            }
        }

        [JsonProperty("showNewImages")]
        public bool ShowNewImages
        {
            get => _showNewImages;
            set
            {
                if (_showNewImages.Equals(value)) return;

                _showNewImages = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ShowNewImages)));
            }
        }
        /// <summary>
        /// These two carry no JsonProperty attribute, unlike the values above, and go through
        /// Prism's SetProperty, which assigns and raises PropertyChanged for the property's own
        /// name; the early return skips the call when the value is unchanged.
        /// </summary>
        bool my_isitemvisiable;
        public bool IsItemVisiable
        {
            get => my_isitemvisiable;
            set
            {
                if (my_isitemvisiable == value)
                    return;
                SetProperty(ref my_isitemvisiable, value);
            }
        }
        bool is_open;
        public bool IsOpen
        {
            get => is_open;
            set
            {
                if (is_open == value)
                    return;
                SetProperty(ref is_open, value);
            }
        }
    }

    /// <summary>
    /// Plain item inside a group, with no change notification. LastValue is a double here but a
    /// decimal on the group, and LastDateRecord stays an unparsed string.
    /// </summary>
    public class Observation
    {
        [JsonProperty("observationId")]
        public Guid ObservationId { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("note")]
        public string Note { get; set; }

        [JsonProperty("lastValue")]
        public double LastValue { get; set; }

        [JsonProperty("lastDateRecord")]
        public string LastDateRecord { get; set; }

        [JsonProperty("lastUnit")]
        public string LastUnit { get; set; }

        [JsonProperty("hasSourceRecord")]
        public bool HasSourceRecord { get; set; }

        [JsonProperty("units")]
        public Unit[] Units { get; set; }
    }

    /// <summary>
    /// Both limits are nullable, so a JSON null or a missing bound becomes null; Max is a double
    /// while Min is a long. UnitUnit is bound to the JSON key "unit".
    /// </summary>
    public class Unit
    {
        [JsonProperty("unitId")]
        public Guid UnitId { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("unit")]
        public string UnitUnit { get; set; }

        [JsonProperty("max")]
        public double? Max { get; set; }

        [JsonProperty("min")]
        public long? Min { get; set; }

        [JsonProperty("isDefault")]
        public bool IsDefault { get; set; }
    }

    /// <summary>
    /// Body for UpdateObservations: a visibility flag per group, plus the account the change
    /// belongs to.
    /// </summary>
    public class UpdateObservationsModel
    {
        public List<Observationconfiguration> ObservationConfigurations { get; set; }
        public string AccountId { get; set; }
    }

    public class Observationconfiguration
    {
        /// <summary>
        /// Held as a string here, while Observationgroup keeps its id as a Guid, so callers convert
        /// when building this list.
        /// </summary>
        public string ObservationGroupId { get; set; }
        public bool IsVisible { get; set; }
    }

    /// <summary>
    /// Body for CreateNewMeasurements; the observation id travels both in the body and in the
    /// address.
    /// </summary>
    public class MeasurementsModel
    {
        [JsonProperty("observationRecords")]
        public ObservationRecord[] ObservationRecords { get; set; }

        /// <summary>
        /// Serialized under the key "ObservationId" with a capital O, unlike the camel-case keys of
        /// its neighbours.
        /// </summary>
        [JsonProperty("ObservationId")]
        public Guid ObservationId { get; set; }
    }

    /// <summary>
    /// One dated reading: each record holds components, and each component holds the quantities
    /// measured for one observation code.
    /// </summary>
    public class ObservationRecord
    {
        [JsonProperty("components")]
        public Component[] Components { get; set; }

        [JsonProperty("effectiveDateTime")]
        public DateTimeOffset EffectiveDateTime { get; set; }

        [JsonProperty("note")]
        public string Note { get; set; }
    }

    public class Component
    {
        [JsonProperty("quantities")]
        public Quantity[] Quantities { get; set; }

        [JsonProperty("observationCode")]
        public string ObservationCode { get; set; }

        [JsonProperty("observationName")]
        public string ObservationName { get; set; }
    }

    public class Quantity
    {
        /// <summary>
        /// Nullable, so a component can name a unit while leaving the value empty.
        /// </summary>
        [JsonProperty("value")]
        public double? Value { get; set; }

        [JsonProperty("unit")]
        public string Unit { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("unitId")]
        public Guid UnitId { get; set; }
    }
    /// <summary>
    /// Reply of GetOcrObservationsRecord; observationRecords must be non-null and non-empty for the
    /// method to return it.
    /// </summary>
    public class OcrObservationsModel
    {
        public Observationrecord[] observationRecords { get; set; }
        public DateTimeOffset createdOn { get; set; }
        public string imageUrl { get; set; }
    }

    public class Observationrecord
    {
        public string observationId { get; set; }
        public string observationName { get; set; }
        public string selectedUnitName { get; set; }
        public float value { get; set; }
        public string selectedUnitId { get; set; }
        /// <summary>
        /// Starts true and stays true unless a value is assigned.
        /// </summary>
        public bool HasUnits { get; set; } = true;
        public Allunit[] allUnits { get; set; }
        /// <summary>
        /// Date and time of day are held in two separate members rather than in one DateTime.
        /// </summary>
        public DateTime RecordDate { get; set; }
        public TimeSpan RecordTime { get; set; }
    }

    public class Allunit
    {
        public string code { get; set; }
        public string name { get; set; }
        public string system { get; set; }
        public bool isDefault { get; set; }
        public string observationId { get; set; }
        public object observation { get; set; }
        public string id { get; set; }
        public DateTime createdOn { get; set; }
        public string createdBy { get; set; }
        public DateTime modifiedOn { get; set; }
        public string modifiedBy { get; set; }
    }
    /// <summary>
    /// Wrapper read by GetOcrRecordNumber; a null recordNumber makes that method return null.
    /// </summary>
    public class RecordNumber
    {
        public Guid? recordNumber { get; set; }
    }

    /// <summary>
    /// Body for UpdateOCrVerificationRecord; Source starts as the string "0" unless set.
    /// </summary>
    public class OcrObservationRecord
    {
        public string AccountId { get; set; }

        public string RecordNumber { get; set; }

        public string Source { get; set; } = "0";

        public bool NeedsSync { get; set; }
        public DateTimeOffset DateOfRecord { get; set; }
        public string Note { get; set; }

        /// <summary>
        /// An ObservableCollection, so a bound list view can track edits as items are added or
        /// removed before saving.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ocrUpdatedList> editedRecordComponents { get; set; }
    }

    /// <summary>
    /// Edited value per unit, with both the unit id and the value carried as strings.
    /// </summary>
    public class ocrUpdatedList
    {
        public string UnitId { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Reply of both ObservationsUpdatesStatus overloads; only Change is read there.
    /// </summary>
    public class ObservationsUpdatesStateModel
    {
        public bool Change { get; set; }
        public int StatusCode { get; set; }
    }

    /// <summary>
    /// One measured value of a record; isDefault marks the unit flagged as default in the reply.
    /// </summary>
    public class VSQuantity
    {
        public string unitId { get; set; }
        public double value { get; set; }
        public string code { get; set; }
        public bool isDefault { get; set; }
    }

    public class Interpretations
    {
        [JsonProperty("system")]
        public string System { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("display")]
        public string Display { get; set; }

        [JsonProperty("textKey")]
        public string TextKey { get; set; }

        [JsonProperty("infoKey")]
        public string InfoKey { get; set; }


        /// <summary>
        /// Bound to the JSON key "mainLabelKey" although the property is named MinLabelKey.
        /// </summary>
        [JsonProperty("mainLabelKey")]
        public string MinLabelKey { get; set; }

        [JsonProperty("maxLabelKey")]
        public string MaxLabelKey { get; set; }
    }

    /// <summary>
    /// One reading of a component, with its quantities, interpretations, colour, note and audit
    /// times.
    /// </summary>
    public class VSRecord
    {
        public string recordNumber { get; set; }
        public string account_observation_id { get; set; }

        [JsonProperty("interpretations")]
        public Interpretations[] Interpretations { get; set; }
        public string color { get; set; }
        public string note { get; set; }
        public List<VSQuantity> quantity { get; set; }
        public string id { get; set; }
        public DateTime createdOn { get; set; }
        public string createdBy { get; set; }
        public DateTime modifiedOn { get; set; }
        public string modifiedBy { get; set; }
        public DateTime datetime { get; set; }
    }

    public class VSComponent
    {
        public string observationId { get; set; }
        public string code { get; set; }
        public List<VSRecord> records { get; set; }
    }

    /// <summary>
    /// Reply of GetObservationRecordTileDetails: an account and code, then components, each holding
    /// its records, each holding its quantities.
    /// </summary>
    public class VitalSignsHealthItems
    {
        public string accountId { get; set; }
        public string code { get; set; }
        public List<VSComponent> components { get; set; }
        public string etag { get; set; }
    }

    public class Parameter
    {
        public string parameterId { get; set; }
        public string code { get; set; }
    }

    /// <summary>
    /// Request shape pairing an account and a vital-signs code with a list of parameter id/code
    /// pairs.
    /// </summary>
    public class ObservationsRequest
    {
        public string accountId { get; set; }
        public string vitalSignsCode { get; set; }
        public List<Parameter> parameters { get; set; }
    }
}
