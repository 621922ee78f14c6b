/*
 * Builds a profile header in code as a Grid whose children all sit in column 0. Row 0 layers the
 * avatar, a ring image, a percentage badge and an edit icon. Row 1 holds the nickname or full-name
 * text, and row 2 holds a tappable caption over a divider line. Public bindable properties feed
 * the child views through bindings whose Source is the header itself, so a page binds those
 * properties and the children follow. Property callbacks normalise the badge's sign and colour,
 * and touch commands copy the nickname or flash the caption.
 */
using Image = Microsoft.Maui.Controls.Image;
using Label = Microsoft.Maui.Controls.Label;
using View = Microsoft.Maui.Controls.View;

namespace Fendavo.Mobile.Components;

public partial class CustomProfileHeader : Grid
{
    /// <summary>
    /// Created once in the constructor; the percentage callback below reaches the badge through
    /// CircleStatus.
    /// </summary>
    private readonly Image AvatarImageView;
    private readonly Image AvatarImageViewCircle;
    private readonly NumberCircle CircleStatus;
    private readonly Image EditAvatar;
    private readonly Label FullNameLabel;
    private readonly Label HaveRecordButton;
    private readonly Label NicknameLabel;

    /// <summary>
    /// Children.Add(view, column, row) places each view in a cell. Views sharing a cell overlap and
    /// are drawn in the order added, so the ring covers the avatar and the badge and edit icon sit
    /// above both.
    /// </summary>
    public CustomProfileHeader()
    {
        // The divider takes row 2, which it shares with the caption label added later and drawn
        // over it.
        Children.Add(new Line { StrokeThickness = 4, Stroke = Color.FromArgb("#B9DBFF") }, 0, 2);

        AvatarImageView = new Image
        {
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center,
            HeightRequest = 100,
            WidthRequest = 100,
            Margin = new Thickness(SmallMargin, MediumMargin, SmallMargin, SmallMargin)
        };


        // Most bindings set Source = this, so they read the header's own bindable properties
        // rather than its BindingContext.
        AvatarImageView.SetBinding(Image.SourceProperty,
            new Binding { Source = this, Path = nameof(CustomProfileHeader.ImageSource) });
        Children.Add(AvatarImageView, 0, 0);

        // The ring is 110 against the avatar's 100, with the same margin, so it frames the avatar
        // from the same cell.
        AvatarImageViewCircle = new Image
        {
            VerticalOptions = LayoutOptions.Fill,
            HorizontalOptions = LayoutOptions.Fill,
            HeightRequest = 110,
            WidthRequest = 110,
            Source = ImageSource.FromFile("center_profile_circle.png"),
            Margin = new Thickness(SmallMargin, MediumMargin, SmallMargin, SmallMargin)
        };

        Children.Add(AvatarImageViewCircle, 0, 0);

        CircleStatus = new NumberCircle
        {
            Margin = new Thickness(MediumMargin, 0, 0, 0), VerticalOptions = LayoutOptions.End, TextColor = Colors.White
        };
        // Visibility and text both read CircleStatusIncreasePercentage; with StringFormat, 12.5
        // shows as "12.5%". The converter resources here and below must already be in
        // App.Current.Resources when the header is constructed.
        CircleStatus.SetBinding(IsVisibleProperty, new Binding
        {
            Source = this, Path = nameof(CircleStatusIncreasePercentage),
            Converter = (IValueConverter)App.Current.Resources["IsNotNegativeConverter"]
        });
        CircleStatus.SetBinding(NumberCircle.TextProperty, new Binding
        {
            Source = this, Path = nameof(CircleStatusIncreasePercentage), StringFormat = "{0}%"
        });
        Children.Add(CircleStatus, 0, 0);

        NicknameLabel = new Label { FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center };
        TouchEffect.SetLongPressCommand(NicknameLabel, new Command(CopybleLabels));
        // The header's own Style goes through the ScreenSizeToLabelStyleConverter resource with a
        // style key as parameter, and is re-evaluated whenever that Style changes. The full-name
        // and caption labels repeat this pattern.
        NicknameLabel.SetBinding(Label.StyleProperty, new Binding
        {
            Source = this,
            Path = nameof(Style),
            Converter = (IValueConverter)App.Current.Resources["ScreenSizeToLabelStyleConverter"],
            ConverterParameter = "LabelMediumLightStyle"
        });
        // These two bindings name no Source, so unlike the others they resolve Nickname and
        // ShowNickname against the inherited BindingContext.
        NicknameLabel.SetBinding(Label.TextProperty, nameof(Nickname));
        NicknameLabel.SetBinding(IsVisibleProperty, nameof(ShowNickname));


        var textHolderStackLayout = new HStackLayout
        {
            Padding = new Thickness(0, 0, 0, 20),
            VerticalOptions = LayoutOptions.Center,
            Children = { NicknameLabel }
        };


        textHolderStackLayout.SetBinding(IsVisibleProperty, new Binding { Source = this, Path = nameof(IsVisible) });

        FullNameLabel = new Label
        {
            FontAttributes = FontAttributes.Bold,
            HorizontalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Start
        };
        FullNameLabel.SetBinding(Label.StyleProperty, new Binding
        {
            Source = this,
            Path = nameof(Style),
            Converter = (IValueConverter)App.Current.Resources["ScreenSizeToLabelStyleConverter"],
            ConverterParameter = "ProfileFullName"
        });
        // This label shows only while the header's ShowNickname is false, and ShowNickname
        // defaults to true.
        FullNameLabel.SetBinding(IsVisibleProperty, new Binding
        {
            Source = this, Path = nameof(ShowNickname), Converter = new InvertBoolConverter()
        });

        FullNameLabel.SetBinding(Label.TextProperty, new Binding
        {
            Source = this,
            Path = nameof(Nickname),
            Converter = (IValueConverter)App.Current.Resources["IsEmptyConverter"]
        });

        textHolderStackLayout.Children.Add(FullNameLabel);

        Children.Add(textHolderStackLayout, 0, 1);
        // A long press copies Nickname, the value this label's text is derived from.
        TouchEffect.SetLongPressCommand(FullNameLabel, new Command(CopybleLabels));
        HaveRecordButton = new Label
        {
            HorizontalOptions = LayoutOptions.Center,
            Padding = new Thickness(MicroPadding, 0, SmallPadding, MediumPadding)
        };
        HaveRecordButton.SetBinding(Label.StyleProperty, new Binding
        {
            Source = this,
            Path = nameof(Style),
            Converter = (IValueConverter)App.Current.Resources["ScreenSizeToLabelStyleConverter"],
            ConverterParameter = "LabelSmallStyle"
        });
        HaveRecordButton.SetBinding(Label.TextProperty, new Binding
        {
            Source = this,
            Path = nameof(HaveRecordCaption),
            Converter = (IValueConverter)App.Current.Resources["IsEmptyConverter"]
        });
        // The colour follows HaveRecordButtonPressed through BoolToColorConverter, which makes
        // HaveRecord's 500 ms pressed state visible.
        HaveRecordButton.SetBinding(Label.TextColorProperty, new Binding
        {
            Source = this,
            Path = nameof(HaveRecordButtonPressed),
            Converter = (IValueConverter)App.Current.Resources["BoolToColorConverter"]
        });
        TouchEffect.SetLongPressCommand(HaveRecordButton, new Command(HaveRecord));
        TouchEffect.SetCommand(HaveRecordButton, new Command(HaveRecord));
        Children.Add(HaveRecordButton, 0, 2);

        // With no cell given, the icon lands in row 0, column 0, anchored bottom-right over the
        // avatar. It stays hidden until CanBeEdited is true, which is false by default.
        EditAvatar = new Image
        {
            WidthRequest = 40,
            HeightRequest = 40,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.End,
            Source = ImageSource.FromFile("settings_edit.png"),
            Margin = new Thickness(MediumMargin, MediumMargin, 0, 0)
        };
        EditAvatar.SetBinding(IsVisibleProperty, new Binding { Source = this, Path = nameof(CanBeEdited) });

        var tapGestureRecognizer = new TapGestureRecognizer();
        // The handler receives null for both sender and event args.
        tapGestureRecognizer.Tapped += (_, _) => EditAvatar_OnClicked(null, null);

        EditAvatar.GestureRecognizers.Add(tapGestureRecognizer);
        Children.Add(EditAvatar);
    }

    public static readonly BindableProperty ImageLoadingSourceProperty =
        BindableProperty.Create(nameof(ImageLoadingSource),
            typeof(string),
            typeof(CustomProfileHeader),
            null);

    public static readonly BindableProperty ImageSourceProperty =
        BindableProperty.Create(nameof(ImageSource),
            typeof(ImageSource),
            typeof(CustomProfileHeader),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: null);

    public static readonly BindableProperty NicknameProperty =
        BindableProperty.Create(nameof(Nickname), typeof(string), typeof(CustomProfileHeader), null);

    public static readonly BindableProperty HaveRecordCaptionProperty =
        BindableProperty.Create(nameof(HaveRecordCaption),
            typeof(string),
            typeof(CustomProfileHeader),
            null,
            propertyChanged: (bindable, oldValue, _) =>
            {
                var view = (CustomProfileHeader)bindable;

                // On the first assignment (old value null) the callback returns without notifying.
                // Later changes raise PropertyChanged for HaveRecordCaption again on the header.
                if (oldValue == null)
                    return;

                view.OnPropertyChanged(nameof(view.HaveRecordCaption));
            });

    public static readonly BindableProperty HaveRecordButtonPressedProperty =
        BindableProperty.Create(nameof(HaveRecordButtonPressed),
            typeof(bool),
            typeof(CustomProfileHeader),
            false);

    public static readonly BindableProperty CircleStatusIncreasePercentageProperty =
        BindableProperty.Create(nameof(CircleStatusIncreasePercentage),
            typeof(double?),
            typeof(CustomProfileHeader),
            null,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = (CustomProfileHeader)bindable;
                // A null value skips recolouring, so the badge keeps its previous CircleColor.
                if (newValue != null)
                {
                    var negativePercentage = control.CircleStatusIncreasePercentage.Value < 0;
                    var colorResourcePercentageName = !negativePercentage
                        ? "CircleStatusPercentageColorPositive"
                        : "CircleStatusPercentageColorNegative";
                    // Stores the magnitude, so the stored value and badge text end up non-negative
                    // and the sign survives only as colour. Setting -5 re-enters this callback
                    // with 5, which applies the positive colour and returns. The outer call then
                    // assigns the negative colour, giving "5%" in
                    // CircleStatusPercentageColorNegative. The colour assignment must stay after
                    // this line to keep that order.
                    control.CircleStatusIncreasePercentage = negativePercentage
                        ? -control.CircleStatusIncreasePercentage
                        : control.CircleStatusIncreasePercentage;
                    control.CircleStatus.CircleColor = (Color)Application.Current.Resources[colorResourcePercentageName];
                }

                // Runs on every change, including null.
                control.CircleStatus.UpdateCircleColor();
            });

    public static readonly BindableProperty CanBeEditedCommandProperty =
        BindableProperty.Create(nameof(CanBeEditedCommand),
            typeof(ICommand),
            typeof(CustomProfileHeader),
            null);

    public static readonly BindableProperty CanBeEditedProperty =
        BindableProperty.Create(nameof(CanBeEdited), typeof(bool), typeof(CustomProfileHeader), false);

    public static readonly BindableProperty ShowNicknameProperty =
        BindableProperty.Create(nameof(ShowNickname), typeof(bool), typeof(CustomProfileHeader), true);


    public string ImageLoadingSource
    {
        get => (string)GetValue(ImageLoadingSourceProperty);
        set => SetValue(ImageLoadingSourceProperty, value);
    }

    public ImageSource ImageSource
    {
        get => (ImageSource)GetValue(ImageSourceProperty);
        set => SetValue(ImageSourceProperty, value);
    }

    public string Nickname
    {
        get => (string)GetValue(NicknameProperty);
        set => SetValue(NicknameProperty, value);
    }

    public string HaveRecordCaption
    {
        get => (string)GetValue(HaveRecordCaptionProperty);
        set => SetValue(HaveRecordCaptionProperty, value);
    }

    public bool HaveRecordButtonPressed
    {
        get => (bool)GetValue(HaveRecordButtonPressedProperty);
        set => SetValue(HaveRecordButtonPressedProperty, value);
    }

    public double? CircleStatusIncreasePercentage
    {
        get => (double?)GetValue(CircleStatusIncreasePercentageProperty);
        set => SetValue(CircleStatusIncreasePercentageProperty, value);
    }

    public ICommand CanBeEditedCommand
    {
        get => (ICommand)GetValue(CanBeEditedCommandProperty);
        set => SetValue(CanBeEditedCommandProperty, value);
    }

    public bool CanBeEdited
    {
        get => (bool)GetValue(CanBeEditedProperty);
        set => SetValue(CanBeEditedProperty, value);
    }

    public bool ShowNickname
    {
        get => (bool)GetValue(ShowNicknameProperty);
        set => SetValue(ShowNicknameProperty, value);
    }

    private void CopybleLabels()
    {
        // The clipboard write is started without awaiting, and the toast shows at once. The casts
        // require Shell's current page to be a CustomNavigationPage whose CurrentPage is a
        // CustomPageBase; any other type throws.
        Clipboard.SetTextAsync(Nickname);
        ((CustomPageBase)((CustomNavigationPage)Shell.Current.CurrentPage).CurrentPage).ShowMessageToast(
            Translator.GetString("CopiedToClipboard"), ToastTypeEnum.Success);
    }

    private void HaveRecord()
    {
        // The reset is posted to the main thread because the property drives UI through its
        // binding. Each tap starts its own timer, so taps at 0 and 300 ms turn the state false at
        // 500 ms.
        HaveRecordButtonPressed = true;

        Task.Factory.StartNew(async () =>
        {
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() => { HaveRecordButtonPressed = false; });
        }, TaskCreationOptions.LongRunning);
    }
}
