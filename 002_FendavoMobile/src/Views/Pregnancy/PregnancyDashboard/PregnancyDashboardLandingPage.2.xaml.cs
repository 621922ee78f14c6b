using Fendavo.Mobile.Components;
using Prism.Navigation;
using banditoth.MAUI.Multilanguage;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services.Network;
using Fendavo.Mobile.Views.CoachTab.Blog;
using Fendavo.Mobile.ViewModels.Pregnancy.PregnancyHome;
using Microsoft.Maui.Controls;
using Maui.PancakeView;
using Fendavo.Mobile.Cosmos.Services.Enums;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.ViewModels.Pregnancy;
using Syncfusion.Maui.PdfViewer;
using Microsoft.Maui.Animations;
using Fendavo.Mobile.Views.PremiumFeature.PremiumPage.PremiumPage;
using Fendavo.Mobile.Cosmos.Services.DatabaseServices;
using Fendavo.Mobile.Views.FetusFiles;
using Syncfusion.Maui.TabView;
using Fendavo.Mobile.Views.MotherFile;
using Fendavo.Mobile.Models.PregnancyDetailsModel;
using Fendavo.Mobile.Models.BlogModel;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard
{
    public partial class PregnancyDashboardLandingPage : CustomPageNew
    {
        /// <summary>
        /// All behaviour lives in the bound view model; this class only loads the XAML layout.
        /// </summary>
        public PregnancyDashboardLandingPage()
        {
            InitializeComponent();
            // The XAML binds TitleText to the same Pregnancyfeature key; this sets the page Title
            // as well, from the language active at construction.
            Title = Translator.Key("Pregnancyfeature");
        }
    }
}
