/*
 * Shows a questionnaire in a web view and turns navigations to URLs containing "reminder" or
 * "sendpdf" into share actions on the bound view model.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;

namespace Fendavo.Mobile.Views.IVF.Questionnaire;

public partial class QuestionnaireWebViewerPage : CustomPageNew
{
	public QuestionnaireWebViewerPage(QuestionnaireWebViewerPageViewModel questionnaireWebViewerPageViewModel)
	{
		InitializeComponent();
		BindingContext = questionnaireWebViewerPageViewModel;

        NavigateBindingContext.QAViewPage(this, webView);

    }

    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        
        var vm = BindingContext as QuestionnaireWebViewerPageViewModel;

        if (vm == null)
        {
            return;
        }

        var url = e.Url;

        if (url.Contains("reminder"))
        {
            // Cancel is set before the await because the handler returns to its caller at the
            // first await, so a later change would come too late.
            e.Cancel = true;

            await vm.ShareQuestionnaireLink();
        }


        // This check is separate from the one above, so a URL containing both words runs both
        // shares.
        if (url.Contains("sendpdf"))
        {
            vm.Loading = true;
            e.Cancel = true;

            await vm.ShareQuestionnairePdfLink();


        }
    }
}
