/*
 * Builds the dashboard page, whose XAML is compiled at build time, by loading its XAML-declared
 * content through InitializeComponent alone.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Models;

namespace Fendavo.Mobile.Views.Dashboard;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Dashboard: CustomPageNew {
    Page pageToAddCanDetail;
    Page pageAddNewCan;
    public Dashboard() {
        InitializeComponent();
    }
}
