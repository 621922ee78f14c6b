/*
 * Holds the path segment for each backend API area in pairs: a plain name and a "-slot" variant.
 * EnvironmentBuilderService copies one whole set or the other into CacheStorageHelper's base-URL
 * properties. Any new area therefore needs a constant pair here and an assignment in both branches
 * there. The values are plain strings used exactly as written.
 */
using System;

namespace Fendavo.Mobile.Services.Environment
{
    public class APISContstants
    {
        /// <summary>
        /// Each Slot_ value is its partner's text with "-slot" appended. Casing is kept as written
        /// ("FileManager-slot", "Settings-slot", "OrganDonations-slot") and is not normalised
        /// anywhere in the code shown.
        /// </summary>
        public const string Slot_Persons = "persons-slot";
        public const string Persons = "persons";
        public const string Slot_MedicalRecords = "medicalrecords-slot";
        public const string MedicalRecords = "medicalrecords";
        public const string Slot_FileManager = "FileManager-slot";
        public const string FileManager = "FileManager";
        public const string Slot_Subscriptions = "subscription-slot";
        public const string Subscriptions = "subscription";
        public const string Slot_Observations = "observation-slot";
        public const string Observations = "observation";
        public const string Slot_Treatments = "treatments-slot";
        public const string Treatments = "treatments";
        public const string Slot_Journals = "journals-slot";
        public const string Journals = "journals";
        public const string Slot_Feeds = "feeds-slot";
        public const string Feeds = "feeds";
        public const string Slot_EmojiBlast = "emojiblast-slot";
        public const string EmojiBlast = "emojiblast";
        public const string Slot_ObjectReferences = "objectReferences-slot";
        public const string ObjectReferences = "objectReferences";
        public const string Slot_Setting = "Settings-slot";
        public const string Settings = "settings";
        public const string Slot_Vitalsigns = "vitalsigns-slot";
        public const string VitalSigns = "vitalsigns";
        public const string Slot_Reminders = "reminders-slot";
        public const string Reminders = "reminders";
        public const string Slot_Pregnancy = "pregnancy-slot";
        public const string Pregnancy = "pregnancy";
        public const string Slot_HealthConditions = "healthconditions-slot";
        public const string HealthConditions = "healthconditions";
        public const string Slot_Allergy = "allergy-slot";
        public const string Allergy = "allergy";
        public const string Slot_Medicines = "medicines-slot";
        public const string Medicines = "medicines";
        /// <summary>
        /// The OrganDonations pair is the last one assigned in both branches of SetBaseSuffixURL.
        /// </summary>
        public const string Slot_OrganDonations = "OrganDonations-slot";
        public const string OrganDonations = "OrganDonations";
    }
}
