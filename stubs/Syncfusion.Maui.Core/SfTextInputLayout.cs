// Stands in for Syncfusion.Maui.Core.SfTextInputLayout: a hint, the hosted input, a trailing view and an error text.
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Core;

public enum ContainerType { Filled, Outlined, None }

public enum ViewPosition { Inside, Outside }

public partial class SfTextInputLayout : ContentView
{
    public static readonly BindableProperty HintProperty = BindableProperty.Create(nameof(Hint), typeof(string), typeof(SfTextInputLayout));
    public static readonly BindableProperty HasErrorProperty = BindableProperty.Create(nameof(HasError), typeof(bool), typeof(SfTextInputLayout), false);
    public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(SfTextInputLayout));
    /// <summary>
    /// This stub only stores ContainerType, EnableFloating, IsHintAlwaysFloated,
    /// OutlineCornerRadius and TrailingViewPosition. The hint is a fixed label above the input and
    /// no outline is drawn. The Syncfusion layout uses these values to float the hint and draw the
    /// container.
    /// </summary>
    public static readonly BindableProperty ContainerTypeProperty = BindableProperty.Create(nameof(ContainerType), typeof(ContainerType), typeof(SfTextInputLayout), ContainerType.Filled);
    public static readonly BindableProperty ContainerBackgroundProperty = BindableProperty.Create(nameof(ContainerBackground), typeof(Brush), typeof(SfTextInputLayout));
    public static readonly BindableProperty EnableFloatingProperty = BindableProperty.Create(nameof(EnableFloating), typeof(bool), typeof(SfTextInputLayout), true);
    public static readonly BindableProperty IsHintAlwaysFloatedProperty = BindableProperty.Create(nameof(IsHintAlwaysFloated), typeof(bool), typeof(SfTextInputLayout), false);
    public static readonly BindableProperty InputViewPaddingProperty = BindableProperty.Create(nameof(InputViewPadding), typeof(Thickness), typeof(SfTextInputLayout), default(Thickness));
    public static readonly BindableProperty OutlineCornerRadiusProperty = BindableProperty.Create(nameof(OutlineCornerRadius), typeof(double), typeof(SfTextInputLayout), 0d);
    public static readonly BindableProperty TrailingViewPositionProperty = BindableProperty.Create(nameof(TrailingViewPosition), typeof(ViewPosition), typeof(SfTextInputLayout), ViewPosition.Inside);
    public static readonly BindableProperty TrailingViewProperty = BindableProperty.Create(nameof(TrailingView), typeof(View), typeof(SfTextInputLayout));

    public SfTextInputLayout()
    {
        // The hint above the input, the input (Content) with the trailing view beside it, the error text below.
        ControlTemplate = new ControlTemplate(() =>
        {
            var hint = new Label();
            hint.SetBinding(Label.TextProperty, new Binding(nameof(Hint), source: this));
            var input = new Grid { ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) } };
            input.SetBinding(Microsoft.Maui.Controls.Layout.PaddingProperty, new Binding(nameof(InputViewPadding), source: this));
            input.SetBinding(BackgroundProperty, new Binding(nameof(ContainerBackground), source: this));
            input.Add(new ContentPresenter(), 0);
            var trailing = new ContentView();
            trailing.SetBinding(ContentProperty, new Binding(nameof(TrailingView), source: this));
            input.Add(trailing, 1);
            var error = new Label();
            error.SetBinding(Label.TextProperty, new Binding(nameof(ErrorText), source: this));
            error.SetBinding(IsVisibleProperty, new Binding(nameof(HasError), source: this));
            return new VerticalStackLayout { Children = { hint, input, error } };
        });
    }

    public string Hint { get => (string)GetValue(HintProperty); set => SetValue(HintProperty, value); }
    public bool HasError { get => (bool)GetValue(HasErrorProperty); set => SetValue(HasErrorProperty, value); }
    public string ErrorText { get => (string)GetValue(ErrorTextProperty); set => SetValue(ErrorTextProperty, value); }
    public ContainerType ContainerType { get => (ContainerType)GetValue(ContainerTypeProperty); set => SetValue(ContainerTypeProperty, value); }
    public Brush ContainerBackground { get => (Brush)GetValue(ContainerBackgroundProperty); set => SetValue(ContainerBackgroundProperty, value); }
    public bool EnableFloating { get => (bool)GetValue(EnableFloatingProperty); set => SetValue(EnableFloatingProperty, value); }
    public bool IsHintAlwaysFloated { get => (bool)GetValue(IsHintAlwaysFloatedProperty); set => SetValue(IsHintAlwaysFloatedProperty, value); }
    public Thickness InputViewPadding { get => (Thickness)GetValue(InputViewPaddingProperty); set => SetValue(InputViewPaddingProperty, value); }
    public double OutlineCornerRadius { get => (double)GetValue(OutlineCornerRadiusProperty); set => SetValue(OutlineCornerRadiusProperty, value); }
    public ViewPosition TrailingViewPosition { get => (ViewPosition)GetValue(TrailingViewPositionProperty); set => SetValue(TrailingViewPositionProperty, value); }
    public View TrailingView { get => (View)GetValue(TrailingViewProperty); set => SetValue(TrailingViewProperty, value); }
}
