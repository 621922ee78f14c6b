// Stands in for the stroke and hint members of Syncfusion.Maui.Core.SfTextInputLayout that the PDF viewer's free-text dialog sets.
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core;

public partial class SfTextInputLayout
{
    public Color Stroke { get; set; }
    public double FocusedStrokeThickness { get; set; }
    public double UnfocusedStrokeThickness { get; set; }
    public bool ShowHint { get; set; } = true;
}
