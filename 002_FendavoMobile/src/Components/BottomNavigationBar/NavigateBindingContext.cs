/*
 * Connects a page's controls to the view model already set as that page's BindingContext. Each
 * page method checks that BindingContext is the one view model type it expects. When it matches,
 * the method points the supplied bottom bar ContentView's BindingContext at the view model's
 * bottomNavigationBarViewModel and/or stores the page's WebView or HybridWebView (or, for one
 * page, a URL string) on the view model; otherwise it does nothing. A page must therefore set its
 * BindingContext before calling its method here. Separately, the class saves the selected tab name
 * in Preferences and keeps one static ScrollView whose bottom margin changes when a registered
 * Editor gets focus.
 */
using Fendavo.Mobile.Views.ConnectionChecking;
using Fendavo.Mobile.Views.Dashboard;
using Fendavo.Mobile.Views.Dental;
using Fendavo.Mobile.Views.DrSearch;
using Fendavo.Mobile.Views.EmojiBlast;
using Fendavo.Mobile.Views.ExternalLink;
using Fendavo.Mobile.Views.Feed;
using Fendavo.Mobile.Views.Friendship;
using Fendavo.Mobile.Views.Growthbook;
using Fendavo.Mobile.Views.HealthParameters;
using Fendavo.Mobile.Views.IntermittentFasting;
using Fendavo.Mobile.Views.IntroductionWebview;
using Fendavo.Mobile.Views.IVF.IVFWebView;
using Fendavo.Mobile.Views.IVF.Questionnaire;
using Fendavo.Mobile.Views.MedicalRecords;
using Fendavo.Mobile.Views.Medicines;
using Fendavo.Mobile.Views.MyFamily;
using Fendavo.Mobile.Views.MyFamily.MemberDetails;
using Fendavo.Mobile.Views.MyFamily.WebViewComponent;
using Fendavo.Mobile.Views.OnboardingPage;
using Fendavo.Mobile.Views.Pregnancy.Contractions;
using Fendavo.Mobile.Views.Pregnancy.Journals;
using Fendavo.Mobile.Views.Pregnancy.Moods;
using Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;
using Fendavo.Mobile.Views.Pregnancy.PregnancyWebView;
using Fendavo.Mobile.Views.Pregnancy.Symptoms;
using Fendavo.Mobile.Views.PeriodTracker;
using Fendavo.Mobile.Views.Quickshare;
using Fendavo.Mobile.Views.Reminders;
using Fendavo.Mobile.Views.Subscription;
using Fendavo.Mobile.Views.Support;
using Fendavo.Mobile.Views.Web3;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Maui;

namespace Fendavo.Mobile.Components.BottomNavigationBar
{
    /// <summary>
    /// Static helper with no per-page state; the only shared state is _scrollView, which is used by
    /// OverLap and Entry_Focused.
    /// </summary>
    public class NavigateBindingContext
    {
        /// <summary>
        /// Written by OverLap and read by Entry_Focused. It holds only the scroll view from the
        /// most recent OverLap call, so if two pages register editors, focusing any of those
        /// editors adjusts whichever scroll view was registered last.
        /// </summary>
        static private ScrollView _scrollView;

        /// <summary>
        /// Besides binding the bar, stores the HybridWebView on the view model, giving the view
        /// model a reference to the page's control.
        /// </summary>
        public static void DashBoard(Page context, ContentView barview, HybridWebView hybridWebView)
        {
            // The "is not" pattern is true both for a null BindingContext and for any other type.
            // A page that has not yet set its view model, or set a different one, gets neither the
            // bar binding nor the web view, and no exception is raised.
            if (context.BindingContext is not DashboardViewModel vm)
            {
               return;
            }

            // The bar's bindings then resolve against this sub-model rather than against the
            // page's own view model.
            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.webView = hybridWebView;
          
        }

        /// <summary>
        /// Takes a plain WebView, not a HybridWebView, so the argument must match the type of
        /// webView on DrSearchWebviewViewModel.
        /// </summary>
        public static void MyDoctorsPage(Page context, ContentView barview, WebView webView)
        {
            if (context.BindingContext is not DrSearchWebviewViewModel vm)
            {
                return;
            }

            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.webView = webView;

        }

        /// <summary>
        /// Bar-only variant: the page has no web view to hand over, so only the bar's
        /// BindingContext is set.
        /// </summary>
        public static void MedicalCase(Page context, ContentView barview)
        {
            if (context.BindingContext is not MedicalCasesListViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;

        }

        /// <summary>
        /// Same bar-only shape as MedicalCase, but for the record list's view model type.
        /// </summary>
        public static void MedicalCaseRecord(Page context, ContentView barview)
        {
            if (context.BindingContext is not MedicalCaseRecordsListViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;

        }

        public static void Medicines(Page context, ContentView barview)
        {
            if (context.BindingContext is not MedicinesListViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;

        }

        /// <summary>
        /// Bar-only; the reminder form's view model supplies the bar's sub-model.
        /// </summary>
        public static void AddReminders(Page context, ContentView barview)
        {
            if (context.BindingContext is not AddHealthReminderViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;

        }
        public static void AddMedicines(Page context, ContentView barview)
        {
            if (context.BindingContext is not AddMedicineViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;

        }

        public static void AddMedicalCaseRecords(Page context, ContentView barview)
        {
            if (context.BindingContext is not AddMedicalCaseRecordViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;

        }

        /// <summary>
        /// The record type page gets both the bar binding and a HybridWebView.
        /// </summary>
        public static void RecordType(Page context, ContentView barview, HybridWebView webView)
        {
            if (context.BindingContext is not SelectRecordTypeViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.webView = webView;

        }

        /// <summary>
        /// Copies the given string into vm.URL exactly as passed, including null or empty values,
        /// so the view model receives whatever the caller supplied.
        /// </summary>
        public static void NoInternetConnectionPage(Page context, ContentView barview, string URL)
        {
            if (context.BindingContext is not NoInternetConnectionPageViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.URL = URL;

        }

        /// <summary>
        /// Same bar-plus-HybridWebView shape as RecordType, for the graph page's view model.
        /// </summary>
        public static void GraphViewPage(Page context, ContentView barview, HybridWebView webView)
        {
            if (context.BindingContext is not GraphViewPageViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.webView = webView;

        }

        /// <summary>
        /// Web-only variant with no bar parameter: the view model receives just the WebView. The
        /// methods from here down to FAQViewPage follow this shape and differ only in the view
        /// model type and whether the control is a WebView or a HybridWebView.
        /// </summary>
        public static void Web3Page(Page context , WebView webView)
        {
            if (context.BindingContext is not WalletPageViewModel vm)
            {
                return;
            }
            vm.webView = webView;

        }

            /// <summary>
            /// Takes a plain WebView; the language page's view model holds it in webView.
            /// </summary>
            public static void ChangeLanguagePage(Page context, WebView webView)
        {
            if (context.BindingContext is not ChangeLanguageWebviewViewModel vm)
            {
                return;
            }
            vm.webView = webView;

        }

        /// <summary>
        /// HybridWebView variant of the web-only shape.
        /// </summary>
        public static void JHSubscriptionViewPage(Page context , HybridWebView webView)
        {
            if (context.BindingContext is not SubscriptionWebviewViewModel vm)
            {
                return;
            }
            vm.webView = webView;

        }
        public static void PeriodTracker(Page context, HybridWebView webView)
        {
            if (context.BindingContext is not PeriodTrackerViewModel vm)
            {
                return;
            }
            vm.webView = webView;

        }

        public static void AboutUsViewPage(Page context, HybridWebView webView)
        {
            if (context.BindingContext is not AboutWebviewViewModel vm)
            {
                return;
            }
            vm.webView = webView;

        }

        public static void OnboardingPage(Page context , HybridWebView webView)
        {
            if (context.BindingContext is not OnboardingWebPageViewModel vm)
            {
                return;
            }
            vm.webView = webView;

        }

        /// <summary>
        /// The viewer page receives a plain WebView.
        /// </summary>
        public static void MedicalViewerPage(Page context , WebView webView)
        {
            if (context.BindingContext is not MedicalViewerPageViewModel vm)
            {
                return;
            }
            vm.webView = webView;

        }

        public static void DicomDentalPage(Page context , WebView webView)
        {
            if (context.BindingContext is not DicomDentalViewerViewModel vm)
            {
                return;
            }
            vm.webView = webView;

        }
        public static void ExternalLinkPage(Page context , WebView webView)
        {
            if (context.BindingContext is not ExternalLinkPageViewModel vm)
            {
                return;
            }
            vm.webView = webView;

        }

        /// <summary>
        /// Web-only; a page bound to any other view model type leaves the web view unassigned.
        /// </summary>
        public static void AddVitalsPage(Page context , WebView webView)
        {
            if (context.BindingContext is not AddVitalsViewViewModel vm)
            {
                return;
            }
            vm.webView = webView;

        }
             
        public static void QAViewPage(Page context , WebView webView)
        {
            if (context.BindingContext is not QuestionnaireWebViewerPageViewModel vm)
            {
                return;
            }
            vm.webView = webView;

        }

        public static void VisualizationPage(Page context, WebView webView)
        {
            if (context.BindingContext is not VisualizationPageViewModel vm)
            {
                return;
            }
            vm.webView = webView;

        }

        public static void FAQViewPage(Page context , WebView webView)
        {
            if (context.BindingContext is not FAQViewModel vm)
            {
                return;
            }
            vm.webView = webView;

        }

        /// <summary>
        /// From here most methods set both the bar binding and a HybridWebView on the page's view
        /// model.
        /// </summary>
        public static void FriendsAndCircles(Page context , ContentView barview , HybridWebView webView)
        {
            if (context.BindingContext is not FriendsAndCircleWebPageViewModel vm)
            {
                return;
            }
         
            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.webView = webView;
        }

        public static void VaccineWebview(Page context , ContentView barview , HybridWebView webView)
        {
            if (context.BindingContext is not VaccineWebviewViewModel vm)
            {
                return;
            }
        
            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.webView = webView;
        }
        public static void IFWebview(Page context , ContentView barview , HybridWebView webView)
        {
            if (context.BindingContext is not IFViewerViewModel vm)
            {
                return;
            }
       
            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.webView = webView;
        }
        /// <summary>
        /// Stores the control in webView1 rather than webView, so code on
        /// GrowthbookWebviewViewModel must read it from that property.
        /// </summary>
        public static void GBWebview(Page context , ContentView barview , HybridWebView webView)
        {
            if (context.BindingContext is not GrowthbookWebviewViewModel vm)
            {
                return;
            }
       
            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.webView1 = webView;

        }
        public static void QuickShareWebview(Page context, ContentView barview, HybridWebView webView)
        {
            if (context.BindingContext is not QSWebviewViewModel vm)
            {
                return;
            }

            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.webView = webView;
        }

        /// <summary>
        /// Expects MyFamilyViewModel, whereas SwitchAccountsPopup expects MyFamilyPageViewModel.
        /// Calling either with a page bound to the other type does nothing.
        /// </summary>
        public static void SwitchProfileAccounts(Page context , ContentView barview)
        {
            if (context.BindingContext is not MyFamilyViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;
          }

        /// <summary>
        /// Both controls are HybridWebView, so argument order matters. The first goes to
        /// networkWebView and the second to familyWebView; swapping them at the call site compiles
        /// but wires each view to the other property.
        /// </summary>
        public static void SwitchAccountsPopup(Page context , ContentView barview, HybridWebView network , HybridWebView family) 
        {
            if(context.BindingContext is not MyFamilyPageViewModel vm) 
            {
                return;
            }

            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.networkWebView = network;
            vm.familyWebView = family;
        }

        /// <summary>
        /// Bar-only, for the pregnancy landing page's view model.
        /// </summary>
        public static void Pregnacy(Page context, ContentView barview)
        {
            if (context.BindingContext is not PregnancyDashboardLandingPageViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;
        }

        public static void PregnacyProfile(Page context, ContentView barview)
        {
            if (context.BindingContext is not PregnancyProfilePageViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;
        }

        public static void MyJournalsPage(Page context, ContentView barview , HybridWebView hybridWebView)
        {
            if (context.BindingContext is not JournalsWebViewModel vm)
            {
                return;
            }
            barview.BindingContext=vm.bottomNavigationBarViewModel;
            vm.webView = hybridWebView;
        }

        /// <summary>
        /// The three contraction pages below each expect a different view model type and set only
        /// the bar binding.
        /// </summary>
        public static void ContractionPage(Page context, ContentView barview)
        {
            if (context.BindingContext is not ContractionsLandingPageViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;
        }

        /// <summary>
        /// Matches TimerPageViewModel, so the timer page must use that exact type for its bar to
        /// bind.
        /// </summary>
        public static void ContractionTimerPage(Page context, ContentView barview)
        {
            if (context.BindingContext is not TimerPageViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;
        }

        public static void ContractionLaborPage(Page context, ContentView barview)
        {
            if (context.BindingContext is not LaborContractionsPageViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;
        }

        /// <summary>
        /// Bar-only, for the member access details view model.
        /// </summary>
        public static void MemberAccessDetails(Page context, ContentView barview)
        {
            if (context.BindingContext is not MemberAccessDetailsViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;
        }

        /// <summary>
        /// Bar plus HybridWebView, for the feeds view model.
        /// </summary>
        public static void FeedsPageComponent(Page context, ContentView barview , HybridWebView webView)
        {
            if (context.BindingContext is not FeedsWebviewViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.webView = webView;
        }

        /// <summary>
        /// Unlike most bar methods, this one hands over a plain WebView, matching webView on
        /// EBPageViewModel.
        /// </summary>
        public static void ChatPageComponent(Page context, ContentView barview , WebView webView)
        {
            if (context.BindingContext is not EBPageViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.webView = webView;
        }

        public static void SymptomsWebview(Page context, ContentView barview, HybridWebView webView)
        {
            if (context.BindingContext is not SymptomsWebViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.webView = webView;
        }

       /// <summary>
       /// Bar plus HybridWebView; a mismatched BindingContext leaves both the bar and the web view
       /// unset.
       /// </summary>
       public static void PregnancyWebview(Page context , ContentView barview , HybridWebView webView)
        {
            if(context.BindingContext is not PregnancyWebviewViewModel vm)
            {
                return;
            }
            barview.BindingContext = vm.bottomNavigationBarViewModel;
            vm.webView = webView;
        }

        public static void MoodsWebview(Page context , ContentView barview , HybridWebView webView)
        {
            if(context.BindingContext is not MoodsWebViewModel vm)
            {
                return;
            }
            barview.BindingContext=vm.bottomNavigationBarViewModel;
            vm.webView=webView;
        }

        /// <summary>
        /// Web-only with a plain WebView and no bar parameter.
        /// </summary>
        public static void IVFWebview(Page context , WebView webView)
        {
            if(context.BindingContext is not IVFWebViewModel vm) 
            {
                return;
            }
            vm.webView = webView;
        }

        /// <summary>
        /// Assigns the web view before the bar binding. The two writes touch different objects, so
        /// this order gives the same result as the other methods.
        /// </summary>
        public static void RemindersWebview(Page context , ContentView barview , HybridWebView webView)
        {
            if(context.BindingContext is not RemindersWebviewViewModel vm) 
            {
                return;
            }
            vm.webView = webView;
            barview.BindingContext = vm.bottomNavigationBarViewModel;
        }
      
        /// <summary>
        /// Overwrites any earlier value under the key "SelectedTabName". Preferences stores it
        /// outside the page, so the value is still there on later reads, including from other
        /// pages.
        /// </summary>
        public static void SelectedTab(string tabName)
        {
            Preferences.Set("SelectedTabName", tabName);
        }

        /// <summary>
        /// Reads the same key the setter writes. When nothing has been saved yet, it returns the
        /// literal default "T_N" instead of null.
        /// </summary>
        public static string SelectedTab()
        {
            return Preferences.Get("SelectedTabName", "T_N");
        }

        /// <summary>
        /// Stores the scroll view in the shared static field, then subscribes the static handler to
        /// this editor's Focused event. Each call adds another subscription: calling it twice on
        /// the same Editor runs the handler twice per focus, which still leaves the same margin.
        /// </summary>
        public static void OverLap(Editor entry, ScrollView scrollView)
        {
            _scrollView = scrollView;
            entry.Focused += Entry_Focused;
        }

        /// <summary>
        /// Ignores sender and e and always acts on the last scroll view stored by OverLap. The new
        /// Thickness replaces all four sides: a margin of 10,10,10,0 becomes 0,0,0,50. No code here
        /// resets it on unfocus, so the margin stays until something else changes it.
        /// </summary>
        private static void Entry_Focused(object? sender, FocusEventArgs e)
        {
            _scrollView.Margin = new Thickness(0, 0, 0, 50);
        }
    }
}
