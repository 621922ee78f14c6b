/*
 * Backs a confirmation popup for copying an existing medicine. When the popup opens, it reads a
 * "MedicineReminder" navigation parameter and copies it into Model, with the start date set to
 * now. The copy command builds DuplicatedModel for the cached selected profile's account and sends
 * it through the shared medicine service. If the response is non-null, it calls GoBackAsync twice,
 * and the second call passes LoadData=true. Cancel only logs an event and closes the popup.
 * Exceptions in navigation and duplication are sent to crash tracking and are not rethrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Maui.Alerts;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.MedicinesServices;
using IO.Swagger.Model;
using Microsoft.Maui.Controls;
using Prism.Common;
using Prism.Navigation;
using Syncfusion.Maui.PdfViewer;

namespace Fendavo.Mobile.Views.Medicines
{
    public class DuplicateConfirmationPopupViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private readonly IPopupPageNavigation popupNavigation;

        /// <summary>
        /// Holds the account id read once at construction. DuplicateMedicine parses it as a Guid,
        /// so a value that is not a Guid throws there and is logged by that method's catch.
        /// </summary>
        private string currentAccountId;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private Medicine model = new Medicine();

        private Medicine duplicatedModel = new Medicine();

        public DuplicateConfirmationPopupViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
        {
            // The profile id is taken from the cache only here, so changing the profile later does
            // not update this popup.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            popupNavigation = navigation1;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                if (parameters != null)
                {
                    if (parameters.ContainsKey("MedicineReminder"))
                    {
                        var medicineReminder = parameters["MedicineReminder"] as Medicine;
                        if (medicineReminder != null)
                        {
                            // Only the listed fields are copied. Id is kept so that
                            // DuplicateMedicine's null check passes, and StartDate is replaced
                            // with the current time. If the key is missing or the value is not a
                            // Medicine, Model stays the empty instance from its field initializer.
                            Model = new Medicine()
                            {
                                Id = medicineReminder.Id,
                                Name = medicineReminder.Name,
                                StartDate = DateTime.Now,
                                EndDate = medicineReminder.EndDate,
                                ImageUri = medicineReminder.ImageUri,
                                MedicineFrequency = medicineReminder.MedicineFrequency,
                                UnitOfMeasurement = medicineReminder.UnitOfMeasurement,
                                Dosage = medicineReminder.Dosage
                            };
                        }
                    }
                    
                }
                // The view model puts itself into the parameters under "ClassName" before the base
                // handler runs.
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DuplicateConfirmationPopupViewModel", "OnNavigatedTo");
            }
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            // This Add runs outside the try, so an exception from it is not logged by the catch
            // below.
            parameters.Add("ClassName", this);
            try
            {
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DuplicateConfirmationPopupViewModel", "OnNavigatedFrom");
            }
        }

        public string CurrentAccountId
        {
            get { return currentAccountId; }
            set
            {
                // The static string.Equals accepts nulls, and an unchanged value raises no
                // PropertyChanged.
                if (string.Equals(currentAccountId, value))
                    return;

                currentAccountId = value;
                OnPropertyChanged("CurrentAccountId");
            }
        }

        public Medicine Model
        {
            get { return model; }
            set
            {
                // Equals(object, object) skips notification when the same or an equal Medicine is
                // assigned.
                if (Equals(model, value))
                    return;

                model = value;
                OnPropertyChanged("Model");
            }
        }

        public Medicine DuplicatedModel
        {
            get { return duplicatedModel; }
            set
            {
                if (Equals(duplicatedModel, value))
                    return;

                duplicatedModel = value;
                OnPropertyChanged("DuplicatedModel");
            }
        }

        public ICommand CopyCommandClicked
        {
            get
            {
                // Each get builds a new Command. The command parameter is ignored, and the current
                // Model is always duplicated.
                return new Command(
                    execute: async (item) =>
                    {
                        await DuplicateMedicine(Model);
                    });
            }
        }

        public ICommand CancelCommandClicked
        {
            get
            {
                return new Command(
                    execute: async () =>
                    {
                        // Only the popup is closed here, and no LoadData flag is sent back.
                        AppCenterHelper.AddTrackEvent("Cancel button pressed from Duplicate Confirmation Popup");
                        await popupNavigation.GoBackAsync();
                    });
            }
        }
        


        /// <summary>
        /// Builds the duplicate and sends it. On success it navigates back; on any failure the
        /// popup stays open and the exception is only logged.
        /// </summary>
        private async Task DuplicateMedicine(Medicine medicine)
        {
            AppCenterHelper.AddTrackEvent("Duplicate button pressed from Duplicate Confirmation Popup");

            try
            {
                // A Medicine with no Id, such as the default empty Model, sends nothing and leaves
                // the popup open.
                if (medicine.Id != null)
                {
                    // The copy has no Id and belongs to the current profile's account. Frequency
                    // is cast to the request's nullable enum type and back to long; if that
                    // nullable has no value, .Value throws and the catch below logs it.
                    DuplicatedModel = new Medicine
                    {
                        AccountId = Guid.Parse(CurrentAccountId),
                        Name = medicine.Name,
                        ImageUri = medicine.ImageUri,
                        StartDate = DateTime.Now,
                        EndDate = medicine.EndDate,
                        MedicineFrequency = (long)((FendavoMobApiServicesFeaturesMedicinesAddMedicineRequest.MedicineFrequencyEnum?)medicine.MedicineFrequency).Value,
                        Dosage = medicine.Dosage,
                        UnitOfMeasurement = medicine.UnitOfMeasurement
                    };


                    var clientResponse = await ServiceManager.Instance.MedicineService.CreateMedicineMultipartByAccountId
                    (DuplicatedModel, CurrentAccountId);

                    // A null response gives no feedback, and the popup stays open.
                    if (clientResponse != null)
                    {
                        await popupNavigation.GoBackAsync();
                        // Only this second back navigation carries LoadData=true, so the page that
                        // receives it can reload its list.
                        await popupNavigation.GoBackAsync(new NavigationParameters { { "LoadData", true } });
                    }
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DuplicateConfirmationPopupViewModel", "DuplicateMedicine");
            }
        }

    }
}
