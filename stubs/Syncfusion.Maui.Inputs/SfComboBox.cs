// Stands in for Syncfusion.Maui.Inputs (SfComboBox, SfAutocomplete, SelectionChangedEventArgs).
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Inputs.DropDownControls;

namespace Syncfusion.Maui.Inputs;

public class SelectionChangedEventArgs : EventArgs
{
}

/// <summary>Shows the selected item's text; a tap opens the list of all items, a tap on one selects it.</summary>
public partial class SfComboBox : DropDownListBase
{
    public SfComboBox()
    {
        entry.IsReadOnly = true;
    }
}

/// <summary>Typing narrows the list to the items whose text starts with the typed text; a tap on one selects it.</summary>
public partial class SfAutocomplete : DropDownListBase
{
    protected override IEnumerable<object> ShownItems() => string.IsNullOrEmpty(Text)
        ? Enumerable.Empty<object>()
        : base.ShownItems().Where(i => DisplayText(i)?.StartsWith(Text, StringComparison.CurrentCultureIgnoreCase) == true);

    protected override void OnTextEdited()
    {
        ShowOptions();
        IsDropDownOpen = !string.IsNullOrEmpty(Text);
    }
}
