/*
 * Builds the external-link page: it loads the XAML, binds the injected view model, then passes the
 * page and its web view to NavigateBindingContext.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;

namespace Fendavo.Mobile.Views.ExternalLink;

public partial class ExternalLinkPage : CustomPageNew
{
    public ExternalLinkPage(ExternalLinkPageViewModel externalLinkPageViewModel)
    {
        InitializeComponent();
        this.BindingContext = externalLinkPageViewModel;

        NavigateBindingContext.ExternalLinkPage(this, WebViewObj);
    }
}
