/*
 * Page code-behind that only loads its XAML-defined layout when constructed.
 */
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Pregnancy.Contractions;

public partial class TimerUsePage : CustomPageNew
{
    public TimerUsePage()
    {
        InitializeComponent();
    }
}
