using Microsoft.Maui.Controls.Hosting;
using Microsoft.Extensions.Logging;
using Prism;
using Prism.Ioc;
using Prism.Navigation;
using Fendavo.Mobile.Views.Dashboard;
using DLToolkit.Maui;
using Syncfusion.Maui.Core.Hosting;
using banditoth.MAUI.Multilanguage;
using Fendavo.Mobile.Views.ForceUpdate;
using Fendavo.Mobile.Views.Accounts;
using Fendavo.Mobile.Views.Accounts.DeleteAccount;
using Fendavo.Mobile.Views.ConnectionChecking;
using Fendavo.Mobile.Views.Reminders;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Maui.LifecycleEvents;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.RemindersServices;
using Fendavo.Mobile.Views.HealthParameters;
using Fendavo.Mobile.Views.Dental;
using Syncfusion.Licensing;
using Fendavo.Mobile.Views.IntroductionWebview;
using Fendavo.Mobile.Views.OnboardingPage;
using Fendavo.Mobile.Views.ProjectPlus;
using Fendavo.Mobile.Views.Growthbook;
using Fendavo.Mobile.Views.Subscription;
using Fendavo.Mobile.Views.DrSearch;
using Fendavo.Mobile.Views.Quickshare;
using Fendavo.Mobile.Views.IntermittentFasting;
using Fendavo.Mobile.Views.IVF.IVFWebView;
using Fendavo.Mobile.Views.IVF.Medications;
using Fendavo.Mobile.Views.IVF.Questionnaire;
using Fendavo.Mobile.Views.KidsSignUp;
using Fendavo.Mobile.Views.PeriodTracker;
using Fendavo.Mobile.Views.ExternalLink;
using Fendavo.Mobile.Views.Pregnancy.Journals;
using Fendavo.Mobile.Views.Pregnancy.Moods;
using Fendavo.Mobile.Views.Feed;
using Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;
using Fendavo.Mobile.Views.Pregnancy.Contractions;
using Fendavo.Mobile.Views.Pregnancy.PregnancyWebView;
using Fendavo.Mobile.IServices;
using CommunityToolkit.Maui;
using Fendavo.Mobile.Views.EmojiBlast;
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Fendavo.Mobile.Views.Friendship;
using Fendavo.Mobile.Views.Pregnancy.Symptoms;
using Fendavo.Mobile.Views.Web3;
using Fendavo.Mobile.Views.MedicalRecords;
using Fendavo.Mobile.Views.Language;
using Fendavo.Mobile.Views.Support;
using Fendavo.Mobile.Views.Proxy;
using Fendavo.Mobile.Views.HealthConditions;
using Fendavo.Mobile.Views.Allergies;
using Fendavo.Mobile.Views.OrganDonation;
using Fendavo.Mobile.Views.MyFamily;
using Fendavo.Mobile.Views.MyFamily.WebViewComponent;
using Fendavo.Mobile.Views.MyFamily.MemberDetails;
using Fendavo.Mobile.Views.MyFamily.ResendInvite;
using Fendavo.Mobile.Views.MyFamily.RemoveLeaveFamilyMember;
using Fendavo.Mobile.Views.Medicines;
using Fendavo.Mobile.Views;
using Fendavo.Mobile.Views.QRScanner;
using Fendavo.Mobile.Views.Appointments;
using Fendavo.Mobile.Services.ReminersAlarmService;
using SkiaSharp.Views.Maui.Controls.Hosting;
using Microsoft.Maui.Controls.Compatibility.Hosting;

#if ANDROID
using Fendavo.Mobile.Platforms.Android;
#elif IOS
#endif

namespace Fendavo.Mobile
{
    /// <summary>
    /// Provides the main program for the application, including configuration and initialization. This class is responsible
    /// for setting up the application's services, dependencies, and navigation structure.
    /// </summary>
    /// <remarks>This class serves as the entry point for configuring the application using the Maui
    /// framework. It includes methods for setting up fonts, services, and navigation. Typical usage involves invoking
    /// CreateApp to initialize the application with its required services and navigation structure.</remarks>
    public static class MauiProgram
    {
        private static void CustomizeWebViewHandler()
        {
#if ANDROID
            Microsoft.Maui.Handlers.WebViewHandler.Mapper.AppendToMapping("DisableMultipleWindows",
                       (handler, view) =>
                       {
                           if (handler.PlatformView is Android.Webkit.WebView webView)
                           {
                               webView.Settings.SetSupportMultipleWindows(false);
                           }
                       });
#endif
        }

        /// <summary>
        /// Registers the navigable pages and the app services with the container.
        /// </summary>
        /// <param name="containerRegistry">Container registry.</param>
        private static void RegisterTypes (IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<Dashboard, DashboardViewModel>();
            containerRegistry.RegisterForNavigation<ForceUpdatePage, ForceUpdatePageViewModel>();
            containerRegistry.RegisterForNavigation<LanguageSelection,LanguageSelectionViewModel>();
            containerRegistry.RegisterForNavigation<NoInternetConnectionPage, NoInternetConnectionPageViewModel>();
            containerRegistry.RegisterForNavigation<ChangeLanguageWebview, ChangeLanguageWebviewViewModel>();
            containerRegistry.RegisterForNavigation<LoadingPage, LoadingPageViewModel>();
            containerRegistry.RegisterForNavigation<OnboardingWebPage, OnboardingWebPageViewModel>();
            containerRegistry.RegisterForNavigation<RemindersWebView,RemindersWebviewViewModel>();
            containerRegistry.RegisterForNavigation< AddHealthReminder, AddHealthReminderViewModel>();
            containerRegistry.RegisterForNavigation<PopUpHealthReminder,PopUpHealthReminderViewModel>();
            containerRegistry.RegisterForNavigation<EditHealthReminder,EditHealthReminderViewModel>();
            containerRegistry.RegisterForNavigation<GrowthbookWebView, GrowthbookWebviewViewModel>();
            containerRegistry.RegisterForNavigation<ShortCutsLandingPagePopUp, ShortCutsLandingPagePopUpViewModel>();
            containerRegistry.RegisterForNavigation<EditShortcuts, EditShortcutsViewModel>();
            containerRegistry.RegisterForNavigation<PopUpErrorMessage, PopUpErrorMessageViewModel>();


            containerRegistry.RegisterForNavigation<SubscriptionWebView,SubscriptionWebviewViewModel>();
            containerRegistry.RegisterForNavigation<IVFSubscriptionPage, IVFSubscriptionPageViewModel>();
            containerRegistry.RegisterForNavigation<PregnancySubscriptionPage, PregnancySubscriptionPageViewModel>();
            containerRegistry.RegisterForNavigation<RecordsSubscriptionPage, RecordsSubscriptionPageViewModel>();
            containerRegistry.RegisterForNavigation<QuickShareSubscriptionPage, QuickShareSubscriptionPageViewModel>();
            containerRegistry.RegisterForNavigation<FamilySubscriptionPage, FamilySubscriptionPageViewModel>();
           
            containerRegistry.RegisterForNavigation<DrSearchWebView,DrSearchWebviewViewModel>();
            containerRegistry.RegisterForNavigation<VisualizationPage,VisualizationPageViewModel>();
            containerRegistry.RegisterForNavigation<QSWebView,QSWebviewViewModel>();
            containerRegistry.RegisterForNavigation<GraphViewPage,GraphViewPageViewModel>();
            containerRegistry.RegisterForNavigation<VitalSignTags,VitalSignTagsViewModel>();
            containerRegistry.RegisterForNavigation<AddVitalsView, AddVitalsViewViewModel>();
            containerRegistry.RegisterForNavigation<HealthParametersList, HealthParametersListViewModel>();
            containerRegistry.RegisterForNavigation<SelectionPopUpPage, SelectionPopUpPageViewModel>();
            containerRegistry.RegisterForNavigation<DentalNotes, DentalNotesViewModel>();

            containerRegistry.RegisterForNavigation<ImageDentalRecordViewer, ImageDentalRecordViewerViewModel>();
            containerRegistry.RegisterForNavigation<PdfDentalRecordViewer, PdfDentalRecordViewerViewModel>();
            containerRegistry.RegisterForNavigation<DicomDentalViewer, DicomDentalViewerViewModel>(); 
            containerRegistry.RegisterForNavigation<IFViewer, IFViewerViewModel>();
            containerRegistry.RegisterForNavigation<IVFWebViewPage, IVFWebViewModel>();
            containerRegistry.RegisterForNavigation<IVFMedications, IVFMedicationsViewModel>();
            containerRegistry.RegisterForNavigation<QuestionnaireWebViewerPage, QuestionnaireWebViewerPageViewModel>();
            containerRegistry.RegisterForNavigation<ConsentPopUp, ConsentPopUpViewModel>();
            containerRegistry.RegisterForNavigation<AuthorizationEmailSentPopUp, AuthorizationEmailSentPopUpViewModel>();
            containerRegistry.RegisterForNavigation<ConfirmationPopup, ConfirmationPopupViewModel>();
            containerRegistry.RegisterForNavigation<PeriodTrackerWebView,PeriodTrackerViewModel>();
            containerRegistry.RegisterForNavigation<ExternalLinkPage, ExternalLinkPageViewModel>();
            containerRegistry.RegisterForNavigation<JounalsWebView, JournalsWebViewModel>();
            containerRegistry.RegisterForNavigation<MoodsWebPage, MoodsWebViewModel>();
            containerRegistry.RegisterForNavigation<FeedsWebView, FeedsWebviewViewModel>();
            containerRegistry.RegisterForNavigation<PregnancyDashboardLandingPage, PregnancyDashboardLandingPageViewModel>();
            containerRegistry.RegisterForNavigation<ContractionsLandingPage, ContractionsLandingPageViewModel>();
            containerRegistry.RegisterForNavigation<LaborContractionsPage, LaborContractionsPageViewModel>();
            containerRegistry.RegisterForNavigation<ContractionsTimerNotificationPage, ContractionsTimerNotificationPageViewModel>();
            containerRegistry.RegisterForNavigation<TimerPage, TimerPageViewModel>();
            containerRegistry.RegisterForNavigation<TimerUsePage, TimerUsePageViewModel>();
            containerRegistry.RegisterForNavigation<PregnancyCancelFlowPopUp, PregnancyCancelFlowPopUpViewModel>();
            containerRegistry.RegisterForNavigation<PregnancyProfilePage, PregnancyProfilePageViewModel>();
            containerRegistry.RegisterForNavigation<PregnancyTrackersChildPopUp, PregnancyTrackersChildPopUpViewModel>();
            containerRegistry.RegisterForNavigation<PregnancyWelcomePopUp, PregnancyWelcomePopUpViewModel>();
            containerRegistry.RegisterForNavigation<PregnancyWebView, PregnancyWebviewViewModel>();
            containerRegistry.RegisterForNavigation<EBPage, EBPageViewModel>();
            containerRegistry.RegisterForNavigation<FriendsAndCircleWebPage, FriendsAndCircleWebPageViewModel>();
            containerRegistry.RegisterForNavigation<FriendProfile, FriendProfileViewModel>();
            containerRegistry.RegisterForNavigation<FriendGrowthBook, FriendGrowthBookViewModel>();
            containerRegistry.RegisterForNavigation<ReferenceForGrowthChart, ReferenceForGrowthChartViewModel>();
            containerRegistry.RegisterForNavigation<SymptomsPage, SymptomsWebViewModel>();
            containerRegistry.RegisterForNavigation<WalletPage, WalletPageViewModel>();
            containerRegistry.RegisterForNavigation<SelectRecordType, SelectRecordTypeViewModel>();
            containerRegistry.RegisterForNavigation<AddMedicalCase, AddMedicalCaseViewModel>();
            containerRegistry.RegisterForNavigation<SortPopup, SortPopupViewModel>();
            containerRegistry.RegisterForNavigation<MedicalCaseRecordsList,MedicalCaseRecordsListViewModel>();
            containerRegistry.RegisterForNavigation<MedicalDeletePopUpPage,MedicalDeletePopUpPageViewModel>();
            containerRegistry.RegisterForNavigation<MovingFilesPage, MovingFilesPageViewModel>();
            containerRegistry.RegisterForNavigation<MedicalCasesList, MedicalCasesListViewModel>();
            containerRegistry.RegisterForNavigation<AddMedicalCaseRecord, AddMedicalCaseRecordViewModel>();
            containerRegistry.RegisterForNavigation<DeleteFoldersPopUp, DeleteFoldersPopUpViewModel>();
            containerRegistry.RegisterForNavigation<EditMedicalCaseName, EditMedicalCaseNameViewModel>();
            containerRegistry.RegisterForNavigation<MedicalViewerPage,MedicalViewerPageViewModel>();
            containerRegistry.RegisterForNavigation<MedicalViewerPopup,MedicalViewerPopupViewModel>();
            containerRegistry.RegisterForNavigation<EditMedicalCaseRecord, EditMedicalCaseRecordViewModel>();
            containerRegistry.RegisterForNavigation<VaccineWebView, VaccineWebviewViewModel>();
            containerRegistry.RegisterForNavigation<MyUserProfile,MyUserProfileViewModel>();
            containerRegistry.RegisterForNavigation< DeleteAccount, DeleteAccountViewModel>();
            containerRegistry.RegisterForNavigation<SelectLanguage,SelectLanguageViewModel>();
            containerRegistry.RegisterForNavigation<Help,HelpViewModel>();
            containerRegistry.RegisterForNavigation<AboutWebView,AboutWebviewViewModel>();
            
            containerRegistry.RegisterForNavigation<HelpEmail,HelpEmailViewModel>();
            containerRegistry.RegisterForNavigation<FAQ,FAQViewModel>();
            containerRegistry.RegisterForNavigation<SelectProxy,SelectProxyViewModel>();
            containerRegistry.RegisterForNavigation<ProxyDetails,ProxyDetailsViewModel>();
            containerRegistry.RegisterForNavigation<SelectVerifyingParty,SelectVerifyingPartyViewModel>();
            containerRegistry.RegisterForNavigation<VerifyingPartyDetails,VerifyingPartyDetailsViewModel>();
            containerRegistry.RegisterForNavigation<RemoveProxy,RemoveProxyViewModel>();

            containerRegistry.RegisterForNavigation<HealthConditionsPopup, HealthConditionsPopupViewModel>();
            containerRegistry.RegisterForNavigation<HealthConditionsList, HealthConditionsListViewModel>();
            containerRegistry.RegisterForNavigation<DeleteConditionsPopup, DeleteConditionsPopupViewModel>();
            containerRegistry.RegisterForNavigation<AllergiesPopup, AllergiesPopupViewModel>();
            containerRegistry.RegisterForNavigation<Allergies, AllergiesViewModel>();
            containerRegistry.RegisterForNavigation<EditOrganDonation, EditOrganDonationViewModel>();
            containerRegistry.RegisterForNavigation<AddHepatitisType, AddHepatitisTypeViewModel>();
            containerRegistry.RegisterForNavigation<AddTransplants, AddTransplantsViewModel>();
            containerRegistry.RegisterForNavigation<MyFamilyPage, MyFamilyPageViewModel>();
            containerRegistry.RegisterForNavigation<MyFamily, MyFamilyViewModel>();
            containerRegistry.RegisterForNavigation<AddFamilyMemberAndProfile, AddFamilyMemberAndProfileViewModel>();
            containerRegistry.RegisterForNavigation<MemberAccessDetails, MemberAccessDetailsViewModel>();
            containerRegistry.RegisterForNavigation<ResentConfirmEmailPage, ResentConfirmEmailPageViewModel>();
            containerRegistry.RegisterForNavigation<UpgradeMemberPopUp, UpgradeMemberPopUpViewModel>();
            containerRegistry.RegisterForNavigation<RemoveFamilyConfirmationPopup, RemoveFamilyConfirmationPopupViewModel>();
            containerRegistry.RegisterForNavigation<LeaveFamilyConfirmationPopup, LeaveFamilyConfirmationPopupViewModel>();
            containerRegistry.RegisterForNavigation<DuplicateConfirmationPopup, DuplicateConfirmationPopupViewModel>();
            containerRegistry.RegisterForNavigation<ConfirmationPopupHistoryMedicine, ConfirmationPopupHistoryMedicineViewModel>();
            containerRegistry.RegisterForNavigation<DeleteConfirmationPopUp, DeleteConfirmationPopUpViewModel>();
            containerRegistry.RegisterForNavigation<MedicinesList, MedicinesListViewModel>();
            containerRegistry.RegisterForNavigation<AddMedicine, AddMedicineViewModel>();
            containerRegistry.RegisterForNavigation<SetMedicineReminder, SetMedicineReminderViewModel>();
            containerRegistry.RegisterForNavigation<GetMedicineList, GetMedicineListViewModel>();
            containerRegistry.RegisterForNavigation<AddNewMedicinePopup, AddNewMedicinePopupViewModel>();
            containerRegistry.RegisterForNavigation<EditMedicine, EditMedicineViewModel>();
            containerRegistry.RegisterForNavigation<ShareMedicines, ShareMedicinesViewMoel>();
            containerRegistry.RegisterForNavigation<QRScannerPage, QRScannerPageViewModel>();
            containerRegistry.RegisterForNavigation<QRMessgaePage, QRMessgaePageViewModel>();
            containerRegistry.RegisterForNavigation<AppointmentWebview, AppointmentWebviewViewModel>();

            containerRegistry.RegisterSingleton<IAuthService, AuthService>();
            containerRegistry.RegisterSingleton<IServiceHelper, ServiceHelper>();
            containerRegistry.RegisterSingleton<IAlarmService, AlarmService>();
           
            containerRegistry.RegisterSingleton<IFilePickerService, FilePickerService>();
            containerRegistry.RegisterSingleton<IVideoService, VideoService>();
            containerRegistry.RegisterSingleton<IBaseUrl, LocalBaseUrl>();
            containerRegistry.RegisterSingleton<IWebViewService, WebViewService>();
            containerRegistry.RegisterSingleton<IAuthenticationService, B2CAuthenticationService>();
            containerRegistry.RegisterSingleton<IFileService, FileService>();
            containerRegistry.RegisterSingleton<IDownloadService, DownloadService>();
            containerRegistry.RegisterSingleton<IServices.IDeviceInfo, AppDeviceInfo>();
            containerRegistry.RegisterSingleton<IOpenExternalAppService, OpenExternalAppService>();
            containerRegistry.RegisterSingleton<INotificationManager, NotificationManagerClass>();
            containerRegistry.RegisterSingleton<ReminderService>();
            containerRegistry.RegisterSingleton<ReminderServiceModel>();
            containerRegistry.RegisterSingleton<RemindersAlarmService>();
            containerRegistry.RegisterSingleton<ISubscriptionsService,SubscriptionsService>();
            containerRegistry.RegisterScoped<IPopupPageNavigation, PopupPageNavigation>();
            containerRegistry.RegisterSingleton<IDateTimeFormat, DateTimeFormat>();
            containerRegistry.RegisterSingleton<AlarmHandler>(); 
            containerRegistry.RegisterSingleton<IChartService, ChartService>();
            containerRegistry.RegisterSingleton<Services.ADB2C.UserConfigurationsService>();
        }

        public static MauiAppBuilder RegisterViewModels(this MauiAppBuilder mauiAppBuilder,MauiAppBuilder builder)
        {
            builder.Services.AddSingleton<Microsoft.Maui.Networking.IConnectivity>(e => Connectivity.Current);
            // Register Pages
            builder.Services.AddTransient<Dashboard>();
            builder.Services.AddTransient<DashboardViewModel>();

            builder.Services.AddTransient<ForceUpdatePage>();
            builder.Services.AddTransient<ForceUpdatePageViewModel>();

            builder.Services.AddTransient<LanguageSelection>();
            builder.Services.AddTransient<LanguageSelectionViewModel>();

            builder.Services.AddTransient<NoInternetConnectionPage>();
            builder.Services.AddTransient<NoInternetConnectionPageViewModel>();

            builder.Services.AddTransient<ChangeLanguageWebview>();
            builder.Services.AddTransient<ChangeLanguageWebviewViewModel>();

            builder.Services.AddTransient<LoadingPage>();
            builder.Services.AddTransient<LoadingPageViewModel>();

            builder.Services.AddTransient<RemindersWebView>();
            builder.Services.AddTransient<RemindersWebviewViewModel>();

            builder.Services.AddTransient<AddHealthReminder>();
            builder.Services.AddTransient<AddHealthReminderViewModel>();

            builder.Services.AddTransient<PopUpHealthReminder>();
            builder.Services.AddTransient<PopUpHealthReminderViewModel>();

            builder.Services.AddTransient<EditHealthReminder>();
            builder.Services.AddTransient<EditHealthReminderViewModel>();


            builder.Services.AddTransient<GrowthbookWebView>();
            builder.Services.AddTransient<GrowthbookWebviewViewModel>();

            builder.Services.AddTransient<SubscriptionWebView>();
            builder.Services.AddTransient<SubscriptionWebviewViewModel>();
            builder.Services.AddTransient<IVFSubscriptionPage>();
            builder.Services.AddTransient<IVFSubscriptionPageViewModel>();
            builder.Services.AddTransient<PregnancySubscriptionPage>();
            builder.Services.AddTransient<PregnancySubscriptionPageViewModel>();
            

            builder.Services.AddTransient<DrSearchWebView>();
            builder.Services.AddTransient<DrSearchWebviewViewModel>();

            builder.Services.AddTransient<VisualizationPage>();
            builder.Services.AddTransient<VisualizationPageViewModel>();

            builder.Services.AddTransient<QSWebView>();
            builder.Services.AddTransient<QSWebviewViewModel>();

            //Health Parameters
            builder.Services.AddTransient<GraphViewPage>();
            builder.Services.AddTransient<GraphViewPageViewModel>();

            builder.Services.AddTransient<VitalSignTags>();
            builder.Services.AddTransient<VitalSignTagsViewModel>();

            builder.Services.AddTransient<AddVitalsView>();
            builder.Services.AddTransient<AddVitalsViewViewModel>();

            builder.Services.AddTransient<HealthParametersList>();
            builder.Services.AddTransient<HealthParametersListViewModel>();

            builder.Services.AddTransient<SelectionPopUpPage>();
            builder.Services.AddTransient<SelectionPopUpPageViewModel>();

            //Dental
            builder.Services.AddTransient<DentalNotes>();
            builder.Services.AddTransient<DentalNotesViewModel>();

            builder.Services.AddTransient<ImageDentalRecordViewer>();
            builder.Services.AddTransient<ImageDentalRecordViewerViewModel>();

            builder.Services.AddTransient<PdfDentalRecordViewer>();
            builder.Services.AddTransient<PdfDentalRecordViewerViewModel>();

            builder.Services.AddTransient<DicomDentalViewer>();
            builder.Services.AddTransient<DicomDentalViewerViewModel>();


            builder.Services.AddTransient<IFViewer>();
            builder.Services.AddTransient<IFViewerViewModel>();

            builder.Services.AddTransient<IVFWebViewPage>();
            builder.Services.AddTransient<IVFWebViewModel>();

            builder.Services.AddTransient<IVFMedications>();
            builder.Services.AddTransient<IVFMedicationsViewModel>();

            builder.Services.AddTransient<QuestionnaireWebViewerPage>();
            builder.Services.AddTransient<QuestionnaireWebViewerPageViewModel>();

            builder.Services.AddTransient<ConsentPopUp>();
            builder.Services.AddTransient<ConsentPopUpViewModel>();

            builder.Services.AddTransient<AuthorizationEmailSentPopUp>();
            builder.Services.AddTransient<AuthorizationEmailSentPopUpViewModel>();

            builder.Services.AddTransient<ConfirmationPopup>();
            builder.Services.AddTransient<ConfirmationPopupViewModel>();
            
            builder.Services.AddTransient<PeriodTrackerWebView>();
            builder.Services.AddTransient<PeriodTrackerViewModel>();

            builder.Services.AddTransient<ExternalLinkPage>();
            builder.Services.AddTransient<ExternalLinkPageViewModel>();

            builder.Services.AddTransient<JounalsWebView>();
            builder.Services.AddTransient<JournalsWebViewModel>();

            builder.Services.AddTransient<MoodsWebPage>();
            builder.Services.AddTransient<MoodsWebViewModel>();

            builder.Services.AddTransient<FeedsWebView>();
            builder.Services.AddTransient<FeedsWebviewViewModel>();

            builder.Services.AddTransient<PregnancyDashboardLandingPage>();
            builder.Services.AddTransient<PregnancyDashboardLandingPageViewModel>();

            builder.Services.AddTransient<ContractionsLandingPage>();
            builder.Services.AddTransient<ContractionsLandingPageViewModel>();

            builder.Services.AddTransient<LaborContractionsPage>();
            builder.Services.AddTransient<LaborContractionsPageViewModel>();

            builder.Services.AddTransient<ContractionsTimerNotificationPage>();
            builder.Services.AddTransient<ContractionsTimerNotificationPageViewModel>();

            builder.Services.AddTransient<TimerPage>();
            builder.Services.AddTransient<TimerPageViewModel>();

            builder.Services.AddTransient<TimerUsePage>();
            builder.Services.AddTransient<TimerUsePageViewModel>();

            builder.Services.AddTransient<PregnancyCancelFlowPopUp>();
            builder.Services.AddTransient<PregnancyCancelFlowPopUpViewModel>();

            builder.Services.AddTransient<PregnancyProfilePage>();
            builder.Services.AddTransient<PregnancyProfilePageViewModel>();

            builder.Services.AddTransient<PregnancyTrackersChildPopUp>();
            builder.Services.AddTransient<PregnancyTrackersChildPopUpViewModel>();

            builder.Services.AddTransient<PregnancyWelcomePopUp>();
            builder.Services.AddTransient<PregnancyWelcomePopUpViewModel>();

            builder.Services.AddTransient<EBPage>();
            builder.Services.AddTransient<EBPageViewModel>();

            builder.Services.AddTransient<FriendsAndCircleWebPage>();
            builder.Services.AddTransient<FriendsAndCircleWebPageViewModel>();

            builder.Services.AddTransient<FriendProfile>();
            builder.Services.AddTransient<FriendProfileViewModel>();

            builder.Services.AddTransient<FriendGrowthBook>();
            builder.Services.AddTransient<FriendGrowthBookViewModel>();

            builder.Services.AddTransient<ReferenceForGrowthChart>();
            builder.Services.AddTransient<ReferenceForGrowthChartViewModel>();


            builder.Services.AddTransient<SymptomsPage>();
            builder.Services.AddTransient<SymptomsWebViewModel>();

            builder.Services.AddTransient<WalletPage>();
            builder.Services.AddTransient<WalletPageViewModel>();


            //Medical Records
            builder.Services.AddTransient<SelectRecordType>();
            builder.Services.AddTransient<SelectRecordTypeViewModel>();

            builder.Services.AddTransient<AddMedicalCase>();
            builder.Services.AddTransient<AddMedicalCaseViewModel>();

            builder.Services.AddTransient<SortPopup>();
            builder.Services.AddTransient<SortPopupViewModel>();  

            builder.Services.AddTransient<MedicalCaseRecordsList>();
            builder.Services.AddTransient<MedicalCaseRecordsListViewModel>();

            builder.Services.AddTransient<MedicalDeletePopUpPage>();
            builder.Services.AddTransient<MedicalDeletePopUpPageViewModel>();

            builder.Services.AddTransient<MovingFilesPage>();
            builder.Services.AddTransient<MovingFilesPageViewModel>();

            builder.Services.AddTransient<MedicalCasesList>();
            builder.Services.AddTransient<MedicalCasesListViewModel>();

            builder.Services.AddTransient<AddMedicalCaseRecord>();
            builder.Services.AddTransient<AddMedicalCaseRecordViewModel>();

            builder.Services.AddTransient<DeleteFoldersPopUp>();
            builder.Services.AddTransient<DeleteFoldersPopUpViewModel>();

            builder.Services.AddTransient<EditMedicalCaseName>();
            builder.Services.AddTransient<EditMedicalCaseNameViewModel>();

            builder.Services.AddTransient<MedicalViewerPage>();
            builder.Services.AddTransient<MedicalViewerPageViewModel>();

            builder.Services.AddTransient<MedicalViewerPopup>();
            builder.Services.AddTransient<MedicalViewerPopupViewModel>();
            
            builder.Services.AddTransient<EditMedicalCaseRecord>();
            builder.Services.AddTransient<EditMedicalCaseRecordViewModel>();

            builder.Services.AddTransient<MyUserProfile>();
            builder.Services.AddTransient<MyUserProfileViewModel>();

            builder.Services.AddTransient<DeleteAccount>();
            builder.Services.AddTransient<DeleteAccountViewModel>();

            builder.Services.AddTransient<SelectLanguage>();
            builder.Services.AddTransient<SelectLanguageViewModel>();

            builder.Services.AddTransient<Help>();
            builder.Services.AddTransient<HelpViewModel>();

            builder.Services.AddTransient<AboutWebView>();
            builder.Services.AddTransient<AboutWebviewViewModel>();

            
            builder.Services.AddTransient<HelpEmail>();
            builder.Services.AddTransient<HelpEmailViewModel>();

            builder.Services.AddTransient<FAQ>();
            builder.Services.AddTransient<FAQViewModel>();
            
            builder.Services.AddTransient<SelectProxy>(); 
            builder.Services.AddTransient<SelectProxyViewModel>(); 
            
            builder.Services.AddTransient<ProxyDetails>(); 
            builder.Services.AddTransient<ProxyDetailsViewModel>();
            
            builder.Services.AddTransient<SelectVerifyingParty>(); 
            builder.Services.AddTransient<SelectVerifyingPartyViewModel>(); 
            
            builder.Services.AddTransient<VerifyingPartyDetails>(); 
            builder.Services.AddTransient<VerifyingPartyDetailsViewModel>(); 
            
            builder.Services.AddTransient<RemoveProxy>(); 
            builder.Services.AddTransient<RemoveProxyViewModel>();

            builder.Services.AddTransient<HealthConditionsPopup>();
            builder.Services.AddTransient<HealthConditionsPopupViewModel>(); 
            
            builder.Services.AddTransient<HealthConditionsList>(); 
            builder.Services.AddTransient<HealthConditionsListViewModel>();

            builder.Services.AddTransient<DeleteConditionsPopup>();
            builder.Services.AddTransient<DeleteConditionsPopupViewModel>();
            
            builder.Services.AddTransient<AllergiesPopup>();
            builder.Services.AddTransient<AllergiesPopupViewModel>();

            builder.Services.AddTransient<Allergies>();
            builder.Services.AddTransient<AllergiesViewModel>();

            builder.Services.AddTransient<EditOrganDonation>();
            builder.Services.AddTransient<EditOrganDonationViewModel>();

            builder.Services.AddTransient<AddHepatitisType>();
            builder.Services.AddTransient<AddHepatitisTypeViewModel>();

            builder.Services.AddTransient<AddTransplants>();
            builder.Services.AddTransient<AddTransplantsViewModel>();

            builder.Services.AddTransient<MyFamilyPage>();
            builder.Services.AddTransient<MyFamilyPageViewModel>();

            builder.Services.AddTransient<MyFamily>();
            builder.Services.AddTransient<MyFamilyViewModel>();

            builder.Services.AddTransient<AddFamilyMemberAndProfile>();
            builder.Services.AddTransient<AddFamilyMemberAndProfileViewModel>();

            builder.Services.AddTransient<MemberAccessDetails>();
            builder.Services.AddTransient<MemberAccessDetailsViewModel>();

            builder.Services.AddTransient<ResentConfirmEmailPage>();
            builder.Services.AddTransient<ResentConfirmEmailPageViewModel>();

            builder.Services.AddTransient<UpgradeMemberPopUp>();
            builder.Services.AddTransient<UpgradeMemberPopUpViewModel>();
            
            builder.Services.AddTransient<RemoveFamilyConfirmationPopup>();
            builder.Services.AddTransient<RemoveFamilyConfirmationPopupViewModel>();
            
            builder.Services.AddTransient<LeaveFamilyConfirmationPopup>();
            builder.Services.AddTransient<LeaveFamilyConfirmationPopupViewModel>();

            builder.Services.AddTransient<DuplicateConfirmationPopup>();
            builder.Services.AddTransient<DuplicateConfirmationPopupViewModel>();

            builder.Services.AddTransient<ConfirmationPopupHistoryMedicine>();
            builder.Services.AddTransient<ConfirmationPopupHistoryMedicineViewModel>(); 
            
            builder.Services.AddTransient<DeleteConfirmationPopUp>();
            builder.Services.AddTransient<DeleteConfirmationPopUpViewModel>();

            builder.Services.AddTransient<MedicinesList>();
            builder.Services.AddTransient<MedicinesListViewModel>(); 
            
            builder.Services.AddTransient<AddMedicine>();
            builder.Services.AddTransient<AddMedicineViewModel>();

            builder.Services.AddTransient<SetMedicineReminder>();
            builder.Services.AddTransient<SetMedicineReminderViewModel>(); 
            
            builder.Services.AddTransient<GetMedicineList>();
            builder.Services.AddTransient<GetMedicineListViewModel>();
            
            builder.Services.AddTransient<AddNewMedicinePopup>();
            builder.Services.AddTransient<AddNewMedicinePopupViewModel>(); 
            
            builder.Services.AddTransient<EditMedicine>();
            builder.Services.AddTransient<EditMedicineViewModel>();

            builder.Services.AddTransient<ShareMedicines>();
            builder.Services.AddTransient<ShareMedicinesViewMoel>();

            builder.Services.AddTransient<AppointmentWebview>();
            builder.Services.AddTransient<AppointmentWebviewViewModel>();

            // For MAUI apps
            builder.Services.AddSingleton<IAuthService, AuthService>();
            builder.Services.AddHttpClient<IServiceHelper, ServiceHelper>();
            builder.Services.AddSingleton<IAlarmService, AlarmService>();
            builder.Services.AddSingleton<IFilePickerService, FilePickerService>(); 
            builder.Services.AddSingleton<IVideoService, VideoService>();
            builder.Services.AddSingleton<IBaseUrl, LocalBaseUrl>();
            builder.Services.AddSingleton<IWebViewService, WebViewService>();
            builder.Services.AddSingleton<IAuthenticationService, B2CAuthenticationService>();
            builder.Services.AddSingleton<IFileService, FileService>();
            builder.Services.AddSingleton<IDownloadService, DownloadService>(); 
            builder.Services.AddSingleton<IServices.IDeviceInfo, AppDeviceInfo>();
            builder.Services.AddSingleton<IOpenExternalAppService, OpenExternalAppService>();
            builder.Services.AddSingleton<INotificationManager, NotificationManagerClass>();
            builder.Services.AddSingleton<ReminderService>();
            builder.Services.AddSingleton<ReminderServiceModel>();
            builder.Services.AddSingleton<RemindersAlarmService>();
            builder.Services.AddTransient<IDateTimeFormat, DateTimeFormat>();
            builder.Services.AddSingleton<AlarmHandler>();
            builder.Services.AddSingleton<IChartService, ChartService>();
            builder.Services.AddSingleton<Services.ADB2C.UserConfigurationsService>();
            return builder;
        }
        /// <summary>
        /// Creates and configures a MAUI application builder by registering fonts, services, and navigation.
        /// </summary>
        /// <returns>An initialized MauiApp instance with configured services, fonts, and navigation.</returns>
        public static MauiApp CreateApp()
        {
            CustomizeWebViewHandler();
            var mauiAppBuilder = MauiApp.CreateBuilder();
            var builder = mauiAppBuilder.UseMauiApp<App>().ConfigureFonts(fonts =>
                {
                    fonts.AddFont("fontello.ttf", "f6");
                    fonts.AddFont("fontello.ttf","OpenSansRegular");
                    fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");

                })
                .UseTranslation(config =>
                {
                    //use the TranslationResources.resx file
                    config.UseResource(TranslationResources.Translations.ResourceManager);

                    //Set default culture in ctor - never changed
                    config.UseDefaultCulture(new System.Globalization.CultureInfo("en-US"));
                    //If true: Store the last used CultureInfo in Preferences
                    //If false: Always use the default culture
                    config.StoreLastUsedCulture(true);
                    //If true: Throw exception if translation not found
                    //If false and SetTranslationNotFoundText method is not used than return empty string
                    config.ThrowExceptionIfTranslationNotFound(false);

                    config.SetTranslationNotFoundText("", true);
                })
                .ConfigureEffects(effects =>
                {
#if ANDROID
                    effects.Add<Effects.DoneKeyEffect,Effects.Platform.DoneKeyEffect>();
                    effects.Add<Effects.ShowHidePassEffect, Effects.Platform.ShowHidePassEffect>();
#elif IOS
                   effects.Add<Effects.FloatingLabelEffect,Effects.Platform.FloatingLabelEffect>();
#endif
                })
                .ConfigureMauiHandlers(handlers =>
                {
#if ANDROID
                    handlers.AddCompatibilityRenderer(typeof(HybridWebView), typeof(HybridWebViewRenderer));
#endif
                })
                .UseSkiaSharp()
                .UseMauiCommunityToolkit()
                .UseMauiCompatibility()
                .UsePrism(prism =>
                {
                    prism
                    .ConfigureServices(x => { })
                    .ConfigureLogging(builder =>
                    {
                        builder.AddDebug();
                    })
                    .RegisterTypes((containerRegistry) =>
                    {
                        RegisterTypes(containerRegistry);
                    })
                    .OnInitialized((obj) => 
                    {
                        var eventAgregator = obj.Resolve<Prism.Events.IEventAggregator>();

                        eventAgregator.GetEvent<Prism.Events.NavigationRequestEvent>().Subscribe( (context) => 
                        {
                            
                        });

                    })
                    .CreateWindow(async navigationService =>
                    {
                        if(CacheStorageHelper.IsLangaugeSelectioRequired())
                        {
                            await navigationService.NavigateAsync($"/NavigationPage/LanguageSelection");

                        }
                        else
                            await navigationService.NavigateAsync($"/NavigationPage/LoadingPage");
                    });
                });
            
            var app=builder.RegisterViewModels(mauiAppBuilder).Build();
            App.Initialize(app.Services);
            DependencyService.Register<LocalStorage.Module.Persistence.ISQLiteDB, LocalStorage.Module.Persistence.SQLiteDB>();

            return app;
        }

    }
}
