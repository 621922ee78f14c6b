/*
 * Builds the app's Shell and registers the route names that navigation uses to push pages not
 * declared in its XAML. After InitializeComponent loads the shell layout, the constructor maps
 * each route string to a page type in the static Routing table. Navigating to that name through
 * Shell then creates a page of the mapped type. Routes come in two forms: nameof yields the class
 * name itself, while a literal string can differ from the type. Because the table is static, these
 * registrations serve all later navigation in the process.
 */
using Fendavo.Mobile.Views.Accounts;
using Fendavo.Mobile.Views.Accounts.DeleteAccount;
using Fendavo.Mobile.Views.Allergies;
using Fendavo.Mobile.Views.Appointments;
using Fendavo.Mobile.Views.Dashboard;
using Fendavo.Mobile.Views.Dental;
using Fendavo.Mobile.Views.DrSearch;
using Fendavo.Mobile.Views.EmojiBlast;
using Fendavo.Mobile.Views.ExternalLink;
using Fendavo.Mobile.Views.Feed;
using Fendavo.Mobile.Views.ForceUpdate;
using Fendavo.Mobile.Views.Friendship;
using Fendavo.Mobile.Views.Growthbook;
using Fendavo.Mobile.Views.HealthConditions;
using Fendavo.Mobile.Views.HealthParameters;
using Fendavo.Mobile.Views.IntermittentFasting;
using Fendavo.Mobile.Views.IntroductionWebview;
using Fendavo.Mobile.Views.IVF.IVFWebView;
using Fendavo.Mobile.Views.IVF.Medications;
using Fendavo.Mobile.Views.IVF.Questionnaire;
using Fendavo.Mobile.Views.KidsSignUp;
using Fendavo.Mobile.Views.Language;
using Fendavo.Mobile.Views.Medicines;
using Fendavo.Mobile.Views.MedicalRecords;
using Fendavo.Mobile.Views.MyFamily;
using Fendavo.Mobile.Views.MyFamily.MemberDetails;
using Fendavo.Mobile.Views.MyFamily.RemoveLeaveFamilyMember;
using Fendavo.Mobile.Views.MyFamily.ResendInvite;
using Fendavo.Mobile.Views.MyFamily.WebViewComponent;
using Fendavo.Mobile.Views.OrganDonation;
using Fendavo.Mobile.Views.PeriodTracker;
using Fendavo.Mobile.Views.Pregnancy;
using Fendavo.Mobile.Views.Pregnancy.Contractions;
using Fendavo.Mobile.Views.Pregnancy.Journals;
using Fendavo.Mobile.Views.Pregnancy.Moods;
using Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;
using Fendavo.Mobile.Views.Pregnancy.Symptoms;
using Fendavo.Mobile.Views.Web3;
using Fendavo.Mobile.Views.Proxy;
using Fendavo.Mobile.Views.Quickshare;
using Fendavo.Mobile.Views.Reminders;
using Fendavo.Mobile.Views.Subscription;
using Fendavo.Mobile.Views.Support;
using Fendavo.Mobile.Services;

namespace Fendavo.Mobile;

    public partial class AppShell : Shell
    {
        /// <summary>
        /// Constructor Method
        /// </summary>
        public AppShell()
        {
            // Loads the shell structure declared in the XAML half of this partial class before any
            // extra route is added.
            InitializeComponent();
            // With nameof, the route equals the class name, here "ChangeLanguageWebview". Renaming
            // the class changes the route, so callers that navigate with a typed-out string must
            // change too.
            Routing.RegisterRoute(nameof(ChangeLanguageWebview), typeof(ChangeLanguageWebview));
            // The qualifier only picks the Dashboard class out of the Dashboard namespace. nameof
            // still yields just the last identifier, so the route is "Dashboard".
            Routing.RegisterRoute(nameof(Views.Dashboard.Dashboard), typeof(Views.Dashboard.Dashboard));
            // A literal route separates the name from the type: navigating to "Reminders" opens a
            // RemindersWebView. Renaming that class keeps the route working, but editing this
            // string breaks every caller that uses the old one.
            Routing.RegisterRoute("Reminders", typeof(RemindersWebView));
            Routing.RegisterRoute("Growthbook", typeof(GrowthbookWebView));
            // The route and the page type are worded differently here: "InappPurchase" opens
            // SubscriptionWebView, and "VitalSignPage" below opens GraphViewPage. When tracing
            // callers, search for the route string, not the type name.
            Routing.RegisterRoute("InappPurchase", typeof(SubscriptionWebView));
            Routing.RegisterRoute("DrSearch", typeof(DrSearchWebView));
            Routing.RegisterRoute(nameof(VisualizationPage), typeof(VisualizationPage));
            Routing.RegisterRoute("QSPage", typeof(QSWebView));
            Routing.RegisterRoute("VitalSignPage", typeof(GraphViewPage));
            Routing.RegisterRoute(nameof(IFViewer), typeof(IFViewer));
            Routing.RegisterRoute("IVFViewer", typeof(IVFWebViewPage));
            Routing.RegisterRoute(nameof(ExternalLinkPage), typeof(ExternalLinkPage));
            Routing.RegisterRoute("PeriodTrackerPage", typeof(PeriodTrackerWebView));
            Routing.RegisterRoute("JournalsPage", typeof(JounalsWebView));
            Routing.RegisterRoute("MoodsPage", typeof(MoodsWebPage));
            Routing.RegisterRoute(nameof(SymptomsPage), typeof(SymptomsPage));
            Routing.RegisterRoute(nameof(WalletPage), typeof(WalletPage));
            //MyFamily
            Routing.RegisterRoute("MyFamily", typeof(MyFamilyPage));
            Routing.RegisterRoute("MyFamilyDetails", typeof(MyFamily));
            Routing.RegisterRoute(nameof(AddFamilyMemberAndProfile), typeof(AddFamilyMemberAndProfile));
            Routing.RegisterRoute(nameof(MemberAccessDetails), typeof(MemberAccessDetails));
            // Popups are registered the same way as full pages, so they are also reached by route
            // name through Shell navigation.
            Routing.RegisterRoute(nameof(ResentConfirmEmailPage), typeof(ResentConfirmEmailPage));
            Routing.RegisterRoute(nameof(UpgradeMemberPopUp), typeof(UpgradeMemberPopUp));
            Routing.RegisterRoute(nameof(RemoveFamilyConfirmationPopup), typeof(RemoveFamilyConfirmationPopup));
            Routing.RegisterRoute(nameof(LeaveFamilyConfirmationPopup), typeof(LeaveFamilyConfirmationPopup));
            //Medicine
            Routing.RegisterRoute(nameof(MedicinesList), typeof(MedicinesList));
            // The route is plural while the class AddMedicine is singular. Callers must use
            // "AddMedicines", not the class name.
            Routing.RegisterRoute("AddMedicines", typeof(AddMedicine));
            Routing.RegisterRoute(nameof(SetMedicineReminder), typeof(SetMedicineReminder));
            Routing.RegisterRoute(nameof(GetMedicineList), typeof(GetMedicineList));
            Routing.RegisterRoute(nameof(VitalSignTags), typeof(VitalSignTags));
            Routing.RegisterRoute("AddMedicinePopup", typeof(AddNewMedicinePopup));
            Routing.RegisterRoute(nameof(EditMedicine), typeof(EditMedicine));
            Routing.RegisterRoute(nameof(DuplicateConfirmationPopup), typeof(DuplicateConfirmationPopup));
            Routing.RegisterRoute(nameof(ConfirmationPopupHistoryMedicine), typeof(ConfirmationPopupHistoryMedicine));
            Routing.RegisterRoute(nameof(DeleteConfirmationPopUp), typeof(DeleteConfirmationPopUp));
            Routing.RegisterRoute(nameof(ShareMedicines), typeof(ShareMedicines));
            // Emoji Blast Routing,
            Routing.RegisterRoute("Feeds", typeof(FeedsWebView));
            Routing.RegisterRoute("EmojiBlast", typeof(EBPage));
            // Friend & Followers Routing,
            Routing.RegisterRoute(nameof(FriendProfile), typeof(FriendProfile));
            // The route spells Growthbook with a lowercase b while the class uses
            // FriendGrowthBook, so nameof would not produce this string. Keep the literal as
            // written.
            Routing.RegisterRoute("FriendGrowthbook", typeof(FriendGrowthBook));
            Routing.RegisterRoute("ReferenceforGB", typeof(ReferenceForGrowthChart));
            Routing.RegisterRoute("FriendsCircle", typeof(FriendsAndCircleWebPage));

            // MR
            Routing.RegisterRoute("SelectRecord", typeof(SelectRecordType));
            Routing.RegisterRoute(nameof(AddMedicalCase), typeof(AddMedicalCase));
            Routing.RegisterRoute("SortMRPopup", typeof(SortPopup));
            Routing.RegisterRoute("MRList", typeof(MedicalCaseRecordsList));
            Routing.RegisterRoute("MRDeletePopup", typeof(MedicalDeletePopUpPage));
            Routing.RegisterRoute("MRMoveFiles", typeof(MovingFilesPage));
            Routing.RegisterRoute(nameof(MedicalCasesList), typeof(MedicalCasesList));
            Routing.RegisterRoute(nameof(AddMedicalCaseRecord), typeof(AddMedicalCaseRecord));
            Routing.RegisterRoute("MRDeleteFolder", typeof(DeleteFoldersPopUp));
            Routing.RegisterRoute("EditMRName", typeof(EditMedicalCaseName));
            Routing.RegisterRoute("MedicalViewer", typeof(MedicalViewerPage));
            Routing.RegisterRoute(nameof(MedicalViewerPopup), typeof(MedicalViewerPopup));
            Routing.RegisterRoute("EditMR", typeof(EditMedicalCaseRecord));
            Routing.RegisterRoute("UserProfile", typeof(MyUserProfile));
            // Others

            Routing.RegisterRoute(nameof(HealthConditionsPopup), typeof(HealthConditionsPopup));
            Routing.RegisterRoute(nameof(HealthConditionsList), typeof(HealthConditionsList));
            Routing.RegisterRoute("DeleteConditionPopup", typeof(DeleteConditionsPopup));
            Routing.RegisterRoute(nameof(AllergiesPopup), typeof(AllergiesPopup));
            Routing.RegisterRoute(nameof(Allergies), typeof(Allergies));
            Routing.RegisterRoute(nameof(EditOrganDonation), typeof(EditOrganDonation));
            Routing.RegisterRoute(nameof(AddHepatitisType), typeof(AddHepatitisType));
            Routing.RegisterRoute(nameof(AddTransplants), typeof(AddTransplants));
            Routing.RegisterRoute(nameof(DeleteAccount), typeof(DeleteAccount));
            // Each subscription flow gets its own route and page type, so "IVFSubscription" and
            // "PregnancySubscription" open separate pages.
            Routing.RegisterRoute("IVFSubscription", typeof(IVFSubscriptionPage));
            Routing.RegisterRoute("PregnancySubscription", typeof(PregnancySubscriptionPage));
            Routing.RegisterRoute(nameof(Help), typeof(Help));
            Routing.RegisterRoute(nameof(HelpEmail), typeof(HelpEmail));
            Routing.RegisterRoute(nameof(FAQ), typeof(FAQ));
            Routing.RegisterRoute(nameof(SelectLanguage), typeof(SelectLanguage));
            Routing.RegisterRoute(nameof(SelectProxy), typeof(SelectProxy));
            Routing.RegisterRoute(nameof(ProxyDetails), typeof(ProxyDetails));
            Routing.RegisterRoute(nameof(SelectVerifyingParty), typeof(SelectVerifyingParty));
            Routing.RegisterRoute(nameof(VerifyingPartyDetails), typeof(VerifyingPartyDetails));
            Routing.RegisterRoute(nameof(RemoveProxy), typeof(RemoveProxy));
            // This key is a shortened form: "PregnancyDBLanding" opens
            // PregnancyDashboardLandingPage. The pregnancy routes that follow use nameof, so they
            // equal their class names.
            Routing.RegisterRoute("PregnancyDBLanding", typeof(PregnancyDashboardLandingPage));
            Routing.RegisterRoute(nameof(ContractionsLandingPage), typeof(ContractionsLandingPage));
            Routing.RegisterRoute(nameof(LaborContractionsPage), typeof(LaborContractionsPage));
            Routing.RegisterRoute(nameof(TimerPage), typeof(TimerPage));
            Routing.RegisterRoute(nameof(TimerUsePage), typeof(TimerUsePage));
            Routing.RegisterRoute(nameof(PregnancyProfilePage), typeof(PregnancyProfilePage));
            Routing.RegisterRoute(nameof(PregnancyWelcomePopUp), typeof(PregnancyWelcomePopUp));
            Routing.RegisterRoute(nameof(PregnancyTrackersChildPopUp), typeof(PregnancyTrackersChildPopUp));
            Routing.RegisterRoute(nameof(PregnancyCancelFlowPopUp), typeof(PregnancyCancelFlowPopUp));
            Routing.RegisterRoute(nameof(ContractionsTimerNotificationPage), typeof(ContractionsTimerNotificationPage));
            Routing.RegisterRoute(nameof(AddHealthReminder), typeof(AddHealthReminder));
            Routing.RegisterRoute(nameof(PopUpHealthReminder), typeof(PopUpHealthReminder));
            Routing.RegisterRoute(nameof(EditHealthReminder), typeof(EditHealthReminder));
            Routing.RegisterRoute(nameof(IVFMedications), typeof(IVFMedications));
            // Another literal whose wording differs from its type: "QuestionnaireIVFPage" opens
            // QuestionnaireWebViewerPage, and "AddVitals" below opens AddVitalsView.
            Routing.RegisterRoute("QuestionnaireIVFPage", typeof(QuestionnaireWebViewerPage));
            Routing.RegisterRoute("AddVitals", typeof(AddVitalsView));
            Routing.RegisterRoute(nameof(DentalNotes), typeof(DentalNotes));
            Routing.RegisterRoute(nameof(ImageDentalRecordViewer), typeof(ImageDentalRecordViewer));
            Routing.RegisterRoute(nameof(PdfDentalRecordViewer), typeof(PdfDentalRecordViewer));
            Routing.RegisterRoute(nameof(DicomDentalViewer), typeof(DicomDentalViewer));
            // "Appointments" maps to AppointmentWebview. Callers use the plural route, not the
            // class name.
            Routing.RegisterRoute("Appointments", typeof(AppointmentWebview));
            Routing.RegisterRoute(nameof(HealthParametersList), typeof(HealthParametersList));
            Routing.RegisterRoute(nameof(SelectionPopUpPage), typeof(SelectionPopUpPage));
            Routing.RegisterRoute(nameof(ConsentPopUp), typeof(ConsentPopUp));
            Routing.RegisterRoute(nameof(AuthorizationEmailSentPopUp), typeof(AuthorizationEmailSentPopUp));
            Routing.RegisterRoute(nameof(ConfirmationPopup), typeof(ConfirmationPopup));
            Routing.RegisterRoute(nameof(ForceUpdatePage), typeof(ForceUpdatePage));
            // This is the last registration. Every route above is in place once an AppShell has
            // been constructed, and a route name used before then has no mapping yet.
            Routing.RegisterRoute("AboutPage", typeof(AboutWebView));
        }

        /// <summary>
        /// Overrides the appearing hook with an empty body, so the shell appearing triggers no work
        /// in this class.
        /// </summary>
        protected override async void OnAppearing()
        {
        }
    }
