/*
 * Builds the medicines list page's UI, then binds it to the view model passed to its constructor.
 */
using Fendavo.Mobile.Components.BottomNavigationBar;

namespace Fendavo.Mobile.Views.Medicines;

public partial class MedicinesList
{
	public MedicinesList(MedicinesListViewModel medicinesListViewModel)
	{
		InitializeComponent();
		BindingContext = medicinesListViewModel;
		NavigateBindingContext.Medicines(this, BNB);
	}
}
