namespace Fendavo.Mobile.TranslationResources {
    internal partial class Translations {
        
        internal static string Recipient {
            get {
                return ResourceManager.GetString("Recipient", resourceCulture);
            }
        }
        
        internal static string ReconstructiveOrthopaedics {
            get {
                return ResourceManager.GetString("ReconstructiveOrthopaedics", resourceCulture);
            }
        }
        
        internal static string Records {
            get {
                return ResourceManager.GetString("Records", resourceCulture);
            }
        }
        
        internal static string RecordsDentalDentistNotes {
            get {
                return ResourceManager.GetString("RecordsDentalDentistNotes", resourceCulture);
            }
        }
        
        internal static string RecordsFilesDeleteMessage {
            get {
                return ResourceManager.GetString("RecordsFilesDeleteMessage", resourceCulture);
            }
        }
        
        internal static string RecordsFilesDeleteTitle {
            get {
                return ResourceManager.GetString("RecordsFilesDeleteTitle", resourceCulture);
            }
        }
        
        internal static string RecordsFilesEmptyStateMessage {
            get {
                return ResourceManager.GetString("RecordsFilesEmptyStateMessage", resourceCulture);
            }
        }
        
        internal static string RecordsFilesInputTitle {
            get {
                return ResourceManager.GetString("RecordsFilesInputTitle", resourceCulture);
            }
        }
        
        internal static string RecordsFilesMoveSuccessMessage {
            get {
                return ResourceManager.GetString("RecordsFilesMoveSuccessMessage", resourceCulture);
            }
        }
        
        internal static string RecordsFilesMoveTitle {
            get {
                return ResourceManager.GetString("RecordsFilesMoveTitle", resourceCulture);
            }
        }
        
        internal static string RecordsFilesSaveCancelPopUpMessage {
            get {
                return ResourceManager.GetString("RecordsFilesSaveCancelPopUpMessage", resourceCulture);
            }
        }
        
        internal static string RecordsFilesSaveCancelPopUpTitle {
            get {
                return ResourceManager.GetString("RecordsFilesSaveCancelPopUpTitle", resourceCulture);
            }
        }
        
        internal static string RecordsFilesSaveSuccessMessage {
            get {
                return ResourceManager.GetString("RecordsFilesSaveSuccessMessage", resourceCulture);
            }
        }
        
        internal static string RecordsFilesTimelineEmptyStateMessage {
            get {
                return ResourceManager.GetString("RecordsFilesTimelineEmptyStateMessage", resourceCulture);
            }
        }
        
        internal static string RecordsFilesUploadInput {
            get {
                return ResourceManager.GetString("RecordsFilesUploadInput", resourceCulture);
            }
        }
        
        internal static string RecordsFolderCreateInputTitle {
            get {
                return ResourceManager.GetString("RecordsFolderCreateInputTitle", resourceCulture);
            }
        }
        
        internal static string RecordsFolderCreateTitle {
            get {
                return ResourceManager.GetString("RecordsFolderCreateTitle", resourceCulture);
            }
        }
        
        internal static string RecordsFolderDeleteMessage {
            get {
                return ResourceManager.GetString("RecordsFolderDeleteMessage", resourceCulture);
            }
        }
        
        internal static string RecordsFolderDeleteTitle {
            get {
                return ResourceManager.GetString("RecordsFolderDeleteTitle", resourceCulture);
            }
        }
        
        internal static string RecordsFolderEmptyStateMessage {
            get {
                return ResourceManager.GetString("RecordsFolderEmptyStateMessage", resourceCulture);
            }
        }
        
        internal static string RecordsFolderInputErrorMessage {
            get {
                return ResourceManager.GetString("RecordsFolderInputErrorMessage", resourceCulture);
            }
        }
        
        internal static string RecordsFolderUploadInput {
            get {
                return ResourceManager.GetString("RecordsFolderUploadInput", resourceCulture);
            }
        }
        
        internal static string RecordsListPagination {
            get {
                return ResourceManager.GetString("RecordsListPagination", resourceCulture);
            }
        }
        
        internal static string RecordsSearchNoResultsMessage {
            get {
                return ResourceManager.GetString("RecordsSearchNoResultsMessage", resourceCulture);
            }
        }
        
        internal static string RecordsSearchUsedTags {
            get {
                return ResourceManager.GetString("RecordsSearchUsedTags", resourceCulture);
            }
        }
        
        internal static string RecordsUploadErrorMessage1 {
            get {
                return ResourceManager.GetString("RecordsUploadErrorMessage1", resourceCulture);
            }
        }
        
        internal static string RecordsUploadErrorMessage2 {
            get {
                return ResourceManager.GetString("RecordsUploadErrorMessage2", resourceCulture);
            }
        }
        
        internal static string RecordsUploadProgressMessage {
            get {
                return ResourceManager.GetString("RecordsUploadProgressMessage", resourceCulture);
            }
        }
        
        internal static string RecordsUploadSuccessMessage {
            get {
                return ResourceManager.GetString("RecordsUploadSuccessMessage", resourceCulture);
            }
        }
        
        internal static string Redbloodcellcount {
            get {
                return ResourceManager.GetString("Redbloodcellcount", resourceCulture);
            }
        }
        
        internal static string Redbloodcellwidth {
            get {
                return ResourceManager.GetString("Redbloodcellwidth", resourceCulture);
            }
        }
        
        internal static string RedCard_Soccer {
            get {
                return ResourceManager.GetString("RedCard,Soccer", resourceCulture);
            }
        }
        
        internal static string RedirectingToApp {
            get {
                return ResourceManager.GetString("RedirectingToApp", resourceCulture);
            }
        }
        
        internal static string RedirectingToApp1 {
            get {
                return ResourceManager.GetString("RedirectingToApp1", resourceCulture);
            }
        }
        
        internal static string RedirectingToSignupFlow {
            get {
                return ResourceManager.GetString("RedirectingToSignupFlow", resourceCulture);
            }
        }
        
        internal static string ReEnterTheCredantialsForThisAccount {
            get {
                return ResourceManager.GetString("ReEnterTheCredantialsForThisAccount", resourceCulture);
            }
        }
        
        internal static string Reference {
            get {
                return ResourceManager.GetString("Reference", resourceCulture);
            }
        }
        
        internal static string ReferenceAAFP {
            get {
                return ResourceManager.GetString("ReferenceAAFP", resourceCulture);
            }
        }
        
        internal static string ReferenceADA {
            get {
                return ResourceManager.GetString("ReferenceADA", resourceCulture);
            }
        }
        
        internal static string ReferenceAHA {
            get {
                return ResourceManager.GetString("ReferenceAHA", resourceCulture);
            }
        }
        
        internal static string ReferenceALA {
            get {
                return ResourceManager.GetString("ReferenceALA", resourceCulture);
            }
        }
        
        internal static string ReferenceATS {
            get {
                return ResourceManager.GetString("ReferenceATS", resourceCulture);
            }
        }
        
        internal static string References {
            get {
                return ResourceManager.GetString("References", resourceCulture);
            }
        }
        
        internal static string ReferenceTemperature {
            get {
                return ResourceManager.GetString("ReferenceTemperature", resourceCulture);
            }
        }
        
        internal static string Referencewho {
            get {
                return ResourceManager.GetString("Referencewho", resourceCulture);
            }
        }
        
        internal static string RefreshToViewLastComments {
            get {
                return ResourceManager.GetString("RefreshToViewLastComments", resourceCulture);
            }
        }
        
        internal static string Registercovid {
            get {
                return ResourceManager.GetString("Registercovid", resourceCulture);
            }
        }
        
        internal static string RegisterTitle {
            get {
                return ResourceManager.GetString("RegisterTitle", resourceCulture);
            }
        }
        
        internal static string Registration {
            get {
                return ResourceManager.GetString("Registration", resourceCulture);
            }
        }
        
        internal static string RegistrationNo {
            get {
                return ResourceManager.GetString("RegistrationNo", resourceCulture);
            }
        }
        
        internal static string RegistrationNumberPlaceholderText {
            get {
                return ResourceManager.GetString("RegistrationNumberPlaceholderText", resourceCulture);
            }
        }
        
        internal static string Rehab_walking_ {
            get {
                return ResourceManager.GetString("Rehab(walking)", resourceCulture);
            }
        }
        
        internal static string RehabilitationMedicine {
            get {
                return ResourceManager.GetString("RehabilitationMedicine", resourceCulture);
            }
        }
        
        internal static string RehabilitationPsychiatry {
            get {
                return ResourceManager.GetString("RehabilitationPsychiatry", resourceCulture);
            }
        }
        
        internal static string RehabTreatment {
            get {
                return ResourceManager.GetString("RehabTreatment", resourceCulture);
            }
        }
        
        internal static string Reject {
            get {
                return ResourceManager.GetString("Reject", resourceCulture);
            }
        }
        
        internal static string Relationship {
            get {
                return ResourceManager.GetString("Relationship", resourceCulture);
            }
        }
        
        internal static string Relaxed {
            get {
                return ResourceManager.GetString("Relaxed", resourceCulture);
            }
        }
        
        internal static string RelaxedActivity {
            get {
                return ResourceManager.GetString("RelaxedActivity", resourceCulture);
            }
        }
        
        internal static string Relieved {
            get {
                return ResourceManager.GetString("Relieved", resourceCulture);
            }
        }
        
        internal static string Remember {
            get {
                return ResourceManager.GetString("Remember", resourceCulture);
            }
        }
        
        internal static string Remembering {
            get {
                return ResourceManager.GetString("Remembering", resourceCulture);
            }
        }
        
        internal static string RememberLastPeriod {
            get {
                return ResourceManager.GetString("RememberLastPeriod", resourceCulture);
            }
        }
        
        internal static string Rememberme {
            get {
                return ResourceManager.GetString("Rememberme", resourceCulture);
            }
        }
        
        internal static string Remembertoeat_F_ {
            get {
                return ResourceManager.GetString("Remembertoeat(F)", resourceCulture);
            }
        }
        
        internal static string Remembertoeat_M_ {
            get {
                return ResourceManager.GetString("Remembertoeat(M)", resourceCulture);
            }
        }
        
        internal static string RemindDoctor {
            get {
                return ResourceManager.GetString("RemindDoctor", resourceCulture);
            }
        }
        
        internal static string Reminder {
            get {
                return ResourceManager.GetString("Reminder", resourceCulture);
            }
        }
        
        internal static string ReminderActiveRemindersEmptyStateMessage1 {
            get {
                return ResourceManager.GetString("ReminderActiveRemindersEmptyStateMessage1", resourceCulture);
            }
        }
        
        internal static string ReminderActiveRemindersEmptyStateTitle {
            get {
                return ResourceManager.GetString("ReminderActiveRemindersEmptyStateTitle", resourceCulture);
            }
        }
        
        internal static string ReminderActiveRemindersLoadMore {
            get {
                return ResourceManager.GetString("ReminderActiveRemindersLoadMore", resourceCulture);
            }
        }
        
        internal static string ReminderActiveRemindersSortingCategories1 {
            get {
                return ResourceManager.GetString("ReminderActiveRemindersSortingCategories1", resourceCulture);
            }
        }
        
        internal static string ReminderActiveRemindersSortingCategories2 {
            get {
                return ResourceManager.GetString("ReminderActiveRemindersSortingCategories2", resourceCulture);
            }
        }
        
        internal static string ReminderActiveRemindersSortingCategories3 {
            get {
                return ResourceManager.GetString("ReminderActiveRemindersSortingCategories3", resourceCulture);
            }
        }
        
        internal static string ReminderActiveRemindersSortingCategories4 {
            get {
                return ResourceManager.GetString("ReminderActiveRemindersSortingCategories4", resourceCulture);
            }
        }
        
        internal static string ReminderActiveRemindersView {
            get {
                return ResourceManager.GetString("ReminderActiveRemindersView", resourceCulture);
            }
        }
        
        internal static string ReminderAddReminderEndDate {
            get {
                return ResourceManager.GetString("ReminderAddReminderEndDate", resourceCulture);
            }
        }
        
        internal static string ReminderAddReminderFrequency {
            get {
                return ResourceManager.GetString("ReminderAddReminderFrequency", resourceCulture);
            }
        }
        
        internal static string ReminderAddReminderFrequencyDisplay {
            get {
                return ResourceManager.GetString("ReminderAddReminderFrequencyDisplay", resourceCulture);
            }
        }
        
        internal static string ReminderArchiveRemindersArchivedDate {
            get {
                return ResourceManager.GetString("ReminderArchiveRemindersArchivedDate", resourceCulture);
            }
        }
        
        internal static string ReminderArchiveRemindersEmptyStateMesssage {
            get {
                return ResourceManager.GetString("ReminderArchiveRemindersEmptyStateMesssage", resourceCulture);
            }
        }
        
        internal static string ReminderArchiveRemindersTitle {
            get {
                return ResourceManager.GetString("ReminderArchiveRemindersTitle", resourceCulture);
            }
        }
        
        internal static string ReminderArchiveRemindersViewArchive {
            get {
                return ResourceManager.GetString("ReminderArchiveRemindersViewArchive", resourceCulture);
            }
        }
        
        internal static string ReminderCampaigns {
            get {
                return ResourceManager.GetString("ReminderCampaigns", resourceCulture);
            }
        }
        
        internal static string ReminderCategory1 {
            get {
                return ResourceManager.GetString("ReminderCategory1", resourceCulture);
            }
        }
        
        internal static string ReminderCategory2 {
            get {
                return ResourceManager.GetString("ReminderCategory2", resourceCulture);
            }
        }
        
        internal static string ReminderCategory3 {
            get {
                return ResourceManager.GetString("ReminderCategory3", resourceCulture);
            }
        }
        
        internal static string ReminderInformation {
            get {
                return ResourceManager.GetString("ReminderInformation", resourceCulture);
            }
        }
        
        internal static string ReminderNotExits {
            get {
                return ResourceManager.GetString("ReminderNotExits", resourceCulture);
            }
        }
        
        internal static string ReminderRequired {
            get {
                return ResourceManager.GetString("ReminderRequired", resourceCulture);
            }
        }
        
        internal static string Reminders {
            get {
                return ResourceManager.GetString("Reminders", resourceCulture);
            }
        }
        
        internal static string ReminderViewArchiveDeletePopupMessage {
            get {
                return ResourceManager.GetString("ReminderViewArchiveDeletePopupMessage", resourceCulture);
            }
        }
        
        internal static string ReminderViewArchiveDeletePopupTitle {
            get {
                return ResourceManager.GetString("ReminderViewArchiveDeletePopupTitle", resourceCulture);
            }
        }
        
        internal static string RemindMeAt {
            get {
                return ResourceManager.GetString("RemindMeAt", resourceCulture);
            }
        }
        
        internal static string Remorse {
            get {
                return ResourceManager.GetString("Remorse", resourceCulture);
            }
        }
        
        internal static string Remorseful {
            get {
                return ResourceManager.GetString("Remorseful", resourceCulture);
            }
        }
        
        internal static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        internal static string RemoveData {
            get {
                return ResourceManager.GetString("RemoveData", resourceCulture);
            }
        }
        
        internal static string RemoveFile {
            get {
                return ResourceManager.GetString("RemoveFile", resourceCulture);
            }
        }
        
        internal static string RemoveLifestyleConfirmation {
            get {
                return ResourceManager.GetString("RemoveLifestyleConfirmation", resourceCulture);
            }
        }
        
        internal static string RemoveMedicine {
            get {
                return ResourceManager.GetString("RemoveMedicine", resourceCulture);
            }
        }
        
        internal static string RemoveMemberMessage {
            get {
                return ResourceManager.GetString("RemoveMemberMessage", resourceCulture);
            }
        }
        
        internal static string RemoveMemberTitle {
            get {
                return ResourceManager.GetString("RemoveMemberTitle", resourceCulture);
            }
        }
        
        internal static string RemovePhysician {
            get {
                return ResourceManager.GetString("RemovePhysician", resourceCulture);
            }
        }
        
        internal static string RemoveProxy {
            get {
                return ResourceManager.GetString("RemoveProxy", resourceCulture);
            }
        }
        
        internal static string RemoveProxyConfirmation {
            get {
                return ResourceManager.GetString("RemoveProxyConfirmation", resourceCulture);
            }
        }
        
        internal static string RemoveReminder {
            get {
                return ResourceManager.GetString("RemoveReminder", resourceCulture);
            }
        }
        
        internal static string RemoveSwitchAccount {
            get {
                return ResourceManager.GetString("RemoveSwitchAccount", resourceCulture);
            }
        }
        
        internal static string RemoveUser {
            get {
                return ResourceManager.GetString("RemoveUser", resourceCulture);
            }
        }
        
        internal static string RemoveUserFromChatConfirmation {
            get {
                return ResourceManager.GetString("RemoveUserFromChatConfirmation", resourceCulture);
            }
        }
        
        internal static string RemoveValue {
            get {
                return ResourceManager.GetString("RemoveValue", resourceCulture);
            }
        }
        
        internal static string Removewalletdescription {
            get {
                return ResourceManager.GetString("Removewalletdescription", resourceCulture);
            }
        }
        
        internal static string Removewallettitle {
            get {
                return ResourceManager.GetString("Removewallettitle", resourceCulture);
            }
        }
        
        internal static string RenalMedicine {
            get {
                return ResourceManager.GetString("RenalMedicine", resourceCulture);
            }
        }
        
        internal static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        internal static string Renew {
            get {
                return ResourceManager.GetString("Renew", resourceCulture);
            }
        }
        
        internal static string Repeatandselectlargestmeasurementtothenearest0d1cm {
            get {
                return ResourceManager.GetString("Repeatandselectlargestmeasurementtothenearest0d1cm", resourceCulture);
            }
        }
        
        internal static string RepeatReminder {
            get {
                return ResourceManager.GetString("RepeatReminder", resourceCulture);
            }
        }
        
        internal static string RepeatReminders {
            get {
                return ResourceManager.GetString("RepeatReminders", resourceCulture);
            }
        }
        
        internal static string Reportcard_fail {
            get {
                return ResourceManager.GetString("Reportcard:fail", resourceCulture);
            }
        }
        
        internal static string Reportcard_pass {
            get {
                return ResourceManager.GetString("Reportcard:pass", resourceCulture);
            }
        }
        
        internal static string ReproductiveEndocrinologyAndInfertility {
            get {
                return ResourceManager.GetString("ReproductiveEndocrinologyAndInfertility", resourceCulture);
            }
        }
        
        internal static string ReproductiveMedicine {
            get {
                return ResourceManager.GetString("ReproductiveMedicine", resourceCulture);
            }
        }
        
        internal static string Request {
            get {
                return ResourceManager.GetString("Request", resourceCulture);
            }
        }
        
        internal static string RequestAccess {
            get {
                return ResourceManager.GetString("RequestAccess", resourceCulture);
            }
        }
        
        internal static string RequestAccessPopup1 {
            get {
                return ResourceManager.GetString("RequestAccessPopup1", resourceCulture);
            }
        }
        
        internal static string RequestAccessPopup2 {
            get {
                return ResourceManager.GetString("RequestAccessPopup2", resourceCulture);
            }
        }
        
        internal static string RequestAccessPushNotification1 {
            get {
                return ResourceManager.GetString("RequestAccessPushNotification1", resourceCulture);
            }
        }
        
        internal static string RequestAccessPushNotification2 {
            get {
                return ResourceManager.GetString("RequestAccessPushNotification2", resourceCulture);
            }
        }
        
        internal static string RequestIsNotAcceptedYet {
            get {
                return ResourceManager.GetString("RequestIsNotAcceptedYet", resourceCulture);
            }
        }
        
        internal static string RequestPopup {
            get {
                return ResourceManager.GetString("RequestPopup", resourceCulture);
            }
        }
        
        internal static string RequestPopupOwner {
            get {
                return ResourceManager.GetString("RequestPopupOwner", resourceCulture);
            }
        }
        
        internal static string ResendAuthorizationEmail {
            get {
                return ResourceManager.GetString("ResendAuthorizationEmail", resourceCulture);
            }
        }
        
        internal static string ResendPopupMessage {
            get {
                return ResourceManager.GetString("ResendPopupMessage", resourceCulture);
            }
        }
        
        internal static string ResendPopupTitle {
            get {
                return ResourceManager.GetString("ResendPopupTitle", resourceCulture);
            }
        }
        
        internal static string ResendVerificationEmail {
            get {
                return ResourceManager.GetString("ResendVerificationEmail", resourceCulture);
            }
        }
        
        internal static string Resentlink {
            get {
                return ResourceManager.GetString("Resentlink", resourceCulture);
            }
        }
        
        internal static string ResetAllFilters {
            get {
                return ResourceManager.GetString("ResetAllFilters", resourceCulture);
            }
        }
        
        internal static string ResetAndLogIn {
            get {
                return ResourceManager.GetString("ResetAndLogIn", resourceCulture);
            }
        }
        
        internal static string Resetbutton {
            get {
                return ResourceManager.GetString("Resetbutton", resourceCulture);
            }
        }
        
        internal static string ResetCode {
            get {
                return ResourceManager.GetString("ResetCode", resourceCulture);
            }
        }
        
        internal static string ResetLinkEmail {
            get {
                return ResourceManager.GetString("ResetLinkEmail", resourceCulture);
            }
        }
        
        internal static string ResetNow {
            get {
                return ResourceManager.GetString("ResetNow", resourceCulture);
            }
        }
        
        internal static string ResetPassword {
            get {
                return ResourceManager.GetString("ResetPassword", resourceCulture);
            }
        }
        
        internal static string ResetPasswordCodeLength {
            get {
                return ResourceManager.GetString("ResetPasswordCodeLength", resourceCulture);
            }
        }
        
        internal static string ResetPasswordCodeRequired {
            get {
                return ResourceManager.GetString("ResetPasswordCodeRequired", resourceCulture);
            }
        }
        
        internal static string ResetPasswordConfirmation {
            get {
                return ResourceManager.GetString("ResetPasswordConfirmation", resourceCulture);
            }
        }
        
        internal static string ResetPasswordEmailTitle {
            get {
                return ResourceManager.GetString("ResetPasswordEmailTitle", resourceCulture);
            }
        }
        
        internal static string resetPWbtn {
            get {
                return ResourceManager.GetString("resetPWbtn", resourceCulture);
            }
        }
        
        internal static string resetPwlink {
            get {
                return ResourceManager.GetString("resetPwlink", resourceCulture);
            }
        }
        
        internal static string ResetYourPassword {
            get {
                return ResourceManager.GetString("ResetYourPassword", resourceCulture);
            }
        }
        
        internal static string ResidenceCountryId {
            get {
                return ResourceManager.GetString("ResidenceCountryId", resourceCulture);
            }
        }
        
        internal static string Resident {
            get {
                return ResourceManager.GetString("Resident", resourceCulture);
            }
        }
        
        internal static string RespiratoryAndSleepMedicine {
            get {
                return ResourceManager.GetString("RespiratoryAndSleepMedicine", resourceCulture);
            }
        }
        
        internal static string RespiratoryMedicine {
            get {
                return ResourceManager.GetString("RespiratoryMedicine", resourceCulture);
            }
        }
        
        internal static string RespiratoryRate {
            get {
                return ResourceManager.GetString("RespiratoryRate", resourceCulture);
            }
        }
        
        internal static string Restoftheworld {
            get {
                return ResourceManager.GetString("Restoftheworld", resourceCulture);
            }
        }
        
        internal static string Restoration {
            get {
                return ResourceManager.GetString("Restoration", resourceCulture);
            }
        }
        
        internal static string Restorationinformation {
            get {
                return ResourceManager.GetString("Restorationinformation", resourceCulture);
            }
        }
        
        internal static string RestorativeDentistry {
            get {
                return ResourceManager.GetString("RestorativeDentistry", resourceCulture);
            }
        }
        
        internal static string Restwell {
            get {
                return ResourceManager.GetString("Restwell", resourceCulture);
            }
        }
        
        internal static string ResultIsUpToDate {
            get {
                return ResourceManager.GetString("ResultIsUpToDate", resourceCulture);
            }
        }
        
        internal static string Results {
            get {
                return ResourceManager.GetString("Results", resourceCulture);
            }
        }
        
        internal static string ResultsFor {
            get {
                return ResourceManager.GetString("ResultsFor", resourceCulture);
            }
        }
        
        internal static string ReticCount {
            get {
                return ResourceManager.GetString("ReticCount", resourceCulture);
            }
        }
        
        internal static string ReticulocyteCount {
            get {
                return ResourceManager.GetString("ReticulocyteCount", resourceCulture);
            }
        }
        
        internal static string reticulocytecountreference {
            get {
                return ResourceManager.GetString("reticulocytecountreference", resourceCulture);
            }
        }
        
        internal static string RetinalDetachment {
            get {
                return ResourceManager.GetString("RetinalDetachment", resourceCulture);
            }
        }
        
        internal static string RetrievalCard {
            get {
                return ResourceManager.GetString("RetrievalCard", resourceCulture);
            }
        }
        
        internal static string RetrievalCardTitle {
            get {
                return ResourceManager.GetString("RetrievalCardTitle", resourceCulture);
            }
        }
        
        internal static string Retrivefromaccredify {
            get {
                return ResourceManager.GetString("Retrivefromaccredify", resourceCulture);
            }
        }
        
        internal static string Returndate {
            get {
                return ResourceManager.GetString("Returndate", resourceCulture);
            }
        }
        
        internal static string Returningback {
            get {
                return ResourceManager.GetString("Returningback", resourceCulture);
            }
        }
        
        internal static string Returntohalza {
            get {
                return ResourceManager.GetString("Returntohalza", resourceCulture);
            }
        }
        
        internal static string RheumatoidArthritisFactor {
            get {
                return ResourceManager.GetString("RheumatoidArthritisFactor", resourceCulture);
            }
        }
        
        internal static string RheumatoidFactor {
            get {
                return ResourceManager.GetString("RheumatoidFactor", resourceCulture);
            }
        }
        
        internal static string Rheumatology {
            get {
                return ResourceManager.GetString("Rheumatology", resourceCulture);
            }
        }
        
        internal static string Riskfastinghyperglycemia {
            get {
                return ResourceManager.GetString("Riskfastinghyperglycemia", resourceCulture);
            }
        }
        
        internal static string ROFL {
            get {
                return ResourceManager.GetString("ROFL", resourceCulture);
            }
        }
        
        internal static string Role {
            get {
                return ResourceManager.GetString("Role", resourceCulture);
            }
        }
        
        internal static string Rollerskating_Adult_ {
            get {
                return ResourceManager.GetString("Rollerskating(Adult)", resourceCulture);
            }
        }
        
        internal static string RollerskatingChild {
            get {
                return ResourceManager.GetString("RollerskatingChild", resourceCulture);
            }
        }
        
        internal static string Rolleyes {
            get {
                return ResourceManager.GetString("Rolleyes", resourceCulture);
            }
        }
        
        internal static string Romania {
            get {
                return ResourceManager.GetString("Romania", resourceCulture);
            }
        }
        
        internal static string Rooms {
            get {
                return ResourceManager.GetString("Rooms", resourceCulture);
            }
        }
        
        internal static string Rootcanal {
            get {
                return ResourceManager.GetString("Rootcanal", resourceCulture);
            }
        }
        
        internal static string RoundLigamentTitle {
            get {
                return ResourceManager.GetString("RoundLigamentTitle", resourceCulture);
            }
        }
        
        internal static string RoundLigamentwhat {
            get {
                return ResourceManager.GetString("RoundLigamentwhat", resourceCulture);
            }
        }
        
        internal static string Rowing {
            get {
                return ResourceManager.GetString("Rowing", resourceCulture);
            }
        }
        
        internal static string RSVP {
            get {
                return ResourceManager.GetString("RSVP", resourceCulture);
            }
        }
        
        internal static string Running {
            get {
                return ResourceManager.GetString("Running", resourceCulture);
            }
        }
        
        internal static string Runningoutside {
            get {
                return ResourceManager.GetString("Runningoutside", resourceCulture);
            }
        }
        
        internal static string Russia {
            get {
                return ResourceManager.GetString("Russia", resourceCulture);
            }
        }
        
        internal static string Russian {
            get {
                return ResourceManager.GetString("Russian", resourceCulture);
            }
        }
        
        internal static string Rwanda {
            get {
                return ResourceManager.GetString("Rwanda", resourceCulture);
            }
        }
        
        internal static string Sad {
            get {
                return ResourceManager.GetString("Sad", resourceCulture);
            }
        }
        
        internal static string Sadtitle {
            get {
                return ResourceManager.GetString("Sadtitle", resourceCulture);
            }
        }
        
        internal static string Sailing {
            get {
                return ResourceManager.GetString("Sailing", resourceCulture);
            }
        }
        
        internal static string Samoa {
            get {
                return ResourceManager.GetString("Samoa", resourceCulture);
            }
        }
        
        internal static string SanMarino {
            get {
                return ResourceManager.GetString("SanMarino", resourceCulture);
            }
        }
        
        internal static string SãoToméandPríncipe {
            get {
                return ResourceManager.GetString("SãoToméandPríncipe", resourceCulture);
            }
        }
        
        internal static string SatFromText {
            get {
                return ResourceManager.GetString("SatFromText", resourceCulture);
            }
        }
        
        internal static string SatText {
            get {
                return ResourceManager.GetString("SatText", resourceCulture);
            }
        }
        
        internal static string SatToText {
            get {
                return ResourceManager.GetString("SatToText", resourceCulture);
            }
        }
        
        internal static string Saturday {
            get {
                return ResourceManager.GetString("Saturday", resourceCulture);
            }
        }
        
        internal static string SaudiArabia {
            get {
                return ResourceManager.GetString("SaudiArabia", resourceCulture);
            }
        }
        
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        internal static string Save10_ {
            get {
                return ResourceManager.GetString("Save10%", resourceCulture);
            }
        }
        
        internal static string Save3_ {
            get {
                return ResourceManager.GetString("Save3%", resourceCulture);
            }
        }
        
        internal static string Save6_ {
            get {
                return ResourceManager.GetString("Save6%", resourceCulture);
            }
        }
        
        internal static string Saveandproceed {
            get {
                return ResourceManager.GetString("Saveandproceed", resourceCulture);
            }
        }
        
        internal static string SaveAndQuit {
            get {
                return ResourceManager.GetString("SaveAndQuit", resourceCulture);
            }
        }
        
        internal static string SaveAsDraft {
            get {
                return ResourceManager.GetString("SaveAsDraft", resourceCulture);
            }
        }
        
        internal static string SaveChanges {
            get {
                return ResourceManager.GetString("SaveChanges", resourceCulture);
            }
        }
        
        internal static string SaveFileToPatient {
            get {
                return ResourceManager.GetString("SaveFileToPatient", resourceCulture);
            }
        }
        
        internal static string SaveThisAudience {
            get {
                return ResourceManager.GetString("SaveThisAudience", resourceCulture);
            }
        }
        
        internal static string SavetoMydoctor {
            get {
                return ResourceManager.GetString("SavetoMydoctor", resourceCulture);
            }
        }
        
        internal static string SaveToPatient {
            get {
                return ResourceManager.GetString("SaveToPatient", resourceCulture);
            }
        }
        
        internal static string SavingPopup {
            get {
                return ResourceManager.GetString("SavingPopup", resourceCulture);
            }
        }
        
        internal static string SavingPopup2 {
            get {
                return ResourceManager.GetString("SavingPopup2", resourceCulture);
            }
        }
        
        internal static string SavingPopupTitle {
            get {
                return ResourceManager.GetString("SavingPopupTitle", resourceCulture);
            }
        }
        
        internal static string Scared {
            get {
                return ResourceManager.GetString("Scared", resourceCulture);
            }
        }
        
        internal static string Schedule {
            get {
                return ResourceManager.GetString("Schedule", resourceCulture);
            }
        }
        
        internal static string Scheduled {
            get {
                return ResourceManager.GetString("Scheduled", resourceCulture);
            }
        }
        
        internal static string ScheduledDate {
            get {
                return ResourceManager.GetString("ScheduledDate", resourceCulture);
            }
        }
        
        internal static string ScheduledDate1 {
            get {
                return ResourceManager.GetString("ScheduledDate1", resourceCulture);
            }
        }
        
        internal static string ScheduledPosts {
            get {
                return ResourceManager.GetString("ScheduledPosts", resourceCulture);
            }
        }
        
        internal static string School {
            get {
                return ResourceManager.GetString("School", resourceCulture);
            }
        }
        
        internal static string SchoolSucks_ {
            get {
                return ResourceManager.GetString("SchoolSucks!", resourceCulture);
            }
        }
        
        internal static string SciaticaTitle {
            get {
                return ResourceManager.GetString("SciaticaTitle", resourceCulture);
            }
        }
        
        internal static string Sciaticawhat {
            get {
                return ResourceManager.GetString("Sciaticawhat", resourceCulture);
            }
        }
    }
}
