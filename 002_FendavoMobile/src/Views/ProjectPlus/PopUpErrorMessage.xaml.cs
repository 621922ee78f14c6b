/*
 * Code-behind for a Mopups popup page that only loads its XAML layout; the shortcuts editor opens
 * it by name with a popUpScreen key.
 */
using TranslateResources = Fendavo.Mobile.TranslationResources.Translations;
using Mopups.Animations;
using Mopups.Enums;
using Mopups.Pages;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Fendavo.Mobile.Services;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.ProjectPlus
{
    public partial class PopUpErrorMessage : PopupPage
    {
        public PopUpErrorMessage()
        {
            InitializeComponent();
        }
    }
}
