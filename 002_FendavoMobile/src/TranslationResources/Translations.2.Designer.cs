namespace Fendavo.Mobile.TranslationResources {
    internal partial class Translations {

        internal static string mgdL {
            get { return ResourceManager.GetString("mgdL", resourceCulture); }
        }
        
        internal static string mgL {
            get { return ResourceManager.GetString("mgL", resourceCulture); }
        }

        internal static string Microalbumin {
            get { return ResourceManager.GetString("Microalbumin", resourceCulture); }
        }
        
        internal static string microalbuminreference {
            get { return ResourceManager.GetString("microalbuminreference", resourceCulture); }
        }
        
        internal static string Microbiology {
            get { return ResourceManager.GetString("Microbiology", resourceCulture); }
        }
        
        internal static string MicrographicDermatologicSurgery {
            get { return ResourceManager.GetString("MicrographicDermatologicSurgery", resourceCulture); }
        }
        
        internal static string Micronesia {
            get { return ResourceManager.GetString("Micronesia", resourceCulture); }
        }
        
        internal static string Micronesian {
            get { return ResourceManager.GetString("Micronesian", resourceCulture); }
        }
        
        internal static string Microsoft {
            get { return ResourceManager.GetString("Microsoft", resourceCulture); }
        }
        
        internal static string Microsoft1 {
            get { return ResourceManager.GetString("Microsoft1", resourceCulture); }
        }
        
        internal static string MiddleName {
            get { return ResourceManager.GetString("MiddleName", resourceCulture); }
        }
        
        internal static string Midwife {
            get { return ResourceManager.GetString("Midwife", resourceCulture); }
        }
        
        internal static string Mild {
            get { return ResourceManager.GetString("Mild", resourceCulture); }
        }
        
        internal static string MildlyModerateabnormal {
            get { return ResourceManager.GetString("MildlyModerateabnormal", resourceCulture); }
        }
        
        internal static string MilitaryMedicine {
            get { return ResourceManager.GetString("MilitaryMedicine", resourceCulture); }
        }

        internal static string minute {
            get { return ResourceManager.GetString("minute", resourceCulture); }
        }
        
        internal static string Minutes {
            get { return ResourceManager.GetString("Minutes", resourceCulture); }
        }
        
        internal static string Missed {
            get { return ResourceManager.GetString("Missed", resourceCulture); }
        }
        
        internal static string missing {
            get { return ResourceManager.GetString("missing", resourceCulture); }
        }
        
        internal static string Missing2 {
            get { return ResourceManager.GetString("Missing2", resourceCulture); }
        }
        
        internal static string Missingrequiredelement__0_ {
            get { return ResourceManager.GetString("Missingrequiredelement:{0}", resourceCulture); }
        }
        
        internal static string Missingrequiredelement__0_1 {
            get { return ResourceManager.GetString("Missingrequiredelement:{0}1", resourceCulture); }
        }
        
        internal static string Missingrequiredelement__0_2 {
            get { return ResourceManager.GetString("Missingrequiredelement:{0}2", resourceCulture); }
        }
        
        internal static string MissingYouToo {
            get { return ResourceManager.GetString("MissingYouToo", resourceCulture); }
        }
        
        internal static string ml {
            get { return ResourceManager.GetString("ml", resourceCulture); }
        }
        
        internal static string mmHg {
            get { return ResourceManager.GetString("mmHg", resourceCulture); }
        }
        
        internal static string mmhr {
            get { return ResourceManager.GetString("mmhr", resourceCulture); }
        }
        
        internal static string Mobile {
            get { return ResourceManager.GetString("Mobile", resourceCulture); }
        }
        
        internal static string MobilePhone {
            get { return ResourceManager.GetString("MobilePhone", resourceCulture); }
        }
        
        internal static string Modedescription {
            get { return ResourceManager.GetString("Modedescription", resourceCulture); }
        }
        
        internal static string Moderate {
            get { return ResourceManager.GetString("Moderate", resourceCulture); }
        }
        
        internal static string ModeratelyActive {
            get { return ResourceManager.GetString("ModeratelyActive", resourceCulture); }
        }
        
        internal static string ModeratelyHigh {
            get { return ResourceManager.GetString("ModeratelyHigh", resourceCulture); }
        }
        
        internal static string ModeratelyLow {
            get { return ResourceManager.GetString("ModeratelyLow", resourceCulture); }
        }
        
        internal static string ModeratePhysicalActivity {
            get { return ResourceManager.GetString("ModeratePhysicalActivity", resourceCulture); }
        }
        
        internal static string Modetitle {
            get { return ResourceManager.GetString("Modetitle", resourceCulture); }
        }
        
        internal static string ModifiedOn {
            get { return ResourceManager.GetString("ModifiedOn", resourceCulture); }
        }
        
        internal static string Moldova {
            get { return ResourceManager.GetString("Moldova", resourceCulture); }
        }
        
        internal static string MolecularGeneticPathology {
            get { return ResourceManager.GetString("MolecularGeneticPathology", resourceCulture); }
        }
        
        internal static string Monaco {
            get { return ResourceManager.GetString("Monaco", resourceCulture); }
        }
        
        internal static string Monday {
            get { return ResourceManager.GetString("Monday", resourceCulture); }
        }
        
        internal static string MonFromText {
            get { return ResourceManager.GetString("MonFromText", resourceCulture); }
        }
        
        internal static string Mongolia {
            get { return ResourceManager.GetString("Mongolia", resourceCulture); }
        }
        
        internal static string MONO_ {
            get { return ResourceManager.GetString("MONO%", resourceCulture); }
        }
        
        internal static string Monocyte {
            get { return ResourceManager.GetString("Monocyte", resourceCulture); }
        }
        
        internal static string MonocytesPercentage {
            get { return ResourceManager.GetString("MonocytesPercentage", resourceCulture); }
        }
        
        internal static string Montenegro {
            get { return ResourceManager.GetString("Montenegro", resourceCulture); }
        }
        
        internal static string MonText {
            get { return ResourceManager.GetString("MonText", resourceCulture); }
        }
        
        internal static string Month {
            get { return ResourceManager.GetString("Month", resourceCulture); }
        }
        
        internal static string Month1 {
            get { return ResourceManager.GetString("Month1", resourceCulture); }
        }
        
        internal static string Month2 {
            get { return ResourceManager.GetString("Month2", resourceCulture); }
        }
        
        internal static string Monthlytab {
            get { return ResourceManager.GetString("Monthlytab", resourceCulture); }
        }
        
        internal static string Months {
            get { return ResourceManager.GetString("Months", resourceCulture); }
        }
        
        internal static string MonToText {
            get { return ResourceManager.GetString("MonToText", resourceCulture); }
        }
        
        internal static string Mooddescription {
            get { return ResourceManager.GetString("Mooddescription", resourceCulture); }
        }
        
        internal static string Mooddisorder {
            get { return ResourceManager.GetString("Mooddisorder", resourceCulture); }
        }
        
        internal static string Moods {
            get { return ResourceManager.GetString("Moods", resourceCulture); }
        }
        
        internal static string MoodTitle {
            get { return ResourceManager.GetString("MoodTitle", resourceCulture); }
        }
        
        internal static string Morning {
            get { return ResourceManager.GetString("Morning", resourceCulture); }
        }
        
        internal static string Morocco {
            get { return ResourceManager.GetString("Morocco", resourceCulture); }
        }
        
        internal static string Mother_sDay_1 {
            get { return ResourceManager.GetString("Mother\'sDay#1", resourceCulture); }
        }
        
        internal static string Mother_sDay_2 {
            get { return ResourceManager.GetString("Mother\'sDay#2", resourceCulture); }
        }
        
        internal static string Mother_sDay_3 {
            get { return ResourceManager.GetString("Mother\'sDay#3", resourceCulture); }
        }
        
        internal static string Mother_sDay_4 {
            get { return ResourceManager.GetString("Mother\'sDay#4", resourceCulture); }
        }
        
        internal static string Mother_sDay_5 {
            get { return ResourceManager.GetString("Mother\'sDay#5", resourceCulture); }
        }
        
        internal static string Mother_sDay_6 {
            get { return ResourceManager.GetString("Mother\'sDay#6", resourceCulture); }
        }
        
        internal static string Mothertitle {
            get { return ResourceManager.GetString("Mothertitle", resourceCulture); }
        }
        
        internal static string Motherweek10 {
            get { return ResourceManager.GetString("Motherweek10", resourceCulture); }
        }
        
        internal static string Motherweek11 {
            get { return ResourceManager.GetString("Motherweek11", resourceCulture); }
        }
        
        internal static string Motherweek12 {
            get { return ResourceManager.GetString("Motherweek12", resourceCulture); }
        }
        
        internal static string Motherweek13 {
            get { return ResourceManager.GetString("Motherweek13", resourceCulture); }
        }
        
        internal static string Motherweek14 {
            get { return ResourceManager.GetString("Motherweek14", resourceCulture); }
        }
        
        internal static string Motherweek15 {
            get { return ResourceManager.GetString("Motherweek15", resourceCulture); }
        }
        
        internal static string Motherweek16 {
            get { return ResourceManager.GetString("Motherweek16", resourceCulture); }
        }
        
        internal static string Motherweek17 {
            get { return ResourceManager.GetString("Motherweek17", resourceCulture); }
        }
        
        internal static string Motherweek18 {
            get { return ResourceManager.GetString("Motherweek18", resourceCulture); }
        }
        
        internal static string Motherweek19 {
            get { return ResourceManager.GetString("Motherweek19", resourceCulture); }
        }
        
        internal static string Motherweek1and2 {
            get { return ResourceManager.GetString("Motherweek1and2", resourceCulture); }
        }
        
        internal static string Motherweek20 {
            get { return ResourceManager.GetString("Motherweek20", resourceCulture); }
        }
        
        internal static string Motherweek21 {
            get { return ResourceManager.GetString("Motherweek21", resourceCulture); }
        }
        
        internal static string Motherweek22 {
            get { return ResourceManager.GetString("Motherweek22", resourceCulture); }
        }
        
        internal static string Motherweek23 {
            get { return ResourceManager.GetString("Motherweek23", resourceCulture); }
        }
        
        internal static string Motherweek24 {
            get { return ResourceManager.GetString("Motherweek24", resourceCulture); }
        }
        
        internal static string Motherweek25 {
            get { return ResourceManager.GetString("Motherweek25", resourceCulture); }
        }
        
        internal static string Motherweek26 {
            get { return ResourceManager.GetString("Motherweek26", resourceCulture); }
        }
        
        internal static string Motherweek27 {
            get { return ResourceManager.GetString("Motherweek27", resourceCulture); }
        }
        
        internal static string Motherweek28 {
            get { return ResourceManager.GetString("Motherweek28", resourceCulture); }
        }
        
        internal static string Motherweek29 {
            get { return ResourceManager.GetString("Motherweek29", resourceCulture); }
        }
        
        internal static string Motherweek3 {
            get { return ResourceManager.GetString("Motherweek3", resourceCulture); }
        }
        
        internal static string Motherweek30 {
            get { return ResourceManager.GetString("Motherweek30", resourceCulture); }
        }
        
        internal static string Motherweek31 {
            get { return ResourceManager.GetString("Motherweek31", resourceCulture); }
        }
        
        internal static string Motherweek32 {
            get { return ResourceManager.GetString("Motherweek32", resourceCulture); }
        }
        
        internal static string Motherweek33 {
            get { return ResourceManager.GetString("Motherweek33", resourceCulture); }
        }
        
        internal static string Motherweek34 {
            get { return ResourceManager.GetString("Motherweek34", resourceCulture); }
        }
        
        internal static string Motherweek35 {
            get { return ResourceManager.GetString("Motherweek35", resourceCulture); }
        }
        
        internal static string Motherweek36 {
            get { return ResourceManager.GetString("Motherweek36", resourceCulture); }
        }
        
        internal static string Motherweek37 {
            get { return ResourceManager.GetString("Motherweek37", resourceCulture); }
        }
        
        internal static string Motherweek38 {
            get { return ResourceManager.GetString("Motherweek38", resourceCulture); }
        }
        
        internal static string Motherweek39 {
            get { return ResourceManager.GetString("Motherweek39", resourceCulture); }
        }
        
        internal static string Motherweek4 {
            get { return ResourceManager.GetString("Motherweek4", resourceCulture); }
        }
        
        internal static string Motherweek40 {
            get { return ResourceManager.GetString("Motherweek40", resourceCulture); }
        }
        
        internal static string Motherweek5 {
            get { return ResourceManager.GetString("Motherweek5", resourceCulture); }
        }
        
        internal static string Motherweek6 {
            get { return ResourceManager.GetString("Motherweek6", resourceCulture); }
        }
        
        internal static string Motherweek7 {
            get { return ResourceManager.GetString("Motherweek7", resourceCulture); }
        }
        
        internal static string Motherweek8 {
            get { return ResourceManager.GetString("Motherweek8", resourceCulture); }
        }
        
        internal static string Motherweek9 {
            get { return ResourceManager.GetString("Motherweek9", resourceCulture); }
        }
        
        internal static string Motivated {
            get { return ResourceManager.GetString("Motivated", resourceCulture); }
        }
        
        internal static string Motivation {
            get { return ResourceManager.GetString("Motivation", resourceCulture); }
        }
        
        internal static string Motivationalmessage {
            get { return ResourceManager.GetString("Motivationalmessage", resourceCulture); }
        }
        
        internal static string MotivationLenth {
            get { return ResourceManager.GetString("MotivationLenth", resourceCulture); }
        }
        
        internal static string MotivationOptional {
            get { return ResourceManager.GetString("MotivationOptional", resourceCulture); }
        }
        
        internal static string MotorizedWheelchair {
            get { return ResourceManager.GetString("MotorizedWheelchair", resourceCulture); }
        }
        
        internal static string MotorNeuronDisease {
            get { return ResourceManager.GetString("MotorNeuronDisease", resourceCulture); }
        }
        
        internal static string Mountainclimbing {
            get { return ResourceManager.GetString("Mountainclimbing", resourceCulture); }
        }
        
        internal static string MoveFilePageTitle {
            get { return ResourceManager.GetString("MoveFilePageTitle", resourceCulture); }
        }
        
        internal static string MoveFileTo {
            get { return ResourceManager.GetString("MoveFileTo", resourceCulture); }
        }
        
        internal static string MoveFileToFolder {
            get { return ResourceManager.GetString("MoveFileToFolder", resourceCulture); }
        }
        
        internal static string MoveMedicineDescription {
            get { return ResourceManager.GetString("MoveMedicineDescription", resourceCulture); }
        }
        
        internal static string MoveMedicineTitle {
            get { return ResourceManager.GetString("MoveMedicineTitle", resourceCulture); }
        }
        
        internal static string MovingAbroad {
            get { return ResourceManager.GetString("MovingAbroad", resourceCulture); }
        }
        
        internal static string Mozambique {
            get { return ResourceManager.GetString("Mozambique", resourceCulture); }
        }
        
        internal static string MPV {
            get { return ResourceManager.GetString("MPV", resourceCulture); }
        }
        
        internal static string MRIcompleted {
            get { return ResourceManager.GetString("MRIcompleted", resourceCulture); }
        }
        
        internal static string MultipleSclerosis {
            get { return ResourceManager.GetString("MultipleSclerosis", resourceCulture); }
        }
        
        internal static string Mumkidhug {
            get { return ResourceManager.GetString("Mumkidhug", resourceCulture); }
        }
        
        internal static string Musclecramp {
            get { return ResourceManager.GetString("Musclecramp", resourceCulture); }
        }
        
        internal static string Musclefibrosis {
            get { return ResourceManager.GetString("Musclefibrosis", resourceCulture); }
        }
        
        internal static string Muscular {
            get { return ResourceManager.GetString("Muscular", resourceCulture); }
        }
        
        internal static string MusicTherapist {
            get { return ResourceManager.GetString("MusicTherapist", resourceCulture); }
        }
        
        internal static string Musictherapy {
            get { return ResourceManager.GetString("Musictherapy", resourceCulture); }
        }
        
        internal static string MustBeOlderThen {
            get { return ResourceManager.GetString("MustBeOlderThen", resourceCulture); }
        }
        
        internal static string Myalgia {
            get { return ResourceManager.GetString("Myalgia", resourceCulture); }
        }
        
        internal static string MyBodyToUpper {
            get { return ResourceManager.GetString("MyBodyToUpper", resourceCulture); }
        }
        
        internal static string MyClinic {
            get { return ResourceManager.GetString("MyClinic", resourceCulture); }
        }
        
        internal static string MyClinicBtn {
            get { return ResourceManager.GetString("MyClinicBtn", resourceCulture); }
        }
        
        internal static string Mycontact {
            get { return ResourceManager.GetString("Mycontact", resourceCulture); }
        }
        
        internal static string MyCurrentLocation {
            get { return ResourceManager.GetString("MyCurrentLocation", resourceCulture); }
        }
        
        internal static string MyDetails {
            get { return ResourceManager.GetString("MyDetails", resourceCulture); }
        }
        
        internal static string Mydevices {
            get { return ResourceManager.GetString("Mydevices", resourceCulture); }
        }
        
        internal static string MyDoctor {
            get { return ResourceManager.GetString("MyDoctor", resourceCulture); }
        }
        
        internal static string MyDoctors {
            get { return ResourceManager.GetString("MyDoctors", resourceCulture); }
        }
        
        internal static string Myduedate {
            get { return ResourceManager.GetString("Myduedate", resourceCulture); }
        }
        
        internal static string Myeloma {
            get { return ResourceManager.GetString("Myeloma", resourceCulture); }
        }
        
        internal static string MyFamily {
            get { return ResourceManager.GetString("MyFamily", resourceCulture); }
        }
        
        internal static string myhalzapassemptystatedescription {
            get { return ResourceManager.GetString("myhalzapassemptystatedescription", resourceCulture); }
        }
        
        internal static string myhalzapasslastupdated {
            get { return ResourceManager.GetString("myhalzapasslastupdated", resourceCulture); }
        }
        
        internal static string myhalzapassok {
            get { return ResourceManager.GetString("myhalzapassok", resourceCulture); }
        }
        
        internal static string myhalzapasssearchterminformation {
            get { return ResourceManager.GetString("myhalzapasssearchterminformation", resourceCulture); }
        }
        
        internal static string MyFendavoSwitchAccounts {
            get { return ResourceManager.GetString("MyFendavoSwitchAccounts", resourceCulture); }
        }
        
        internal static string MyHealthToUpper {
            get { return ResourceManager.GetString("MyHealthToUpper", resourceCulture); }
        }
        
        internal static string Myjournalstitle {
            get { return ResourceManager.GetString("Myjournalstitle", resourceCulture); }
        }
        
        internal static string MyLifestyleToUpper {
            get { return ResourceManager.GetString("MyLifestyleToUpper", resourceCulture); }
        }
        
        internal static string Mylittleone {
            get { return ResourceManager.GetString("Mylittleone", resourceCulture); }
        }
        
        internal static string MyMedicalData {
            get { return ResourceManager.GetString("MyMedicalData", resourceCulture); }
        }
        
        internal static string MyMedicineToUpper {
            get { return ResourceManager.GetString("MyMedicineToUpper", resourceCulture); }
        }
        
        internal static string Mymoodtitle {
            get { return ResourceManager.GetString("Mymoodtitle", resourceCulture); }
        }
        
        internal static string MyNetworkTitle {
            get { return ResourceManager.GetString("MyNetworkTitle", resourceCulture); }
        }
        
        internal static string Myocarditis {
            get { return ResourceManager.GetString("Myocarditis", resourceCulture); }
        }
        
        internal static string MyPatientNotes {
            get { return ResourceManager.GetString("MyPatientNotes", resourceCulture); }
        }
        
        internal static string MyPatients {
            get { return ResourceManager.GetString("MyPatients", resourceCulture); }
        }
        
        internal static string MyPatients1 {
            get { return ResourceManager.GetString("MyPatients1", resourceCulture); }
        }
        
        internal static string MyPhysicians {
            get { return ResourceManager.GetString("MyPhysicians", resourceCulture); }
        }
        
        internal static string MyPhysiciansToUpper {
            get { return ResourceManager.GetString("MyPhysiciansToUpper", resourceCulture); }
        }
        
        internal static string Mypregnancyprofiletitle {
            get { return ResourceManager.GetString("Mypregnancyprofiletitle", resourceCulture); }
        }
        
        internal static string MyPrimaryDoctor {
            get { return ResourceManager.GetString("MyPrimaryDoctor", resourceCulture); }
        }
        
        internal static string MyprofileBtn {
            get { return ResourceManager.GetString("MyprofileBtn", resourceCulture); }
        }
        
        internal static string MyQuickShareNotes {
            get { return ResourceManager.GetString("MyQuickShareNotes", resourceCulture); }
        }
        
        internal static string MyRecords {
            get { return ResourceManager.GetString("MyRecords", resourceCulture); }
        }
        
        internal static string MyRecordsToUpper {
            get { return ResourceManager.GetString("MyRecordsToUpper", resourceCulture); }
        }
        
        internal static string MyRocks {
            get { return ResourceManager.GetString("MyRocks", resourceCulture); }
        }
        
        internal static string mysymptomtitle {
            get { return ResourceManager.GetString("mysymptomtitle", resourceCulture); }
        }
        
        internal static string Myteam {
            get { return ResourceManager.GetString("Myteam", resourceCulture); }
        }
        
        internal static string Mywallets {
            get { return ResourceManager.GetString("Mywallets", resourceCulture); }
        }

        internal static string NA
        {
            get { return ResourceManager.GetString("NA", resourceCulture); }
        }

        internal static string Name {
            get { return ResourceManager.GetString("Name", resourceCulture); }
        }
        
        internal static string Name1 {
            get { return ResourceManager.GetString("Name1", resourceCulture); }
        }
        
        internal static string NameIsRequired {
            get { return ResourceManager.GetString("NameIsRequired", resourceCulture); }
        }
        
        internal static string NameRequiredAterisks {
            get { return ResourceManager.GetString("NameRequiredAterisks", resourceCulture); }
        }
        
        internal static string Nametext {
            get { return ResourceManager.GetString("Nametext", resourceCulture); }
        }
        
        internal static string Namibia {
            get { return ResourceManager.GetString("Namibia", resourceCulture); }
        }
        
        internal static string Nasaldiscomfort {
            get { return ResourceManager.GetString("Nasaldiscomfort", resourceCulture); }
        }
        
        internal static string NasalTitle {
            get { return ResourceManager.GetString("NasalTitle", resourceCulture); }
        }
        
        internal static string Nasalwhat {
            get { return ResourceManager.GetString("Nasalwhat", resourceCulture); }
        }
        
        internal static string Nationalcholesteroleducationmonth {
            get { return ResourceManager.GetString("Nationalcholesteroleducationmonth", resourceCulture); }
        }
        
        internal static string Nationality {
            get { return ResourceManager.GetString("Nationality", resourceCulture); }
        }

        internal static string NationalNumber {
            get { return ResourceManager.GetString("NationalNumber", resourceCulture); }
        }

        internal static string Nauru {
            get { return ResourceManager.GetString("Nauru", resourceCulture); }
        }
        
        internal static string NauseaVomitingdiscomfort {
            get { return ResourceManager.GetString("NauseaVomitingdiscomfort", resourceCulture); }
        }
        
        internal static string NauseaVomitingTitle {
            get { return ResourceManager.GetString("NauseaVomitingTitle", resourceCulture); }
        }
        
        internal static string NauseaVomitingwhat {
            get { return ResourceManager.GetString("NauseaVomitingwhat", resourceCulture); }
        }
        
        internal static string NeckCircumference {
            get { return ResourceManager.GetString("NeckCircumference", resourceCulture); }
        }
        
        internal static string Needaride_ {
            get { return ResourceManager.GetString("Needaride?", resourceCulture); }
        }
        
        internal static string NeedToClarifyAnything {
            get { return ResourceManager.GetString("NeedToClarifyAnything", resourceCulture); }
        }
        
        internal static string Negative {
            get { return ResourceManager.GetString("Negative", resourceCulture); }
        }
        
        internal static string Negativeendresult {
            get { return ResourceManager.GetString("Negativeendresult", resourceCulture); }
        }
        
        internal static string Negativeendresultversion2 {
            get { return ResourceManager.GetString("Negativeendresultversion2", resourceCulture); }
        }
        
        internal static string NeonatalMedicine {
            get { return ResourceManager.GetString("NeonatalMedicine", resourceCulture); }
        }
        
        internal static string NeonatalPerinatalMedicine {
            get { return ResourceManager.GetString("NeonatalPerinatalMedicine", resourceCulture); }
        }
        
        internal static string Neonatology {
            get { return ResourceManager.GetString("Neonatology", resourceCulture); }
        }
        
        internal static string Nepal {
            get { return ResourceManager.GetString("Nepal", resourceCulture); }
        }
        
        internal static string Nephrology {
            get { return ResourceManager.GetString("Nephrology", resourceCulture); }
        }
        
        internal static string Nervous {
            get { return ResourceManager.GetString("Nervous", resourceCulture); }
        }
        
        internal static string Netherlands {
            get { return ResourceManager.GetString("Netherlands", resourceCulture); }
        }
        
        internal static string Neuroanesthesia {
            get { return ResourceManager.GetString("Neuroanesthesia", resourceCulture); }
        }
        
        internal static string NeurocriticalCare {
            get { return ResourceManager.GetString("NeurocriticalCare", resourceCulture); }
        }
        
        internal static string NeurodevelopmentalDisabilities {
            get { return ResourceManager.GetString("NeurodevelopmentalDisabilities", resourceCulture); }
        }
        
        internal static string Neurofibromatosis_Type1 {
            get { return ResourceManager.GetString("Neurofibromatosis,Type1", resourceCulture); }
        }
        
        internal static string Neurofibromatosis_Type2 {
            get { return ResourceManager.GetString("Neurofibromatosis,Type2", resourceCulture); }
        }
        
        internal static string NeurologicalDisorders {
            get { return ResourceManager.GetString("NeurologicalDisorders", resourceCulture); }
        }
        
        internal static string NeurologicalSurgery {
            get { return ResourceManager.GetString("NeurologicalSurgery", resourceCulture); }
        }
        
        internal static string Neurology {
            get { return ResourceManager.GetString("Neurology", resourceCulture); }
        }
        
        internal static string NeurologySpecialQualificationChildNeurology {
            get { return ResourceManager.GetString("NeurologySpecialQualificationChildNeurology", resourceCulture); }
        }
        
        internal static string NeuromuscularMedicine {
            get { return ResourceManager.GetString("NeuromuscularMedicine", resourceCulture); }
        }
        
        internal static string Neuropathology {
            get { return ResourceManager.GetString("Neuropathology", resourceCulture); }
        }
        
        internal static string Neuroradiology {
            get { return ResourceManager.GetString("Neuroradiology", resourceCulture); }
        }
        
        internal static string Neurosurgery {
            get { return ResourceManager.GetString("Neurosurgery", resourceCulture); }
        }
        
        internal static string Neurotology {
            get { return ResourceManager.GetString("Neurotology", resourceCulture); }
        }
        
        internal static string Neutrophil {
            get { return ResourceManager.GetString("Neutrophil", resourceCulture); }
        }
        
        internal static string NeutrophilLymphocyteRatio {
            get { return ResourceManager.GetString("NeutrophilLymphocyteRatio", resourceCulture); }
        }
        
        internal static string NeutrophilsPercentage {
            get { return ResourceManager.GetString("NeutrophilsPercentage", resourceCulture); }
        }
        
        internal static string NeverReminder {
            get { return ResourceManager.GetString("NeverReminder", resourceCulture); }
        }
        
        internal static string New {
            get { return ResourceManager.GetString("New", resourceCulture); }
        }
        
        internal static string NewBadge {
            get { return ResourceManager.GetString("NewBadge", resourceCulture); }
        }
        
        internal static string NewChatMessage {
            get { return ResourceManager.GetString("NewChatMessage", resourceCulture); }
        }
        
        internal static string NewChatMessageInGroupConversation {
            get { return ResourceManager.GetString("NewChatMessageInGroupConversation", resourceCulture); }
        }
        
        internal static string NewCircle {
            get { return ResourceManager.GetString("NewCircle", resourceCulture); }
        }
        
        internal static string NewData {
            get { return ResourceManager.GetString("NewData", resourceCulture); }
        }
        
        internal static string NewEmojiInConversation {
            get { return ResourceManager.GetString("NewEmojiInConversation", resourceCulture); }
        }
        
        internal static string NewEmojiInGroupConversation {
            get { return ResourceManager.GetString("NewEmojiInGroupConversation", resourceCulture); }
        }
        
        internal static string NewFeedPost {
            get { return ResourceManager.GetString("NewFeedPost", resourceCulture); }
        }
        
        internal static string Newfolder {
            get { return ResourceManager.GetString("Newfolder", resourceCulture); }
        }
        
        internal static string NewFriendPopUpBody {
            get { return ResourceManager.GetString("NewFriendPopUpBody", resourceCulture); }
        }
        
        internal static string NewFriendRequestMessage {
            get { return ResourceManager.GetString("NewFriendRequestMessage", resourceCulture); }
        }
        
        internal static string NewGroup {
            get { return ResourceManager.GetString("NewGroup", resourceCulture); }
        }
        
        internal static string NewImageInConversation {
            get { return ResourceManager.GetString("NewImageInConversation", resourceCulture); }
        }
        
        internal static string NewImageInGroupConversation {
            get { return ResourceManager.GetString("NewImageInGroupConversation", resourceCulture); }
        }
        
        internal static string Newmedicine {
            get { return ResourceManager.GetString("Newmedicine", resourceCulture); }
        }
        
        internal static string NewMessage {
            get { return ResourceManager.GetString("NewMessage", resourceCulture); }
        }
        
        internal static string NewMessagesTag {
            get { return ResourceManager.GetString("NewMessagesTag", resourceCulture); }
        }
        
        internal static string NewMessageTag {
            get { return ResourceManager.GetString("NewMessageTag", resourceCulture); }
        }

        internal static string NewNotes {
            get { return ResourceManager.GetString("NewNotes", resourceCulture); }
        }

        internal static string NewPassword {
            get { return ResourceManager.GetString("NewPassword", resourceCulture); }
        }
        
        internal static string NewPasswordandConfirmationPasswordmustmatch {
            get { return ResourceManager.GetString("NewPasswordandConfirmationPasswordmustmatch", resourceCulture); }
        }
        
        internal static string NewPasswordRequired {
            get { return ResourceManager.GetString("NewPasswordRequired", resourceCulture); }
        }
        
        internal static string NewPostButton {
            get { return ResourceManager.GetString("NewPostButton", resourceCulture); }
        }
        
        internal static string NewPostCommentMessage {
            get { return ResourceManager.GetString("NewPostCommentMessage", resourceCulture); }
        }
    }
}
