/*
 * Assigns fixed integer codes to feature permissions spanning activity, messaging, emoji, profile,
 * records, file viewers, medicine, sharing and a range of health features. The values run without
 * gaps or repeats from 1 to 136, and the enum holds no logic of its own.
 */
using System.Dynamic;

namespace Fendavo.Mobile.Services.SubscriptionsServices
{
    /// <summary>
    /// Every member has an explicit value, so reordering members leaves their numbers unchanged.
    /// Changing a value, however, changes which member any stored or exchanged integer maps to. No
    /// member is 0, so default(PermissionEnumSubscription) matches no name here.
    /// </summary>
    public enum PermissionEnumSubscription
    {
        /// <summary>
        /// Groups are marked by name prefix, not by numeric range. Profile_ members sit at 21 to
        /// 46, 48 to 51, 53, 65, 66 and 69 to 71, so a range check cannot select a single group.
        /// </summary>
        Activity_FriendsPostOption_Basic = 1,
        Activity_FriendsPostOption_Full = 2,
        Activity_PersonalPostOption_Basic = 3,
        Activity_PersonalPostOption_Full = 4,
        Activity_Search = 5,
        Activity_UpdateStatus = 6,
        Activity_UpdateStatus_Full = 7,
        /// <summary>
        /// The unlimited (8) and limited (9) sticker permissions are independent codes. Nothing in
        /// the enum ranks one above the other.
        /// </summary>
        Emoji_MorePrivateBlastOptions_CreateViewUnlimitedNumberStickers = 8,
        Emoji_MorePrivateBlastOptions_CreateViewLimitedNumberStickers = 9,
        Emoji_PrivateBlastOptions = 10,
        Messaging_GroupChatOptions = 11,
        Emoji_MoreGroupBlastOptions_Create = 12,
        Emoji_GroupBlastOptions_View = 13,
        Messaging_Search = 14,
        Messaging_Favouurite = 15,
        Messaging_MorePrivateChatOptions_View = 16,
        Messaging_MorePrivateChatOptions_Create = 17,
        Messaging_PrivateChatOptions = 18,
        Messaging_MoreGroupChatOptions_View = 19,
        Messaging_MoreGroupChatOptions_Create = 20,
        Profile_SimpleProfilePage = 21,
        Profile_ExtensiveProfilePage = 22,
        Profile_SimplePersonalProfile = 23,
        Profile_ExtendedPersonalProfile = 24,
        Profile_HealthPhase = 25,
        Profile_OthersProfile = 26,
        Profile_UpdateStatus = 27,
        Profile_AddFriends = 28,
        Profile_AcceptFriends = 29,
        Profile_ManageCircles = 30,
        Profile_Medicine = 31,
        Profile_ConditionParameters = 32,
        Profile_ConditionParametersShare = 33,
        Profile_Images = 34,
        Profile_ImagesShare = 35,
        Profile_PersonalProfile_Data = 36,
        Profile_PersonalProfile_Medical = 37,
        Profile_PersonalProfilePage_Data = 38,
        Profile_PersonalProfilePage_Medical = 39,
        Profile_Subscribe = 40,
        Profile_AccountSettings = 41,
        Profile_ViewListFAQ = 42,
        Profile_SendFeedback = 43,
        Profile_RateTheApplication = 44,
        Profile_About = 45,
        Profile_LogOut = 46,
        TermsAndPolicies = 47,

        Profile_Notification = 48,
        Profile_Language = 49,
        Profile_TimeFormat = 50,
        Profile_NotificationSettingsPage = 51,
        Chat_ChatBot = 52,
        Profile_Proxy = 53,

        Records_PatientNotes = 54,
        Records_ClinicalNotes = 55,
        Records_LabReports = 56,
        Hospitalization = 57,
        Images = 58,
        Physician = 59,
        Physician_SharingNonFendavo = 60,
        Appointment_Reminder = 61,
        Lifestyle_Management = 62,
        Health_Reminder = 63,
        ConditionParameters_Images = 64,

        Profile_Phases = 65,
        Profile_SendFriendRequest = 66,
        /// <summary>
        /// HealthFactr (67) and HealthFACTR (113) differ only in letter case. C# treats them as two
        /// members with two values, but a case-insensitive Enum.Parse would not tell the two names
        /// apart.
        /// </summary>
        HealthFactr = 67,
        Switch_Account = 68,

        Profile_PersonalProfile = 69,
        Profile_PersonalProfile_Personal = 70,
        Profile_PersonalProfile_Contact = 71,
        Doctor_Opspreg = 72,
        Doctor_Onboarding = 73,
        Transreg_Prompt = 74,
        Health_Condition = 75,
        Allergies = 76,
        Transplant_Registry = 77,
        Medical_Records = 78,
        Viewer_PDF = 79,
        Viewer_PNGJPEG = 80,
        Viewer_DCM = 81,
        Viewer_STL = 82,
        Vital_Signs = 83,
        Vital_Signs_Share = 84,

        Medicine = 85,
        Medicine_Image = 86,
        Vaccination = 87,
        Vaccination_Image = 88,
        Switch_Profile = 89,
        Switch_Profiles_Management = 90,
        Shop_Addons = 91,
        Doctors_Personal_List = 92,

        Post_Create = 93,
        Post_Interaction = 94,
        Post_Management = 95,
        Feed = 96,
        Sharing = 97,
        QuickShare = 98,
        QuickShare_Notes = 99,
        Lifestyle = 100,
        Proxy = 101,
        QuickShare_Add_Notes = 102,
        Emoji_Blast = 103,
        Friends = 104,
        Friends_Profile = 105,
        Circles = 106,
        Circles_Management = 107,
        Dental = 108,
        /// <summary>
        /// Health_Reminders (109) is distinct from Health_Reminder (63), as Medicine (85) is from
        /// Profile_Medicine (31) and Language (116) from Profile_Language (49). Each pair converts
        /// to different integers.
        /// </summary>
        Health_Reminders = 109,
        Weight_Management = 110,
        Period_Tracker = 111,
        Liver_Fast = 112,
        HealthFACTR = 113,
        Medicine_Sharing = 114,
        Settings = 115,
        Language = 116,
        Patients_medical_records = 117,
        MDO = 118,
        Patients_medicine = 119,
        Growth_Chart = 120,
        Personal_Profile_License = 121,
        Health_Info = 122,
        Account = 123,
        Tutorial = 124,
        Plus_Button = 125,
        Body_Fat_Percentage = 126,
        Notification_Receive = 127,
        In_App_Purchase = 128,
        FAM = 129,
        IVF = 130,
        Pregnancy = 131,
        MYHALZA_PASS = 132,
        QRME = 133,
        CLINICAL_STUDIES = 134,
        QRCodeScanner = 135,
        /// <summary>
        /// Webbasedgrowthbook holds the highest value, 136, so the next member takes 137 to keep
        /// the run without gaps. The trailing comma lets it be appended without editing this line.
        /// </summary>
        Webbasedgrowthbook = 136,
    }
}
