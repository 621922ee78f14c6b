/*
 * Code-behind for the force-update screen, a CustomPageNew whose constructor only loads its XAML
 * layout.
 */
using banditoth.MAUI.Multilanguage;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Prism.Navigation;
using System.Runtime.CompilerServices;

namespace Fendavo.Mobile.Views.ForceUpdate
{
    public partial class ForceUpdatePage : CustomPageNew
    {
        public ForceUpdatePage() : base()
        {
            // Loads the controls declared in the paired XAML file; without this call the page has
            // no content.
            this.InitializeComponent();
        }
    }
}
