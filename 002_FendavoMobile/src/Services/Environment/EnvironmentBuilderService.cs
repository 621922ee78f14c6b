/*
 * Chooses which set of API path segments the app uses and stores them in CacheStorageHelper's
 * base-URL properties. EnvironmentBuilderFunc is the entry point and always passes true, which
 * picks the plain names from APISContstants; false would pick the "-slot" names. Both methods
 * catch and report exceptions instead of throwing. A failure therefore leaves the base URLs
 * assigned before it in place.
 */
using System;
using Fendavo.Mobile.Helper;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Services.Environment
{
    public class EnvironmentBuilderService
    {
        #region EntryPointForEnvironmentBuilder
        /// <summary>
        /// Marked async but awaits nothing, so it runs synchronously and returns a completed task.
        /// The base URLs keep their earlier values until this runs.
        /// </summary>
        public async Task EnvironmentBuilderFunc()
        {
            try
            {
                {
                    // The hard-coded true selects the non-slot segments.
                    SetBaseSuffixURL(true);
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(EnvironmentBuilderService), nameof(EnvironmentBuilderFunc));
            }
        }
        #endregion

        /// <summary>
        /// Pairs an identifier with an on/off flag for each of the test and production
        /// environments.
        /// </summary>
        public class EnvironmentBuilderModel
        {
            public string TestId { get; set; }
            public bool TestEnvironment { get; set; }
            public string ProductionId { get; set; }
            public bool ProductionEnvironment { get; set; }
        }

        #region Base-URL_Suffix
        /// <summary>
        /// The parameter is a bool despite its name: true picks the plain segments and false picks
        /// the "-slot" ones. Both branches assign the same eighteen properties, so switching fully
        /// replaces the set without leaving any mix.
        /// </summary>
        public void SetBaseSuffixURL(bool builderModel)
        {
            try
            {
                if (builderModel)
                {
                    // Example: true sets PersonsBaseUrl to "persons"; false sets it to
                    // "persons-slot".
                    CacheStorageHelper.PersonsBaseUrl = APISContstants.Persons;
                    CacheStorageHelper.MedicalRecordsBaseUrl = APISContstants.MedicalRecords;
                    CacheStorageHelper.FileManagerBaseUrl = APISContstants.FileManager;
                    CacheStorageHelper.ObservationBaseUrl = APISContstants.Observations;
                    CacheStorageHelper.SubscriptionBaseUrl = APISContstants.Subscriptions;
                    CacheStorageHelper.TreatmentsBaseUrl = APISContstants.Treatments;
                    CacheStorageHelper.JournalsBaseUrl = APISContstants.Journals;
                    CacheStorageHelper.FeedsBaseUrl = APISContstants.Feeds;
                    CacheStorageHelper.EmojiBlastBaseUrl = APISContstants.EmojiBlast;
                    CacheStorageHelper.ObjectReferencesBaseUrl = APISContstants.ObjectReferences;
                    CacheStorageHelper.SettingBaseUrl = APISContstants.Settings;
                    CacheStorageHelper.VitalSignsBaseUrl = APISContstants.VitalSigns;
                    CacheStorageHelper.RemindersBaseUrl = APISContstants.Reminders;
                    CacheStorageHelper.PregnancyBaseUrl = APISContstants.Pregnancy;
                    CacheStorageHelper.HealthConditionsBaseUrl = APISContstants.HealthConditions;
                    CacheStorageHelper.AllergyBaseUrl = APISContstants.Allergy;
                    CacheStorageHelper.MedicinesBaseUrl = APISContstants.Medicines;
                    CacheStorageHelper.OrganDonationsBaseUrl = APISContstants.OrganDonations;
                }
                else
                {
                    // Treatments is assigned before Subscription here, unlike the branch above.
                    // Each property is still set exactly once, so the order has no effect.
                    CacheStorageHelper.PersonsBaseUrl = APISContstants.Slot_Persons;
                    CacheStorageHelper.MedicalRecordsBaseUrl = APISContstants.Slot_MedicalRecords;
                    CacheStorageHelper.FileManagerBaseUrl = APISContstants.Slot_FileManager;
                    CacheStorageHelper.ObservationBaseUrl = APISContstants.Slot_Observations;
                    CacheStorageHelper.TreatmentsBaseUrl = APISContstants.Slot_Treatments;
                    CacheStorageHelper.SubscriptionBaseUrl = APISContstants.Slot_Subscriptions;
                    CacheStorageHelper.JournalsBaseUrl = APISContstants.Slot_Journals;
                    CacheStorageHelper.FeedsBaseUrl = APISContstants.Slot_Feeds;
                    CacheStorageHelper.EmojiBlastBaseUrl = APISContstants.Slot_EmojiBlast;
                    CacheStorageHelper.ObjectReferencesBaseUrl = APISContstants.Slot_ObjectReferences;
                    CacheStorageHelper.SettingBaseUrl = APISContstants.Slot_Setting;
                    CacheStorageHelper.VitalSignsBaseUrl = APISContstants.Slot_Vitalsigns;
                    CacheStorageHelper.RemindersBaseUrl = APISContstants.Slot_Reminders;
                    CacheStorageHelper.PregnancyBaseUrl = APISContstants.Slot_Pregnancy;
                    CacheStorageHelper.HealthConditionsBaseUrl = APISContstants.Slot_HealthConditions;
                    CacheStorageHelper.AllergyBaseUrl = APISContstants.Slot_Allergy;
                    CacheStorageHelper.MedicinesBaseUrl = APISContstants.Slot_Medicines;
                    CacheStorageHelper.OrganDonationsBaseUrl = APISContstants.Slot_OrganDonations;

                }
            }
            catch (Exception ex)
            {
                // An exception partway through leaves the properties assigned before it with new
                // values and the rest unchanged.
                AppCenterHelper.TrackCrashes(ex, nameof(EnvironmentBuilderService), nameof(SetBaseSuffixURL));
            }
        }
        #endregion
    }
}
