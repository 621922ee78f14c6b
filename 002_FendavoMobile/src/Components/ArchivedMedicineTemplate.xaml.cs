/*
 * A reusable MAUI data template whose layout is defined in its paired XAML file.
 */
using banditoth.MAUI.Multilanguage;
using CommunityToolkit.Maui.Behaviors;
using FFImageLoading.Maui;
using FFImageLoading.Transformations;

namespace Fendavo.Mobile.Components;

public partial class ArchivedMedicineTemplate : DataTemplate
{
    public ArchivedMedicineTemplate()
    {
        InitializeComponent();
    }
}
