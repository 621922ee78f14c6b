/*
 * Popup page whose constructor only loads the layout declared in its XAML.
 */
using Mopups.Pages;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;

public partial class PregnancyCancelFlowPopUp : PopupPage
{
	public PregnancyCancelFlowPopUp()
	{
		InitializeComponent();
	}
}
