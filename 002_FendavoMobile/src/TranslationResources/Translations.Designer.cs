namespace Fendavo.Mobile.TranslationResources {
    internal partial class Translations {
        
        internal static string IVFFAQQuestion9 {
            get {
                return ResourceManager.GetString("IVFFAQQuestion9", resourceCulture);
            }
        }
        
        internal static string IVFHere {
            get {
                return ResourceManager.GetString("IVFHere", resourceCulture);
            }
        }
        
        internal static string IVFMedicineEmptyError {
            get {
                return ResourceManager.GetString("IVFMedicineEmptyError", resourceCulture);
            }
        }
        
        internal static string IVFModeOff {
            get {
                return ResourceManager.GetString("IVFModeOff", resourceCulture);
            }
        }
        
        internal static string IVFNextAppointment {
            get {
                return ResourceManager.GetString("IVFNextAppointment", resourceCulture);
            }
        }
        
        internal static string IVFNextMedication {
            get {
                return ResourceManager.GetString("IVFNextMedication", resourceCulture);
            }
        }
        
        internal static string IVFNotReady {
            get {
                return ResourceManager.GetString("IVFNotReady", resourceCulture);
            }
        }
        
        internal static string IVFOnboarding1 {
            get {
                return ResourceManager.GetString("IVFOnboarding1", resourceCulture);
            }
        }
        
        internal static string IVFOnboarding2 {
            get {
                return ResourceManager.GetString("IVFOnboarding2", resourceCulture);
            }
        }
        
        internal static string IVFPartnerField1 {
            get {
                return ResourceManager.GetString("IVFPartnerField1", resourceCulture);
            }
        }
        
        internal static string IVFPartnerField2 {
            get {
                return ResourceManager.GetString("IVFPartnerField2", resourceCulture);
            }
        }
        
        internal static string IVFPartnerTitle {
            get {
                return ResourceManager.GetString("IVFPartnerTitle", resourceCulture);
            }
        }
        
        internal static string IVFPhase {
            get {
                return ResourceManager.GetString("IVFPhase", resourceCulture);
            }
        }
        
        internal static string IVFpregsubscription {
            get {
                return ResourceManager.GetString("IVFpregsubscription", resourceCulture);
            }
        }
        
        internal static string IVFQnsNextButton1 {
            get {
                return ResourceManager.GetString("IVFQnsNextButton1", resourceCulture);
            }
        }
        
        internal static string IVFQnsNextButton2 {
            get {
                return ResourceManager.GetString("IVFQnsNextButton2", resourceCulture);
            }
        }
        
        internal static string IVFQnsNextButton3 {
            get {
                return ResourceManager.GetString("IVFQnsNextButton3", resourceCulture);
            }
        }
        
        internal static string IVFQnsNextButton4 {
            get {
                return ResourceManager.GetString("IVFQnsNextButton4", resourceCulture);
            }
        }
        
        internal static string IVFQnsSchedule {
            get {
                return ResourceManager.GetString("IVFQnsSchedule", resourceCulture);
            }
        }
        
        internal static string IVFReport {
            get {
                return ResourceManager.GetString("IVFReport", resourceCulture);
            }
        }
        
        internal static string IVFScan {
            get {
                return ResourceManager.GetString("IVFScan", resourceCulture);
            }
        }
        
        internal static string IVFSettingUp {
            get {
                return ResourceManager.GetString("IVFSettingUp", resourceCulture);
            }
        }
        
        internal static string IVFSetup1 {
            get {
                return ResourceManager.GetString("IVFSetup1", resourceCulture);
            }
        }
        
        internal static string IVFSetup2 {
            get {
                return ResourceManager.GetString("IVFSetup2", resourceCulture);
            }
        }
        
        internal static string IVFStartNew {
            get {
                return ResourceManager.GetString("IVFStartNew", resourceCulture);
            }
        }
        
        internal static string IVFToPregnancy {
            get {
                return ResourceManager.GetString("IVFToPregnancy", resourceCulture);
            }
        }
        
        internal static string IVFtutorial {
            get {
                return ResourceManager.GetString("IVFtutorial", resourceCulture);
            }
        }
        
        internal static string IVFWelcome {
            get {
                return ResourceManager.GetString("IVFWelcome", resourceCulture);
            }
        }
        
        internal static string Jamaica {
            get {
                return ResourceManager.GetString("Jamaica", resourceCulture);
            }
        }
        
        internal static string JAN {
            get {
                return ResourceManager.GetString("JAN", resourceCulture);
            }
        }
        
        internal static string Janlowercap {
            get {
                return ResourceManager.GetString("Janlowercap", resourceCulture);
            }
        }
        
        internal static string Janshort {
            get {
                return ResourceManager.GetString("Janshort", resourceCulture);
            }
        }
        
        internal static string JANUARY {
            get {
                return ResourceManager.GetString("JANUARY", resourceCulture);
            }
        }
        
        internal static string January_February_March_April_May_June_July_August_September_October_November_December {
            get {
                return ResourceManager.GetString("January,February,March,April,May,June,July,August,September,October,November,December" +
                        "", resourceCulture);
            }
        }
        
        internal static string January_February_March_April_May_June_July_August_September_October_November_December1 {
            get {
                return ResourceManager.GetString("January,February,March,April,May,June,July,August,September,October,November,December" +
                        "1", resourceCulture);
            }
        }
        
        internal static string January_February_March_April_May_June_July_August_September_October_November_December2 {
            get {
                return ResourceManager.GetString("January,February,March,April,May,June,July,August,September,October,November,December" +
                        "2", resourceCulture);
            }
        }
        
        internal static string Japan {
            get {
                return ResourceManager.GetString("Japan", resourceCulture);
            }
        }
        
        internal static string Japanese {
            get {
                return ResourceManager.GetString("Japanese", resourceCulture);
            }
        }
        
        internal static string Jogginginpark_street {
            get {
                return ResourceManager.GetString("Jogginginpark/street", resourceCulture);
            }
        }
        
        internal static string Joinbutton {
            get {
                return ResourceManager.GetString("Joinbutton", resourceCulture);
            }
        }
        
        internal static string JoinFendavo {
            get {
                return ResourceManager.GetString("JoinFendavo", resourceCulture);
            }
        }
        
        internal static string JoinFendavoWebBody {
            get {
                return ResourceManager.GetString("JoinFendavoWebBody", resourceCulture);
            }
        }
        
        internal static string JoinFendavoWebButton {
            get {
                return ResourceManager.GetString("JoinFendavoWebButton", resourceCulture);
            }
        }
        
        internal static string joiningProg {
            get {
                return ResourceManager.GetString("joiningProg", resourceCulture);
            }
        }
        
        internal static string JoinJHPstudydescription {
            get {
                return ResourceManager.GetString("JoinJHPstudydescription", resourceCulture);
            }
        }
        
        internal static string JoinJHPstudytitle {
            get {
                return ResourceManager.GetString("JoinJHPstudytitle", resourceCulture);
            }
        }
        
        internal static string Joinlater {
            get {
                return ResourceManager.GetString("Joinlater", resourceCulture);
            }
        }
        
        internal static string JoinOrganTransplantProgram {
            get {
                return ResourceManager.GetString("JoinOrganTransplantProgram", resourceCulture);
            }
        }
        
        internal static string joinstudy {
            get {
                return ResourceManager.GetString("joinstudy", resourceCulture);
            }
        }
        
        internal static string Jointpain {
            get {
                return ResourceManager.GetString("Jointpain", resourceCulture);
            }
        }
        
        internal static string JoinTransplantProgram {
            get {
                return ResourceManager.GetString("JoinTransplantProgram", resourceCulture);
            }
        }
        
        internal static string Jordan {
            get {
                return ResourceManager.GetString("Jordan", resourceCulture);
            }
        }
        
        internal static string JournalAppearsHere {
            get {
                return ResourceManager.GetString("JournalAppearsHere", resourceCulture);
            }
        }
        
        internal static string JournalDetailItem {
            get {
                return ResourceManager.GetString("JournalDetailItem", resourceCulture);
            }
        }
        
        internal static string Journalemptystate {
            get {
                return ResourceManager.GetString("Journalemptystate", resourceCulture);
            }
        }
        
        internal static string Journalimageuploadsuccess {
            get {
                return ResourceManager.GetString("Journalimageuploadsuccess", resourceCulture);
            }
        }
        
        internal static string Journalnametitle {
            get {
                return ResourceManager.GetString("Journalnametitle", resourceCulture);
            }
        }
        
        internal static string Journalpostaddedsuccess {
            get {
                return ResourceManager.GetString("Journalpostaddedsuccess", resourceCulture);
            }
        }
        
        internal static string JournalTitle {
            get {
                return ResourceManager.GetString("JournalTitle", resourceCulture);
            }
        }
        
        internal static string Joy {
            get {
                return ResourceManager.GetString("Joy", resourceCulture);
            }
        }
        
        internal static string JUL {
            get {
                return ResourceManager.GetString("JUL", resourceCulture);
            }
        }
        
        internal static string Jullowercap {
            get {
                return ResourceManager.GetString("Jullowercap", resourceCulture);
            }
        }
        
        internal static string JULY {
            get {
                return ResourceManager.GetString("JULY", resourceCulture);
            }
        }
        
        internal static string JULY1 {
            get {
                return ResourceManager.GetString("JULY1", resourceCulture);
            }
        }
        
        internal static string Julyshort {
            get {
                return ResourceManager.GetString("Julyshort", resourceCulture);
            }
        }
        
        internal static string Jumpshot_Basketball {
            get {
                return ResourceManager.GetString("Jumpshot,Basketball", resourceCulture);
            }
        }
        
        internal static string JUN {
            get {
                return ResourceManager.GetString("JUN", resourceCulture);
            }
        }
        
        internal static string JUNE {
            get {
                return ResourceManager.GetString("JUNE", resourceCulture);
            }
        }
        
        internal static string Juneshort {
            get {
                return ResourceManager.GetString("Juneshort", resourceCulture);
            }
        }
        
        internal static string Junlowercap {
            get {
                return ResourceManager.GetString("Junlowercap", resourceCulture);
            }
        }
        
        internal static string JustLeaveYourQuestions {
            get {
                return ResourceManager.GetString("JustLeaveYourQuestions", resourceCulture);
            }
        }
        
        internal static string Kazakhstan {
            get {
                return ResourceManager.GetString("Kazakhstan", resourceCulture);
            }
        }
        
        internal static string Keepconnected_stayhealthy {
            get {
                return ResourceManager.GetString("Keepconnected,stayhealthy", resourceCulture);
            }
        }
        
        internal static string Keepconnectedstayhealthybody {
            get {
                return ResourceManager.GetString("Keepconnectedstayhealthybody", resourceCulture);
            }
        }
        
        internal static string Keepconnectedstayhealthytitle {
            get {
                return ResourceManager.GetString("Keepconnectedstayhealthytitle", resourceCulture);
            }
        }
        
        internal static string Keepcool {
            get {
                return ResourceManager.GetString("Keepcool", resourceCulture);
            }
        }
        
        internal static string KeepNailsTrimmed {
            get {
                return ResourceManager.GetString("KeepNailsTrimmed", resourceCulture);
            }
        }
        
        internal static string KeepTrackOfDifferentCampaignsYouCreateByGivingThemARelevantNames {
            get {
                return ResourceManager.GetString("KeepTrackOfDifferentCampaignsYouCreateByGivingThemARelevantNames", resourceCulture);
            }
        }
        
        internal static string Kenya {
            get {
                return ResourceManager.GetString("Kenya", resourceCulture);
            }
        }
        
        internal static string Keywords {
            get {
                return ResourceManager.GetString("Keywords", resourceCulture);
            }
        }
        
        internal static string kg {
            get {
                return ResourceManager.GetString("kg", resourceCulture);
            }
        }
        
        internal static string Kid {
            get {
                return ResourceManager.GetString("Kid", resourceCulture);
            }
        }
        
        internal static string Kidney {
            get {
                return ResourceManager.GetString("Kidney", resourceCulture);
            }
        }
        
        internal static string KidneyCancer {
            get {
                return ResourceManager.GetString("KidneyCancer", resourceCulture);
            }
        }
        
        internal static string KidneyDisease {
            get {
                return ResourceManager.GetString("KidneyDisease", resourceCulture);
            }
        }
        
        internal static string KidneyFunction {
            get {
                return ResourceManager.GetString("KidneyFunction", resourceCulture);
            }
        }
        
        internal static string KIDNEYPROFILE {
            get {
                return ResourceManager.GetString("KIDNEYPROFILE", resourceCulture);
            }
        }
        
        internal static string Kidneys {
            get {
                return ResourceManager.GetString("Kidneys", resourceCulture);
            }
        }
        
        internal static string KidneyStones {
            get {
                return ResourceManager.GetString("KidneyStones", resourceCulture);
            }
        }
        
        internal static string kidneytransplant {
            get {
                return ResourceManager.GetString("kidneytransplant", resourceCulture);
            }
        }
        
        internal static string KindlyAsk {
            get {
                return ResourceManager.GetString("KindlyAsk", resourceCulture);
            }
        }
        
        internal static string Kiribati {
            get {
                return ResourceManager.GetString("Kiribati", resourceCulture);
            }
        }
        
        internal static string Knee {
            get {
                return ResourceManager.GetString("Knee", resourceCulture);
            }
        }
        
        internal static string Knownasthe_bad_cholesterol {
            get {
                return ResourceManager.GetString("Knownasthe\'bad\'cholesterol", resourceCulture);
            }
        }
        
        internal static string Knownasthe_good_cholesterol {
            get {
                return ResourceManager.GetString("Knownasthe\'good\'cholesterol", resourceCulture);
            }
        }
        
        internal static string Korea_North {
            get {
                return ResourceManager.GetString("Korea,North", resourceCulture);
            }
        }
        
        internal static string Korea_South {
            get {
                return ResourceManager.GetString("Korea,South", resourceCulture);
            }
        }
        
        internal static string Korean {
            get {
                return ResourceManager.GetString("Korean", resourceCulture);
            }
        }
        
        internal static string Kuwait {
            get {
                return ResourceManager.GetString("Kuwait", resourceCulture);
            }
        }
        
        internal static string Kyrgyzstan {
            get {
                return ResourceManager.GetString("Kyrgyzstan", resourceCulture);
            }
        }
        
        internal static string L {
            get {
                return ResourceManager.GetString("L", resourceCulture);
            }
        }
        
        internal static string LabName {
            get {
                return ResourceManager.GetString("LabName", resourceCulture);
            }
        }
        
        internal static string LaboratoryGeneticsAndGenomics {
            get {
                return ResourceManager.GetString("LaboratoryGeneticsAndGenomics", resourceCulture);
            }
        }
        
        internal static string Labourcontractiontitle {
            get {
                return ResourceManager.GetString("Labourcontractiontitle", resourceCulture);
            }
        }
        
        internal static string Labourday {
            get {
                return ResourceManager.GetString("Labourday", resourceCulture);
            }
        }
        
        internal static string LactateDehydrogenase {
            get {
                return ResourceManager.GetString("LactateDehydrogenase", resourceCulture);
            }
        }
        
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        internal static string LanguageRequired {
            get {
                return ResourceManager.GetString("LanguageRequired", resourceCulture);
            }
        }
        
        internal static string Laos {
            get {
                return ResourceManager.GetString("Laos", resourceCulture);
            }
        }
        
        internal static string largehat {
            get {
                return ResourceManager.GetString("largehat", resourceCulture);
            }
        }
        
        internal static string LastChecked {
            get {
                return ResourceManager.GetString("LastChecked", resourceCulture);
            }
        }
        
        internal static string LastCompletion {
            get {
                return ResourceManager.GetString("LastCompletion", resourceCulture);
            }
        }
        
        internal static string LastCreated {
            get {
                return ResourceManager.GetString("LastCreated", resourceCulture);
            }
        }
        
        internal static string Lastdayoftreatment {
            get {
                return ResourceManager.GetString("Lastdayoftreatment", resourceCulture);
            }
        }
        
        internal static string LastMonths {
            get {
                return ResourceManager.GetString("LastMonths", resourceCulture);
            }
        }
        
        internal static string LastMonths1 {
            get {
                return ResourceManager.GetString("LastMonths1", resourceCulture);
            }
        }
        
        internal static string LastMonths2 {
            get {
                return ResourceManager.GetString("LastMonths2", resourceCulture);
            }
        }
        
        internal static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }
        
        internal static string LastNameFormValidationEnter {
            get {
                return ResourceManager.GetString("LastNameFormValidationEnter", resourceCulture);
            }
        }
        
        internal static string LastNameRegister {
            get {
                return ResourceManager.GetString("LastNameRegister", resourceCulture);
            }
        }
        
        internal static string LastNameRequired {
            get {
                return ResourceManager.GetString("LastNameRequired", resourceCulture);
            }
        }
        
        internal static string LastPeriodHasEnded {
            get {
                return ResourceManager.GetString("LastPeriodHasEnded", resourceCulture);
            }
        }
        
        internal static string LastPeriodHasNotEnded {
            get {
                return ResourceManager.GetString("LastPeriodHasNotEnded", resourceCulture);
            }
        }
        
        internal static string LastUpdate {
            get {
                return ResourceManager.GetString("LastUpdate", resourceCulture);
            }
        }
        
        internal static string LastUpdated {
            get {
                return ResourceManager.GetString("LastUpdated", resourceCulture);
            }
        }
        
        internal static string LastUpdatedDate {
            get {
                return ResourceManager.GetString("LastUpdatedDate", resourceCulture);
            }
        }
        
        internal static string LaterButton {
            get {
                return ResourceManager.GetString("LaterButton", resourceCulture);
            }
        }
        
        internal static string LatestValue {
            get {
                return ResourceManager.GetString("LatestValue", resourceCulture);
            }
        }
        
        internal static string Latvia {
            get {
                return ResourceManager.GetString("Latvia", resourceCulture);
            }
        }
        
        internal static string Laughing {
            get {
                return ResourceManager.GetString("Laughing", resourceCulture);
            }
        }
        
        internal static string LCdescription {
            get {
                return ResourceManager.GetString("LCdescription", resourceCulture);
            }
        }
        
        internal static string LCdescription1 {
            get {
                return ResourceManager.GetString("LCdescription1", resourceCulture);
            }
        }
        
        internal static string LCvsBHtitle {
            get {
                return ResourceManager.GetString("LCvsBHtitle", resourceCulture);
            }
        }
        
        internal static string LD {
            get {
                return ResourceManager.GetString("LD", resourceCulture);
            }
        }
        
        internal static string LDH {
            get {
                return ResourceManager.GetString("LDH", resourceCulture);
            }
        }
        
        internal static string LDL {
            get {
                return ResourceManager.GetString("LDL", resourceCulture);
            }
        }
        
        internal static string LDL19below {
            get {
                return ResourceManager.GetString("LDL19below", resourceCulture);
            }
        }
        
        internal static string LDL20above {
            get {
                return ResourceManager.GetString("LDL20above", resourceCulture);
            }
        }
        
        internal static string LDLcholesterol {
            get {
                return ResourceManager.GetString("LDLcholesterol", resourceCulture);
            }
        }
        
        internal static string Ldreference {
            get {
                return ResourceManager.GetString("Ldreference", resourceCulture);
            }
        }
        
        internal static string LearnMore {
            get {
                return ResourceManager.GetString("LearnMore", resourceCulture);
            }
        }
        
        internal static string Learnmorebutton {
            get {
                return ResourceManager.GetString("Learnmorebutton", resourceCulture);
            }
        }
        
        internal static string Learnmoresymptom {
            get {
                return ResourceManager.GetString("Learnmoresymptom", resourceCulture);
            }
        }
        
        internal static string Leave {
            get {
                return ResourceManager.GetString("Leave", resourceCulture);
            }
        }
        
        internal static string LeaveAnyQueries {
            get {
                return ResourceManager.GetString("LeaveAnyQueries", resourceCulture);
            }
        }
        
        internal static string Leavebetabutton {
            get {
                return ResourceManager.GetString("Leavebetabutton", resourceCulture);
            }
        }
        
        internal static string Leavebetainformation {
            get {
                return ResourceManager.GetString("Leavebetainformation", resourceCulture);
            }
        }
        
        internal static string LeaveEmptyToSendToAllFendavoUsers {
            get {
                return ResourceManager.GetString("LeaveEmptyToSendToAllFendavoUsers", resourceCulture);
            }
        }
        
        internal static string Leavefamily {
            get {
                return ResourceManager.GetString("Leavefamily", resourceCulture);
            }
        }
        
        internal static string LeaveFamilyMessage {
            get {
                return ResourceManager.GetString("LeaveFamilyMessage", resourceCulture);
            }
        }
        
        internal static string LeaveFamilyTitle {
            get {
                return ResourceManager.GetString("LeaveFamilyTitle", resourceCulture);
            }
        }
        
        internal static string Lebanon {
            get {
                return ResourceManager.GetString("Lebanon", resourceCulture);
            }
        }
        
        internal static string Leftventricularhypertrophy_ {
            get {
                return ResourceManager.GetString("Leftventricularhypertrophy?", resourceCulture);
            }
        }
        
        internal static string Legal {
            get {
                return ResourceManager.GetString("Legal", resourceCulture);
            }
        }
        
        internal static string Legcrampdiscomfort {
            get {
                return ResourceManager.GetString("Legcrampdiscomfort", resourceCulture);
            }
        }
        
        internal static string LegCrampsTitle {
            get {
                return ResourceManager.GetString("LegCrampsTitle", resourceCulture);
            }
        }
        
        internal static string LegsSwelling {
            get {
                return ResourceManager.GetString("LegsSwelling", resourceCulture);
            }
        }
        
        internal static string LERCEssential {
            get {
                return ResourceManager.GetString("LERCEssential", resourceCulture);
            }
        }
        
        internal static string LERCPremium {
            get {
                return ResourceManager.GetString("LERCPremium", resourceCulture);
            }
        }
        
        internal static string Lesotho {
            get {
                return ResourceManager.GetString("Lesotho", resourceCulture);
            }
        }
        
        internal static string LetsBeginButton {
            get {
                return ResourceManager.GetString("LetsBeginButton", resourceCulture);
            }
        }
        
        internal static string Letushelp {
            get {
                return ResourceManager.GetString("Letushelp", resourceCulture);
            }
        }
        
        internal static string Leukaemia {
            get {
                return ResourceManager.GetString("Leukaemia", resourceCulture);
            }
        }
        
        internal static string LiaisonPsychiatry {
            get {
                return ResourceManager.GetString("LiaisonPsychiatry", resourceCulture);
            }
        }
        
        internal static string Liberia {
            get {
                return ResourceManager.GetString("Liberia", resourceCulture);
            }
        }
        
        internal static string Libya {
            get {
                return ResourceManager.GetString("Libya", resourceCulture);
            }
        }
        
        internal static string Licence {
            get {
                return ResourceManager.GetString("Licence", resourceCulture);
            }
        }
        
        internal static string LicenseNumber {
            get {
                return ResourceManager.GetString("LicenseNumber", resourceCulture);
            }
        }
        
        internal static string Licenses {
            get {
                return ResourceManager.GetString("Licenses", resourceCulture);
            }
        }
        
        internal static string Liechtenstein {
            get {
                return ResourceManager.GetString("Liechtenstein", resourceCulture);
            }
        }
        
        internal static string Lifestyle {
            get {
                return ResourceManager.GetString("Lifestyle", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatBasedOnRecord {
            get {
                return ResourceManager.GetString("LifestyleBodyFatBasedOnRecord", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatCalculate {
            get {
                return ResourceManager.GetString("LifestyleBodyFatCalculate", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatHipCircumference {
            get {
                return ResourceManager.GetString("LifestyleBodyFatHipCircumference", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatHipDescription {
            get {
                return ResourceManager.GetString("LifestyleBodyFatHipDescription", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatLegalDescription {
            get {
                return ResourceManager.GetString("LifestyleBodyFatLegalDescription", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatMessage {
            get {
                return ResourceManager.GetString("LifestyleBodyFatMessage", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatNeckDescription {
            get {
                return ResourceManager.GetString("LifestyleBodyFatNeckDescription", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatNeckTitle {
            get {
                return ResourceManager.GetString("LifestyleBodyFatNeckTitle", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatPopUpMessage1 {
            get {
                return ResourceManager.GetString("LifestyleBodyFatPopUpMessage1", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatPopUpTitle1 {
            get {
                return ResourceManager.GetString("LifestyleBodyFatPopUpTitle1", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatReset {
            get {
                return ResourceManager.GetString("LifestyleBodyFatReset", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatTitle {
            get {
                return ResourceManager.GetString("LifestyleBodyFatTitle", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatWaistDescription {
            get {
                return ResourceManager.GetString("LifestyleBodyFatWaistDescription", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatWaistTitle {
            get {
                return ResourceManager.GetString("LifestyleBodyFatWaistTitle", resourceCulture);
            }
        }
        
        internal static string LifestyleBodyFatWristCircumference {
            get {
                return ResourceManager.GetString("LifestyleBodyFatWristCircumference", resourceCulture);
            }
        }
        
        internal static string LifestyleNotExists {
            get {
                return ResourceManager.GetString("LifestyleNotExists", resourceCulture);
            }
        }
        
        internal static string LifestylePeriodTrackerDeleteDataConfirmationPopupMessage {
            get {
                return ResourceManager.GetString("LifestylePeriodTrackerDeleteDataConfirmationPopupMessage", resourceCulture);
            }
        }
        
        internal static string LifestylePeriodTrackerDeleteDataConfirmationPopupTitle {
            get {
                return ResourceManager.GetString("LifestylePeriodTrackerDeleteDataConfirmationPopupTitle", resourceCulture);
            }
        }
        
        internal static string LifestylePeriodTrackerLateState {
            get {
                return ResourceManager.GetString("LifestylePeriodTrackerLateState", resourceCulture);
            }
        }
        
        internal static string LifestyleReminder {
            get {
                return ResourceManager.GetString("LifestyleReminder", resourceCulture);
            }
        }
        
        internal static string LightenUpMessage {
            get {
                return ResourceManager.GetString("LightenUpMessage", resourceCulture);
            }
        }
        
        internal static string LightlyActive {
            get {
                return ResourceManager.GetString("LightlyActive", resourceCulture);
            }
        }
        
        internal static string Limitations {
            get {
                return ResourceManager.GetString("Limitations", resourceCulture);
            }
        }
        
        internal static string LimitIs {
            get {
                return ResourceManager.GetString("LimitIs", resourceCulture);
            }
        }
        
        internal static string Lineatitle {
            get {
                return ResourceManager.GetString("Lineatitle", resourceCulture);
            }
        }
        
        internal static string Lineawhat {
            get {
                return ResourceManager.GetString("Lineawhat", resourceCulture);
            }
        }
        
        internal static string Link {
            get {
                return ResourceManager.GetString("Link", resourceCulture);
            }
        }
        
        internal static string Linked {
            get {
                return ResourceManager.GetString("Linked", resourceCulture);
            }
        }
        
        internal static string LinkedIn {
            get {
                return ResourceManager.GetString("LinkedIn", resourceCulture);
            }
        }
        
        internal static string LinkedIn_ {
            get {
                return ResourceManager.GetString("LinkedIn\"", resourceCulture);
            }
        }
        
        internal static string linkresent {
            get {
                return ResourceManager.GetString("linkresent", resourceCulture);
            }
        }
        
        internal static string Lipoprotein_a_ {
            get {
                return ResourceManager.GetString("Lipoprotein(a)", resourceCulture);
            }
        }
        
        internal static string Lipoproteina {
            get {
                return ResourceManager.GetString("Lipoproteina", resourceCulture);
            }
        }
        
        internal static string List {
            get {
                return ResourceManager.GetString("List", resourceCulture);
            }
        }
        
        internal static string ListAssociatedSubscribers {
            get {
                return ResourceManager.GetString("ListAssociatedSubscribers", resourceCulture);
            }
        }
        
        internal static string ListConcierges {
            get {
                return ResourceManager.GetString("ListConcierges", resourceCulture);
            }
        }
        
        internal static string Listeningto_advice_ {
            get {
                return ResourceManager.GetString("Listeningto(advice)", resourceCulture);
            }
        }
        
        internal static string Listeningto_music_ {
            get {
                return ResourceManager.GetString("Listeningto(music)", resourceCulture);
            }
        }
        
        internal static string Listofprospects {
            get {
                return ResourceManager.GetString("Listofprospects", resourceCulture);
            }
        }
        
        internal static string Listofsubscribers {
            get {
                return ResourceManager.GetString("Listofsubscribers", resourceCulture);
            }
        }
        
        internal static string Lithuania {
            get {
                return ResourceManager.GetString("Lithuania", resourceCulture);
            }
        }
        
        internal static string Littleonetitle {
            get {
                return ResourceManager.GetString("Littleonetitle", resourceCulture);
            }
        }
        
        internal static string Livelongandprosper {
            get {
                return ResourceManager.GetString("Livelongandprosper", resourceCulture);
            }
        }
        
        internal static string Liver {
            get {
                return ResourceManager.GetString("Liver", resourceCulture);
            }
        }
        
        internal static string Liver_Ovarycancerantigen {
            get {
                return ResourceManager.GetString("Liver/Ovarycancerantigen", resourceCulture);
            }
        }
        
        internal static string liverbiopsy {
            get {
                return ResourceManager.GetString("liverbiopsy", resourceCulture);
            }
        }
        
        internal static string LiverCancer {
            get {
                return ResourceManager.GetString("LiverCancer", resourceCulture);
            }
        }
        
        internal static string LiverDiseases {
            get {
                return ResourceManager.GetString("LiverDiseases", resourceCulture);
            }
        }
        
        internal static string LiverFAST {
            get {
                return ResourceManager.GetString("LiverFAST", resourceCulture);
            }
        }
        
        internal static string LiverFASTAgreeMessage {
            get {
                return ResourceManager.GetString("LiverFASTAgreeMessage", resourceCulture);
            }
        }
        
        internal static string LiverFASTGeneratinResulMessage {
            get {
                return ResourceManager.GetString("LiverFASTGeneratinResulMessage", resourceCulture);
            }
        }
        
        internal static string LiverFASTNotExists {
            get {
                return ResourceManager.GetString("LiverFASTNotExists", resourceCulture);
            }
        }
        
        internal static string LiverFASTSelect {
            get {
                return ResourceManager.GetString("LiverFASTSelect", resourceCulture);
            }
        }
        
        internal static string LiverFASTSuccessfullySentMessage {
            get {
                return ResourceManager.GetString("LiverFASTSuccessfullySentMessage", resourceCulture);
            }
        }
        
        internal static string LiverFASTSuccessfullySentTitle {
            get {
                return ResourceManager.GetString("LiverFASTSuccessfullySentTitle", resourceCulture);
            }
        }
        
        internal static string LiverFASTTestAgree {
            get {
                return ResourceManager.GetString("LiverFASTTestAgree", resourceCulture);
            }
        }
        
        internal static string LiverFunction {
            get {
                return ResourceManager.GetString("LiverFunction", resourceCulture);
            }
        }
        
        internal static string livertransplant {
            get {
                return ResourceManager.GetString("livertransplant", resourceCulture);
            }
        }
        
        internal static string Llactatedehydrogenase {
            get {
                return ResourceManager.GetString("Llactatedehydrogenase", resourceCulture);
            }
        }
        
        internal static string Lmin {
            get {
                return ResourceManager.GetString("Lmin", resourceCulture);
            }
        }
        
        internal static string LoadAudiences {
            get {
                return ResourceManager.GetString("LoadAudiences", resourceCulture);
            }
        }
        
        internal static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        internal static string LoadingAccount {
            get {
                return ResourceManager.GetString("LoadingAccount", resourceCulture);
            }
        }
        
        internal static string LoadingDetails {
            get {
                return ResourceManager.GetString("LoadingDetails", resourceCulture);
            }
        }
        
        internal static string LoadingMedicalRecord {
            get {
                return ResourceManager.GetString("LoadingMedicalRecord", resourceCulture);
            }
        }
    }
}
