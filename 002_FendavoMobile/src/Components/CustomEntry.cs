/*
 * CustomEntry extends the MAUI Entry with bindable settings for border, corner radius, an image,
 * line colour, text alignment, a numeric mode and a min/max pair. Each wrapper property reads and
 * writes its BindableProperty, returns early when the new value equals the current one, and
 * otherwise stores it and raises OnPropertyChanged under its own name. The OnPropertyChanged
 * override runs on every property change. When IsNumeric is on, it cleans up Text by trimming it,
 * turning commas into dots and dropping a trailing character that stops the text from parsing. The
 * Completed event is raised only through InvokeCompleted.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Fendavo.Mobile.Components;

public class CustomEntry : Entry
{
    /// <summary>
    /// Create takes the property name, value type, owning type, default value and binding mode.
    /// Every property here is registered TwoWay, so a bound source also receives changes made on
    /// the control.
    /// </summary>
    public static BindableProperty CornerRadiusProperty = BindableProperty.Create(
        nameof(CornerRadius),
        typeof(float),
        typeof(CustomEntry),
        0.0f,
        BindingMode.TwoWay
    );

    /// <summary>
    /// The default is a fully transparent colour.
    /// </summary>
    public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(
        nameof(BorderColor),
        typeof(Color),
        typeof(CustomEntry),
        Color.Parse("#00000000"),
        BindingMode.TwoWay
    );

    public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(
        nameof(BorderWidth),
        typeof(int),
        typeof(CustomEntry),
        0,
        BindingMode.TwoWay
    );

    public static readonly BindableProperty EntryImageProperty = BindableProperty.Create(
        nameof(EntryImage),
        typeof(string),
        typeof(CustomEntry),
        null,
        BindingMode.TwoWay
    );

    /// <summary>
    /// Image height and width both default to 30.
    /// </summary>
    public static readonly BindableProperty ImageHeightProperty = BindableProperty.Create(
        nameof(ImageHeight),
        typeof(int),
        typeof(CustomEntry),
        30,
        BindingMode.TwoWay
    );

    public static readonly BindableProperty ImageWidthProperty = BindableProperty.Create(
        nameof(ImageWidth),
        typeof(int),
        typeof(CustomEntry),
        30,
        BindingMode.TwoWay
    );

    public static readonly BindableProperty ImageMarginProperty = BindableProperty.Create(
        nameof(ImageMargin),
        typeof(int),
        typeof(CustomEntry),
        0,
        BindingMode.TwoWay
    );

    public static readonly BindableProperty ImageAlignmentProperty = BindableProperty.Create(
        nameof(ImageAlignment),
        typeof(ImageAlignment),
        typeof(CustomEntry),
        ImageAlignment.Left,
        BindingMode.TwoWay
    );

    public static readonly BindableProperty LineColorProperty = BindableProperty.Create(
        nameof(LineColor),
        typeof(Color),
        typeof(CustomEntry),
        Color.Parse("#FFFF"),
        BindingMode.TwoWay
    );

    /// <summary>
    /// Defaults to false, which leaves Text untouched by the numeric filter in the
    /// OnPropertyChanged override.
    /// </summary>
    public static readonly BindableProperty IsNumericProperty = BindableProperty.Create(
        nameof(IsNumeric),
        typeof(bool),
        typeof(CustomEntry),
        false,
        BindingMode.TwoWay
    );

    /// <summary>
    /// These are registered on CustomEntry and exposed through `new` properties, so they are
    /// separate from Entry's own alignment properties. Code that sets alignment through an
    /// Entry-typed reference reaches the base property, not this one.
    /// </summary>
    public static BindableProperty VerticalTextAlignmentProperty = BindableProperty.Create(
        nameof(VerticalTextAlignment),
        typeof(TextAlignment),
        typeof(CustomEntry),
        TextAlignment.Center,
        BindingMode.TwoWay
    );


    public static BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(
        nameof(HorizontalTextAlignment),
        typeof(TextAlignment),
        typeof(CustomEntry),
        TextAlignment.Center,
        BindingMode.TwoWay
    );

    /// <summary>
    /// Both bounds default to null.
    /// </summary>
    public static readonly BindableProperty MinValueProperty = BindableProperty.Create(
        nameof(MinValue),
        typeof(double?),
        typeof(CustomEntry),
        null,
        BindingMode.TwoWay
    );

    public static readonly BindableProperty MaxValueProperty = BindableProperty.Create(
        nameof(MaxValue),
        typeof(double?),
        typeof(CustomEntry),
        null,
        BindingMode.TwoWay
    );


    public float CornerRadius
    {
        get => (float)GetValue(CornerRadiusProperty);

        set
        {
            // The equality guard skips SetValue and the extra notification. Setting 4 twice
            // therefore changes the value and notifies only once.
            if (CornerRadius == value)
            {
                return;
            }

            SetValue(CornerRadiusProperty, value);
            // CallerMemberName supplies "CornerRadius" as the name. This call also runs the
            // numeric filter in the override again.
            OnPropertyChanged();
        }
    }

    public Color BorderColor
    {
        get => (Color)GetValue(BorderColorProperty);

        set
        {
            // object.Equals handles a null colour on either side without throwing.
            if (object.Equals(BorderColor, value))
            {
                return;
            }

            SetValue(BorderColorProperty, value);
            OnPropertyChanged();
        }
    }

    public int BorderWidth
    {
        get => (int)GetValue(BorderWidthProperty);

        set
        {
            if (BorderWidth == value)
            {
                return;
            }

            SetValue(BorderWidthProperty, value);
            OnPropertyChanged();
        }
    }

    public string EntryImage
    {
        get => (string)GetValue(EntryImageProperty);

        set
        {
            // The comparison is ordinal, and two nulls count as equal, so assigning null over null
            // is a no-op.
            if (string.Equals(EntryImage, value, StringComparison.Ordinal))
            {
                return;
            }

            SetValue(EntryImageProperty, value);
            OnPropertyChanged();
        }
    }

    public int ImageHeight
    {
        get => (int)GetValue(ImageHeightProperty);

        set
        {
            if (ImageHeight == value)
            {
                return;
            }

            SetValue(ImageHeightProperty, value);
            OnPropertyChanged();
        }
    }

    public int ImageWidth
    {
        get => (int)GetValue(ImageWidthProperty);

        set
        {
            if (ImageWidth == value)
            {
                return;
            }

            SetValue(ImageWidthProperty, value);
            OnPropertyChanged();
        }
    }

    public new int ImageMargin
    {
        get => (int)GetValue(ImageMarginProperty);

        set
        {
            if (ImageMargin == value)
            {
                return;
            }

            SetValue(ImageMarginProperty, value);
            OnPropertyChanged();
        }
    }

    public new ImageAlignment ImageAlignment
    {
        get => (ImageAlignment)GetValue(ImageAlignmentProperty);

        set
        {
            if (ImageAlignment == value)
            {
                return;
            }

            SetValue(ImageAlignmentProperty, value);
            OnPropertyChanged();
        }
    }

    public Color LineColor
    {
        get => (Color)GetValue(LineColorProperty);

        set
        {
            if (object.Equals(LineColor, value))
            {
                return;
            }

            SetValue(LineColorProperty, value);
            OnPropertyChanged();
        }
    }

    public bool IsNumeric
    {
        get => (bool)GetValue(IsNumericProperty);

        set
        {
            if (IsNumeric == value)
            {
                return;
            }

            SetValue(IsNumericProperty, value);
            OnPropertyChanged();
        }
    }

    public new TextAlignment VerticalTextAlignment
    {
        get => (TextAlignment)GetValue(VerticalTextAlignmentProperty);

        set
        {
            if (VerticalTextAlignment == value)
            {
                return;
            }

            SetValue(VerticalTextAlignmentProperty, value);
            OnPropertyChanged();
        }
    }

    public new TextAlignment HorizontalTextAlignment
    {
        get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty);

        set
        {
            if (HorizontalTextAlignment == value)
            {
                return;
            }

            SetValue(HorizontalTextAlignmentProperty, value);
            OnPropertyChanged();
        }
    }

    public double? MinValue
    {
        get => (double?)GetValue(MinValueProperty);

        set
        {
            // Nullable.Equals treats two nulls as equal and null versus 0 as different, so
            // clearing a bound still notifies.
            if (Nullable.Equals(MinValue, value))
            {
                return;
            }

            SetValue(MinValueProperty, value);
            OnPropertyChanged();
        }
    }

    public double? MaxValue
    {
        get => (double?)GetValue(MaxValueProperty);

        set
        {
            if (Nullable.Equals(MaxValue, value))
            {
                return;
            }

            SetValue(MaxValueProperty, value);
            OnPropertyChanged();
        }
    }

    public event EventHandler<EventArgs> Completed;

    /// <summary>
    /// Handlers receive null as the event args, so they must not dereference them.
    /// </summary>
    public void InvokeCompleted()
    {
        Completed?.Invoke(this, null);
    }

    /// <summary>
    /// This runs for every property name, including Text itself. The Text assignment at the end
    /// therefore re-enters this method.
    /// </summary>
    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        // Null or empty text is left alone, so clearing the field is always allowed.
        if (IsNumeric && !string.IsNullOrEmpty(Text))
        {
            string newText = Text;
            newText = newText.Trim();
            // Commas become dots so "3,5" is turned into "3.5" before the parse check.
            newText = newText.Replace(',', '.');

            // A lone "-" is kept so a negative number can be typed one character at a time. At
            // most one character is removed per pass.
            if (newText.Length > 0 && newText != "-" && !double.TryParse(newText, out _))
            {
                // The range slice needs at least one character. That holds here because the
                // condition above requires the trimmed text to be non-empty.
                newText = newText[..^1];
            }

            // Assigning a changed Text re-enters this override, which strips one more character
            // each time until the text parses. For example, "1ab" becomes "1a" and then "1". Once
            // the text no longer changes, the assignment stores the same value and the recursion
            // stops. Valid text such as "12.5" passes through unchanged.
            Text = newText;
        }
    }
}
