using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace IO.Swagger.Model
{ 
    /// <summary>
    /// One entry of the permissions response, pairing a feature with whether the user's plan
    /// enables it. Both properties are nullable and optional in the constructor, so a field missing
    /// from the JSON stays null instead of taking a default. [DataContract] makes Newtonsoft.Json
    /// serialize only the [DataMember] properties, under the names "featureEnum" and "isEnabled".
    /// The enum is written and read as its EnumMember strings through StringEnumConverter, so those
    /// strings are what must match the server. Renaming a C# member leaves the JSON unchanged, but
    /// changing a Value string does not. Numbering starts at 1, so default(FeatureEnumEnum), which
    /// is 0, is not a named member. Some members differ only by letter case or by one letter, such
    /// as HealthFactr (67) and HealthFACTR (113), or HealthReminder (63) and HealthReminders (109).
    /// They are separate values with separate wire strings and must keep their exact spelling.
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature :  IEquatable<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets FeatureEnum
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum FeatureEnumEnum
        {
            /// <summary>
            /// Enum ActivityFriendsPostOptionBasic for Activity_FriendsPostOption_Basic
            /// </summary>
            [EnumMember(Value = "Activity_FriendsPostOption_Basic")]
            ActivityFriendsPostOptionBasic = 1,

            /// <summary>
            /// Enum ActivityFriendsPostOptionFull for Activity_FriendsPostOption_Full
            /// </summary>
            [EnumMember(Value = "Activity_FriendsPostOption_Full")]
            ActivityFriendsPostOptionFull = 2,

            /// <summary>
            /// Enum ActivityPersonalPostOptionBasic for Activity_PersonalPostOption_Basic
            /// </summary>
            [EnumMember(Value = "Activity_PersonalPostOption_Basic")]
            ActivityPersonalPostOptionBasic = 3,

            /// <summary>
            /// Enum ActivityPersonalPostOptionFull for Activity_PersonalPostOption_Full
            /// </summary>
            [EnumMember(Value = "Activity_PersonalPostOption_Full")]
            ActivityPersonalPostOptionFull = 4,

            /// <summary>
            /// Enum ActivitySearch for Activity_Search
            /// </summary>
            [EnumMember(Value = "Activity_Search")]
            ActivitySearch = 5,

            /// <summary>
            /// Enum ActivityUpdateStatus for Activity_UpdateStatus
            /// </summary>
            [EnumMember(Value = "Activity_UpdateStatus")]
            ActivityUpdateStatus = 6,

            /// <summary>
            /// Enum ActivityUpdateStatusFull for Activity_UpdateStatus_Full
            /// </summary>
            [EnumMember(Value = "Activity_UpdateStatus_Full")]
            ActivityUpdateStatusFull = 7,

            /// <summary>
            /// Enum EmojiMorePrivateBlastOptionsCreateViewUnlimitedNumberStickers for Emoji_MorePrivateBlastOptions_CreateViewUnlimitedNumberStickers
            /// </summary>
            [EnumMember(Value = "Emoji_MorePrivateBlastOptions_CreateViewUnlimitedNumberStickers")]
            EmojiMorePrivateBlastOptionsCreateViewUnlimitedNumberStickers = 8,

            /// <summary>
            /// Enum EmojiMorePrivateBlastOptionsCreateViewLimitedNumberStickers for Emoji_MorePrivateBlastOptions_CreateViewLimitedNumberStickers
            /// </summary>
            [EnumMember(Value = "Emoji_MorePrivateBlastOptions_CreateViewLimitedNumberStickers")]
            EmojiMorePrivateBlastOptionsCreateViewLimitedNumberStickers = 9,

            /// <summary>
            /// Enum EmojiPrivateBlastOptions for Emoji_PrivateBlastOptions
            /// </summary>
            [EnumMember(Value = "Emoji_PrivateBlastOptions")]
            EmojiPrivateBlastOptions = 10,

            /// <summary>
            /// Enum MessagingGroupChatOptions for Messaging_GroupChatOptions
            /// </summary>
            [EnumMember(Value = "Messaging_GroupChatOptions")]
            MessagingGroupChatOptions = 11,

            /// <summary>
            /// Enum EmojiMoreGroupBlastOptionsCreate for Emoji_MoreGroupBlastOptions_Create
            /// </summary>
            [EnumMember(Value = "Emoji_MoreGroupBlastOptions_Create")]
            EmojiMoreGroupBlastOptionsCreate = 12,

            /// <summary>
            /// Enum EmojiGroupBlastOptionsView for Emoji_GroupBlastOptions_View
            /// </summary>
            [EnumMember(Value = "Emoji_GroupBlastOptions_View")]
            EmojiGroupBlastOptionsView = 13,

            /// <summary>
            /// Enum MessagingSearch for Messaging_Search
            /// </summary>
            [EnumMember(Value = "Messaging_Search")]
            MessagingSearch = 14,

            /// <summary>
            /// Enum MessagingFavouurite for Messaging_Favouurite
            /// </summary>
            [EnumMember(Value = "Messaging_Favouurite")]
            MessagingFavouurite = 15,

            /// <summary>
            /// Enum MessagingMorePrivateChatOptionsView for Messaging_MorePrivateChatOptions_View
            /// </summary>
            [EnumMember(Value = "Messaging_MorePrivateChatOptions_View")]
            MessagingMorePrivateChatOptionsView = 16,

            /// <summary>
            /// Enum MessagingMorePrivateChatOptionsCreate for Messaging_MorePrivateChatOptions_Create
            /// </summary>
            [EnumMember(Value = "Messaging_MorePrivateChatOptions_Create")]
            MessagingMorePrivateChatOptionsCreate = 17,

            /// <summary>
            /// Enum MessagingPrivateChatOptions for Messaging_PrivateChatOptions
            /// </summary>
            [EnumMember(Value = "Messaging_PrivateChatOptions")]
            MessagingPrivateChatOptions = 18,

            /// <summary>
            /// Enum MessagingMoreGroupChatOptionsView for Messaging_MoreGroupChatOptions_View
            /// </summary>
            [EnumMember(Value = "Messaging_MoreGroupChatOptions_View")]
            MessagingMoreGroupChatOptionsView = 19,

            /// <summary>
            /// Enum MessagingMoreGroupChatOptionsCreate for Messaging_MoreGroupChatOptions_Create
            /// </summary>
            [EnumMember(Value = "Messaging_MoreGroupChatOptions_Create")]
            MessagingMoreGroupChatOptionsCreate = 20,

            /// <summary>
            /// Enum ProfileSimpleProfilePage for Profile_SimpleProfilePage
            /// </summary>
            [EnumMember(Value = "Profile_SimpleProfilePage")]
            ProfileSimpleProfilePage = 21,

            /// <summary>
            /// Enum ProfileExtensiveProfilePage for Profile_ExtensiveProfilePage
            /// </summary>
            [EnumMember(Value = "Profile_ExtensiveProfilePage")]
            ProfileExtensiveProfilePage = 22,

            /// <summary>
            /// Enum ProfileSimplePersonalProfile for Profile_SimplePersonalProfile
            /// </summary>
            [EnumMember(Value = "Profile_SimplePersonalProfile")]
            ProfileSimplePersonalProfile = 23,

            /// <summary>
            /// Enum ProfileExtendedPersonalProfile for Profile_ExtendedPersonalProfile
            /// </summary>
            [EnumMember(Value = "Profile_ExtendedPersonalProfile")]
            ProfileExtendedPersonalProfile = 24,

            /// <summary>
            /// Enum ProfileHealthPhase for Profile_HealthPhase
            /// </summary>
            [EnumMember(Value = "Profile_HealthPhase")]
            ProfileHealthPhase = 25,

            /// <summary>
            /// Enum ProfileOthersProfile for Profile_OthersProfile
            /// </summary>
            [EnumMember(Value = "Profile_OthersProfile")]
            ProfileOthersProfile = 26,

            /// <summary>
            /// Enum ProfileUpdateStatus for Profile_UpdateStatus
            /// </summary>
            [EnumMember(Value = "Profile_UpdateStatus")]
            ProfileUpdateStatus = 27,

            /// <summary>
            /// Enum ProfileAddFriends for Profile_AddFriends
            /// </summary>
            [EnumMember(Value = "Profile_AddFriends")]
            ProfileAddFriends = 28,

            /// <summary>
            /// Enum ProfileAcceptFriends for Profile_AcceptFriends
            /// </summary>
            [EnumMember(Value = "Profile_AcceptFriends")]
            ProfileAcceptFriends = 29,

            /// <summary>
            /// Enum ProfileManageCircles for Profile_ManageCircles
            /// </summary>
            [EnumMember(Value = "Profile_ManageCircles")]
            ProfileManageCircles = 30,

            /// <summary>
            /// Enum ProfileMedicine for Profile_Medicine
            /// </summary>
            [EnumMember(Value = "Profile_Medicine")]
            ProfileMedicine = 31,

            /// <summary>
            /// Enum ProfileConditionParameters for Profile_ConditionParameters
            /// </summary>
            [EnumMember(Value = "Profile_ConditionParameters")]
            ProfileConditionParameters = 32,

            /// <summary>
            /// Enum ProfileConditionParametersShare for Profile_ConditionParametersShare
            /// </summary>
            [EnumMember(Value = "Profile_ConditionParametersShare")]
            ProfileConditionParametersShare = 33,

            /// <summary>
            /// Enum ProfileImages for Profile_Images
            /// </summary>
            [EnumMember(Value = "Profile_Images")]
            ProfileImages = 34,

            /// <summary>
            /// Enum ProfileImagesShare for Profile_ImagesShare
            /// </summary>
            [EnumMember(Value = "Profile_ImagesShare")]
            ProfileImagesShare = 35,

            /// <summary>
            /// Enum ProfilePersonalProfileData for Profile_PersonalProfile_Data
            /// </summary>
            [EnumMember(Value = "Profile_PersonalProfile_Data")]
            ProfilePersonalProfileData = 36,

            /// <summary>
            /// Enum ProfilePersonalProfileMedical for Profile_PersonalProfile_Medical
            /// </summary>
            [EnumMember(Value = "Profile_PersonalProfile_Medical")]
            ProfilePersonalProfileMedical = 37,

            /// <summary>
            /// Enum ProfilePersonalProfilePageData for Profile_PersonalProfilePage_Data
            /// </summary>
            [EnumMember(Value = "Profile_PersonalProfilePage_Data")]
            ProfilePersonalProfilePageData = 38,

            /// <summary>
            /// Enum ProfilePersonalProfilePageMedical for Profile_PersonalProfilePage_Medical
            /// </summary>
            [EnumMember(Value = "Profile_PersonalProfilePage_Medical")]
            ProfilePersonalProfilePageMedical = 39,

            /// <summary>
            /// Enum ProfileSubscribe for Profile_Subscribe
            /// </summary>
            [EnumMember(Value = "Profile_Subscribe")]
            ProfileSubscribe = 40,

            /// <summary>
            /// Enum ProfileAccountSettings for Profile_AccountSettings
            /// </summary>
            [EnumMember(Value = "Profile_AccountSettings")]
            ProfileAccountSettings = 41,

            /// <summary>
            /// Enum ProfileViewListFAQ for Profile_ViewListFAQ
            /// </summary>
            [EnumMember(Value = "Profile_ViewListFAQ")]
            ProfileViewListFAQ = 42,

            /// <summary>
            /// Enum ProfileSendFeedback for Profile_SendFeedback
            /// </summary>
            [EnumMember(Value = "Profile_SendFeedback")]
            ProfileSendFeedback = 43,

            /// <summary>
            /// Enum ProfileRateTheApplication for Profile_RateTheApplication
            /// </summary>
            [EnumMember(Value = "Profile_RateTheApplication")]
            ProfileRateTheApplication = 44,

            /// <summary>
            /// Enum ProfileAbout for Profile_About
            /// </summary>
            [EnumMember(Value = "Profile_About")]
            ProfileAbout = 45,

            /// <summary>
            /// Enum ProfileLogOut for Profile_LogOut
            /// </summary>
            [EnumMember(Value = "Profile_LogOut")]
            ProfileLogOut = 46,

            /// <summary>
            /// Enum TermsAndPolicies for TermsAndPolicies
            /// </summary>
            [EnumMember(Value = "TermsAndPolicies")]
            TermsAndPolicies = 47,

            /// <summary>
            /// Enum ProfileNotification for Profile_Notification
            /// </summary>
            [EnumMember(Value = "Profile_Notification")]
            ProfileNotification = 48,

            /// <summary>
            /// Enum ProfileLanguage for Profile_Language
            /// </summary>
            [EnumMember(Value = "Profile_Language")]
            ProfileLanguage = 49,

            /// <summary>
            /// Enum ProfileTimeFormat for Profile_TimeFormat
            /// </summary>
            [EnumMember(Value = "Profile_TimeFormat")]
            ProfileTimeFormat = 50,

            /// <summary>
            /// Enum ProfileNotificationSettingsPage for Profile_NotificationSettingsPage
            /// </summary>
            [EnumMember(Value = "Profile_NotificationSettingsPage")]
            ProfileNotificationSettingsPage = 51,

            /// <summary>
            /// Enum ChatChatBot for Chat_ChatBot
            /// </summary>
            [EnumMember(Value = "Chat_ChatBot")]
            ChatChatBot = 52,

            /// <summary>
            /// Enum ProfileProxy for Profile_Proxy
            /// </summary>
            [EnumMember(Value = "Profile_Proxy")]
            ProfileProxy = 53,

            /// <summary>
            /// Enum RecordsPatientNotes for Records_PatientNotes
            /// </summary>
            [EnumMember(Value = "Records_PatientNotes")]
            RecordsPatientNotes = 54,

            /// <summary>
            /// Enum RecordsClinicalNotes for Records_ClinicalNotes
            /// </summary>
            [EnumMember(Value = "Records_ClinicalNotes")]
            RecordsClinicalNotes = 55,

            /// <summary>
            /// Enum RecordsLabReports for Records_LabReports
            /// </summary>
            [EnumMember(Value = "Records_LabReports")]
            RecordsLabReports = 56,

            /// <summary>
            /// Enum Hospitalization for Hospitalization
            /// </summary>
            [EnumMember(Value = "Hospitalization")]
            Hospitalization = 57,

            /// <summary>
            /// Enum Images for Images
            /// </summary>
            [EnumMember(Value = "Images")]
            Images = 58,

            /// <summary>
            /// Enum Physician for Physician
            /// </summary>
            [EnumMember(Value = "Physician")]
            Physician = 59,

            /// <summary>
            /// Enum PhysicianSharingNonFendavo for Physician_SharingNonFendavo
            /// </summary>
            [EnumMember(Value = "Physician_SharingNonFendavo")]
            PhysicianSharingNonFendavo = 60,

            /// <summary>
            /// Enum AppointmentReminder for Appointment_Reminder
            /// </summary>
            [EnumMember(Value = "Appointment_Reminder")]
            AppointmentReminder = 61,

            /// <summary>
            /// Enum LifestyleManagement for Lifestyle_Management
            /// </summary>
            [EnumMember(Value = "Lifestyle_Management")]
            LifestyleManagement = 62,

            /// <summary>
            /// Enum HealthReminder for Health_Reminder
            /// </summary>
            [EnumMember(Value = "Health_Reminder")]
            HealthReminder = 63,

            /// <summary>
            /// Enum ConditionParametersImages for ConditionParameters_Images
            /// </summary>
            [EnumMember(Value = "ConditionParameters_Images")]
            ConditionParametersImages = 64,

            /// <summary>
            /// Enum ProfilePhases for Profile_Phases
            /// </summary>
            [EnumMember(Value = "Profile_Phases")]
            ProfilePhases = 65,

            /// <summary>
            /// Enum ProfileSendFriendRequest for Profile_SendFriendRequest
            /// </summary>
            [EnumMember(Value = "Profile_SendFriendRequest")]
            ProfileSendFriendRequest = 66,

            /// <summary>
            /// Enum HealthFactr for HealthFactr
            /// </summary>
            [EnumMember(Value = "HealthFactr")]
            HealthFactr = 67,

            /// <summary>
            /// Enum SwitchAccount for Switch_Account
            /// </summary>
            [EnumMember(Value = "Switch_Account")]
            SwitchAccount = 68,

            /// <summary>
            /// Enum ProfilePersonalProfile for Profile_PersonalProfile
            /// </summary>
            [EnumMember(Value = "Profile_PersonalProfile")]
            ProfilePersonalProfile = 69,

            /// <summary>
            /// Enum ProfilePersonalProfilePersonal for Profile_PersonalProfile_Personal
            /// </summary>
            [EnumMember(Value = "Profile_PersonalProfile_Personal")]
            ProfilePersonalProfilePersonal = 70,

            /// <summary>
            /// Enum ProfilePersonalProfileContact for Profile_PersonalProfile_Contact
            /// </summary>
            [EnumMember(Value = "Profile_PersonalProfile_Contact")]
            ProfilePersonalProfileContact = 71,

            /// <summary>
            /// Enum DoctorOpspreg for Doctor_Opspreg
            /// </summary>
            [EnumMember(Value = "Doctor_Opspreg")]
            DoctorOpspreg = 72,

            /// <summary>
            /// Enum DoctorOnboarding for Doctor_Onboarding
            /// </summary>
            [EnumMember(Value = "Doctor_Onboarding")]
            DoctorOnboarding = 73,

            /// <summary>
            /// Enum TransregPrompt for Transreg_Prompt
            /// </summary>
            [EnumMember(Value = "Transreg_Prompt")]
            TransregPrompt = 74,

            /// <summary>
            /// Enum HealthCondition for Health_Condition
            /// </summary>
            [EnumMember(Value = "Health_Condition")]
            HealthCondition = 75,

            /// <summary>
            /// Enum Allergies for Allergies
            /// </summary>
            [EnumMember(Value = "Allergies")]
            Allergies = 76,

            /// <summary>
            /// Enum TransplantRegistry for Transplant_Registry
            /// </summary>
            [EnumMember(Value = "Transplant_Registry")]
            TransplantRegistry = 77,

            /// <summary>
            /// Enum MedicalRecords for Medical_Records
            /// </summary>
            [EnumMember(Value = "Medical_Records")]
            MedicalRecords = 78,

            /// <summary>
            /// Enum ViewerPDF for Viewer_PDF
            /// </summary>
            [EnumMember(Value = "Viewer_PDF")]
            ViewerPDF = 79,

            /// <summary>
            /// Enum ViewerPNGJPEG for Viewer_PNGJPEG
            /// </summary>
            [EnumMember(Value = "Viewer_PNGJPEG")]
            ViewerPNGJPEG = 80,

            /// <summary>
            /// Enum ViewerDCM for Viewer_DCM
            /// </summary>
            [EnumMember(Value = "Viewer_DCM")]
            ViewerDCM = 81,

            /// <summary>
            /// Enum ViewerSTL for Viewer_STL
            /// </summary>
            [EnumMember(Value = "Viewer_STL")]
            ViewerSTL = 82,

            /// <summary>
            /// Enum VitalSigns for Vital_Signs
            /// </summary>
            [EnumMember(Value = "Vital_Signs")]
            VitalSigns = 83,

            /// <summary>
            /// Enum VitalSignsShare for Vital_Signs_Share
            /// </summary>
            [EnumMember(Value = "Vital_Signs_Share")]
            VitalSignsShare = 84,

            /// <summary>
            /// Enum Medicine for Medicine
            /// </summary>
            [EnumMember(Value = "Medicine")]
            Medicine = 85,

            /// <summary>
            /// Enum MedicineImage for Medicine_Image
            /// </summary>
            [EnumMember(Value = "Medicine_Image")]
            MedicineImage = 86,

            /// <summary>
            /// Enum Vaccination for Vaccination
            /// </summary>
            [EnumMember(Value = "Vaccination")]
            Vaccination = 87,

            /// <summary>
            /// Enum VaccinationImage for Vaccination_Image
            /// </summary>
            [EnumMember(Value = "Vaccination_Image")]
            VaccinationImage = 88,

            /// <summary>
            /// Enum SwitchProfile for Switch_Profile
            /// </summary>
            [EnumMember(Value = "Switch_Profile")]
            SwitchProfile = 89,

            /// <summary>
            /// Enum SwitchProfilesManagement for Switch_Profiles_Management
            /// </summary>
            [EnumMember(Value = "Switch_Profiles_Management")]
            SwitchProfilesManagement = 90,

            /// <summary>
            /// Enum ShopAddons for Shop_Addons
            /// </summary>
            [EnumMember(Value = "Shop_Addons")]
            ShopAddons = 91,

            /// <summary>
            /// Enum DoctorsPersonalList for Doctors_Personal_List
            /// </summary>
            [EnumMember(Value = "Doctors_Personal_List")]
            DoctorsPersonalList = 92,

            /// <summary>
            /// Enum PostCreate for Post_Create
            /// </summary>
            [EnumMember(Value = "Post_Create")]
            PostCreate = 93,

            /// <summary>
            /// Enum PostInteraction for Post_Interaction
            /// </summary>
            [EnumMember(Value = "Post_Interaction")]
            PostInteraction = 94,

            /// <summary>
            /// Enum PostManagement for Post_Management
            /// </summary>
            [EnumMember(Value = "Post_Management")]
            PostManagement = 95,

            /// <summary>
            /// Enum Feed for Feed
            /// </summary>
            [EnumMember(Value = "Feed")]
            Feed = 96,

            /// <summary>
            /// Enum Sharing for Sharing
            /// </summary>
            [EnumMember(Value = "Sharing")]
            Sharing = 97,

            /// <summary>
            /// Enum QuickShare for QuickShare
            /// </summary>
            [EnumMember(Value = "QuickShare")]
            QuickShare = 98,

            /// <summary>
            /// Enum QuickShareNotes for QuickShare_Notes
            /// </summary>
            [EnumMember(Value = "QuickShare_Notes")]
            QuickShareNotes = 99,

            /// <summary>
            /// Enum Lifestyle for Lifestyle
            /// </summary>
            [EnumMember(Value = "Lifestyle")]
            Lifestyle = 100,

            /// <summary>
            /// Enum Proxy for Proxy
            /// </summary>
            [EnumMember(Value = "Proxy")]
            Proxy = 101,

            /// <summary>
            /// Enum QuickShareAddNotes for QuickShare_Add_Notes
            /// </summary>
            [EnumMember(Value = "QuickShare_Add_Notes")]
            QuickShareAddNotes = 102,

            /// <summary>
            /// Enum EmojiBlast for Emoji_Blast
            /// </summary>
            [EnumMember(Value = "Emoji_Blast")]
            EmojiBlast = 103,

            /// <summary>
            /// Enum Friends for Friends
            /// </summary>
            [EnumMember(Value = "Friends")]
            Friends = 104,

            /// <summary>
            /// Enum FriendsProfile for Friends_Profile
            /// </summary>
            [EnumMember(Value = "Friends_Profile")]
            FriendsProfile = 105,

            /// <summary>
            /// Enum Circles for Circles
            /// </summary>
            [EnumMember(Value = "Circles")]
            Circles = 106,

            /// <summary>
            /// Enum CirclesManagement for Circles_Management
            /// </summary>
            [EnumMember(Value = "Circles_Management")]
            CirclesManagement = 107,

            /// <summary>
            /// Enum Dental for Dental
            /// </summary>
            [EnumMember(Value = "Dental")]
            Dental = 108,

            /// <summary>
            /// Enum HealthReminders for Health_Reminders
            /// </summary>
            [EnumMember(Value = "Health_Reminders")]
            HealthReminders = 109,

            /// <summary>
            /// Enum WeightManagement for Weight_Management
            /// </summary>
            [EnumMember(Value = "Weight_Management")]
            WeightManagement = 110,

            /// <summary>
            /// Enum PeriodTracker for Period_Tracker
            /// </summary>
            [EnumMember(Value = "Period_Tracker")]
            PeriodTracker = 111,

            /// <summary>
            /// Enum LiverFast for Liver_Fast
            /// </summary>
            [EnumMember(Value = "Liver_Fast")]
            LiverFast = 112,

            /// <summary>
            /// Enum HealthFACTR for HealthFACTR
            /// </summary>
            [EnumMember(Value = "HealthFACTR")]
            HealthFACTR = 113,

            /// <summary>
            /// Enum MedicineSharing for Medicine_Sharing
            /// </summary>
            [EnumMember(Value = "Medicine_Sharing")]
            MedicineSharing = 114,

            /// <summary>
            /// Enum Settings for Settings
            /// </summary>
            [EnumMember(Value = "Settings")]
            Settings = 115,

            /// <summary>
            /// Enum Language for Language
            /// </summary>
            [EnumMember(Value = "Language")]
            Language = 116,

            /// <summary>
            /// Enum Patientsmedicalrecords for Patients_medical_records
            /// </summary>
            [EnumMember(Value = "Patients_medical_records")]
            Patientsmedicalrecords = 117,

            /// <summary>
            /// Enum MDO for MDO
            /// </summary>
            [EnumMember(Value = "MDO")]
            MDO = 118,

            /// <summary>
            /// Enum Patientsmedicine for Patients_medicine
            /// </summary>
            [EnumMember(Value = "Patients_medicine")]
            Patientsmedicine = 119,

            /// <summary>
            /// Enum GrowthChart for Growth_Chart
            /// </summary>
            [EnumMember(Value = "Growth_Chart")]
            GrowthChart = 120,

            /// <summary>
            /// Enum PersonalProfileLicense for Personal_Profile_License
            /// </summary>
            [EnumMember(Value = "Personal_Profile_License")]
            PersonalProfileLicense = 121,

            /// <summary>
            /// Enum HealthInfo for Health_Info
            /// </summary>
            [EnumMember(Value = "Health_Info")]
            HealthInfo = 122,

            /// <summary>
            /// Enum Account for Account
            /// </summary>
            [EnumMember(Value = "Account")]
            Account = 123,

            /// <summary>
            /// Enum Tutorial for Tutorial
            /// </summary>
            [EnumMember(Value = "Tutorial")]
            Tutorial = 124,

            /// <summary>
            /// Enum PlusButton for Plus_Button
            /// </summary>
            [EnumMember(Value = "Plus_Button")]
            PlusButton = 125,

            /// <summary>
            /// Enum BodyFatPercentage for Body_Fat_Percentage
            /// </summary>
            [EnumMember(Value = "Body_Fat_Percentage")]
            BodyFatPercentage = 126,

            /// <summary>
            /// Enum NotificationReceive for Notification_Receive
            /// </summary>
            [EnumMember(Value = "Notification_Receive")]
            NotificationReceive = 127,

            /// <summary>
            /// Enum InAppPurchase for In_App_Purchase
            /// </summary>
            [EnumMember(Value = "In_App_Purchase")]
            InAppPurchase = 128,

            /// <summary>
            /// Enum Family for FAM
            /// </summary>
            [EnumMember(Value = "FAM")]
            Family = 129,

            /// <summary>
            /// Enum IVF for IVF
            /// </summary>
            [EnumMember(Value = "IVF")]
            IVF = 130,

            /// <summary>
            /// Enum Pregnancy for Pregnancy
            /// </summary>
            [EnumMember(Value = "Pregnancy")]
            Pregnancy = 131,

            /// <summary>
            /// Enum MYHALZAPASS for MYHALZA_PASS
            /// </summary>
            [EnumMember(Value = "MYHALZA_PASS")]
            MYHALZAPASS = 132,

            /// <summary>
            /// Enum QRME for QRME
            /// </summary>
            [EnumMember(Value = "QRME")]
            QRME = 133,

            /// <summary>
            /// Enum CLINICALSTUDIES for CLINICAL_STUDIES
            /// </summary>
            [EnumMember(Value = "CLINICAL_STUDIES")]
            CLINICAL_STUDIES = 134,

            /// <summary>
            /// Enum QRCodeScanner for QRCodeScanner
            /// </summary>
            [EnumMember(Value = "QRCodeScanner")]
            QRCodeScanner = 135,

            /// <summary>
            /// Enum Webbasedgrowthbook for Webbasedgrowthbook
            /// </summary>
            [EnumMember(Value = "Webbasedgrowthbook")]
            Webbasedgrowthbook = 136
        }

        /// <summary>
        /// Gets or Sets FeatureEnum
        /// </summary>
        [DataMember(Name="featureEnum", EmitDefaultValue=false)]
        public FeatureEnumEnum? FeatureEnum { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature" /> class.
        /// </summary>
        /// <param name="featureEnum">featureEnum.</param>
        /// <param name="isEnabled">isEnabled.</param>
        public FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature(FeatureEnumEnum? featureEnum = default(FeatureEnumEnum?), bool? isEnabled = default(bool?))
        {
            // Neither argument is checked. Null, any named member and any number cast to
            // FeatureEnumEnum that matches no member are all stored as given.
            this.FeatureEnum = featureEnum;
            // A null IsEnabled stays distinct from false here, in Equals, in GetHashCode and in
            // the JSON output.
            this.IsEnabled = isEnabled;
        }
        
        /// <summary>
        /// Gets or Sets IsEnabled
        /// </summary>
        [DataMember(Name="isEnabled", EmitDefaultValue=false)]
        public bool? IsEnabled { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Lines end in "\n" regardless of platform, so the text is identical on every device.
            var sb = new StringBuilder();
            sb.Append("class FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature {\n");
            // Appending a null nullable adds nothing, so a missing feature prints as "
            // FeatureEnum: " with nothing after the colon. An enum prints its C# member name, such
            // as MedicineImage, not the wire string "Medicine_Image". IsEnabled prints True or
            // False.
            sb.Append("  FeatureEnum: ").Append(FeatureEnum).Append("\n");
            sb.Append("  IsEnabled: ").Append(IsEnabled).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Null properties are left out because each DataMember has EmitDefaultValue=false. For
            // a bool? the default is null, so an IsEnabled of false is still written as
            // "isEnabled": false. An instance with both properties null serializes as an empty
            // object. FeatureEnum appears as its wire string, e.g. "Medicine_Image". The output is
            // indented across lines. The method is virtual, so a derived model can replace it.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast yields null both for a null argument and for objects of other types, and
            // the typed overload turns that into false. An instance of a derived class passes the
            // cast and is compared on these two properties only.
            return this.Equals(input as FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature);
        }

        /// <summary>
        /// Returns true if FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature instances are equal
        /// </summary>
        /// <param name="input">Instance of FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature input)
        {
            // A null argument is unequal to every instance, including one whose properties are
            // both null.
            if (input == null)
                return false;

            // Lifted == on nullable values treats two nulls as equal and a null against a value as
            // unequal. Two instances built with no arguments therefore compare equal. The Equals
            // call after it runs only when == returned false, and for these nullable value types
            // it gives the same answer.
            return 
                (
                    this.FeatureEnum == input.FeatureEnum ||
                    (this.FeatureEnum != null &&
                    this.FeatureEnum.Equals(input.FeatureEnum))
                ) && 
                (
                    this.IsEnabled == input.IsEnabled ||
                    (this.IsEnabled != null &&
                    this.IsEnabled.Equals(input.IsEnabled))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Arithmetic wraps instead of throwing, even if the project is built with overflow
            // checking on. With the current two fields the largest result is (41 * 59 + 136) * 59
            // + 1 = 150746, well inside int range. Wrapping only matters once more fields are
            // folded in.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                    // A null field is skipped, not folded in as zero. So (null, null) hashes to
                    // 41, while (null, false) hashes to 41 * 59 + 0 = 2419. The enum contributes
                    // its underlying number: Medicine (85) with IsEnabled true gives (2419 + 85) *
                    // 59 + 1 = 147737.
                    if (this.FeatureEnum != null)
                    hashCode = hashCode * 59 + this.FeatureEnum.GetHashCode();
                    // A bool hashes as 1 for true and 0 for false. The hash reads the same two
                    // properties that Equals compares. A property added to one must be added to
                    // the other, or equal instances could hash differently.
                    if (this.IsEnabled != null)
                    hashCode = hashCode * 59 + this.IsEnabled.GetHashCode();
                // The result depends on settable properties. Changing FeatureEnum or IsEnabled on
                // an instance already used as a dictionary key or held in a HashSet leaves it in
                // the wrong bucket.
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Every instance passes, including one with both properties null or with a FeatureEnum
            // number outside 1 to 136. As an explicit interface implementation, this is reached
            // only through IValidatableObject, for example from Validator.TryValidateObject. The
            // iterator returns an empty sequence, never null.
            yield break;
        }
    }

}
