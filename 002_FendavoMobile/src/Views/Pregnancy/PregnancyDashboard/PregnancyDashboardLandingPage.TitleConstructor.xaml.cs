/*
 * Constructs the pregnancy dashboard landing page, loading its XAML-defined layout and then
 * setting a translated title.
 */
using Fendavo.Mobile.Components;
using Prism.Navigation;
using banditoth.MAUI.Multilanguage;
using Fendavo.Mobile.Models;
using Microsoft.Maui.Controls;
using Maui.PancakeView;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Syncfusion.Maui.PdfViewer;
using Microsoft.Maui.Animations;
using Syncfusion.Maui.TabView;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard
{
    public partial class PregnancyDashboardLandingPage : CustomPageNew
    {
        public PregnancyDashboardLandingPage()
        {
            // Builds the XAML-declared elements first, so anything after this line can use them.
            InitializeComponent();
            // The title is looked up once, here, by translation key.
            Title = Translator.Key("Pregnancyfeature");
        }
    }
}
