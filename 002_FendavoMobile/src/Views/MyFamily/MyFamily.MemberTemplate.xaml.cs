/*
 * Builds the list cell for one family member in code: a horizontal row of a round avatar, the
 * member's name, an invitation status and a right-pointing arrow icon. Each child binds to a
 * property of the row's binding context (ImageUri, FullName, InvitationStatus, InvitationColor,
 * IsAccessibleProfile). The arrow's font, glyph and color are read from application resources each
 * time a row is built.
 */
using Fendavo.Mobile.Components;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Fendavo.Mobile.Views.MyFamily;

public partial class MyFamily : CustomPageNew
{
    private sealed partial class FamilyMemberItemTemplate
    {
        /// <summary>
        /// Creates a new ViewCell and row on every call, so no two cells share child views; the
        /// cell is returned typed as object.
        /// </summary>
        internal object LoadDataTemplate()
        {
            // 49 high with 2 of padding above and below leaves 45 for content, enough for the
            // 40-high avatar.
            StackLayout rowLayout = new StackLayout
            {
                Padding = new Thickness(0.0, 2.0, 0.0, 2.0),
                HeightRequest = 49.0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            ViewCell result = new ViewCell();

            CustomCircleImage avatarImage = new CustomCircleImage();
            avatarImage.Aspect = Aspect.AspectFit;
            // Decodes at 90 pixels high, more than twice the 40 display height.
            avatarImage.DownsampleHeight = 90.0;
            // The same default avatar shows while ImageUri loads and when it fails.
            avatarImage.ErrorPlaceholder = ImageSource.FromFile("defaultAvatar.png");
            avatarImage.HeightRequest = 40.0;
            avatarImage.HorizontalOptions = LayoutOptions.Start;
            avatarImage.LoadingPlaceholder = ImageSource.FromFile("defaultAvatar.png");
            avatarImage.SetBinding(CustomCircleImage.SourceProperty, new Binding("ImageUri"));
            avatarImage.VerticalOptions = LayoutOptions.Center;
            avatarImage.WidthRequest = 40.0;
            rowLayout.Children.Add(avatarImage);

            Label nameLabel = new Label();
            nameLabel.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
            nameLabel.FontAttributes = FontAttributes.None;
            nameLabel.FontFamily = "Roboto,Medium";
            nameLabel.FontSize = 14.0;
            nameLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
            nameLabel.SetBinding(Label.TextProperty, new Binding("FullName"));
            nameLabel.VerticalTextAlignment = TextAlignment.Center;
            nameLabel.WidthRequest = 150.0;
            rowLayout.Children.Add(nameLabel);

            Label statusLabel = new Label();
            statusLabel.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
            statusLabel.FontFamily = "Roboto,Regular";
            statusLabel.FontSize = 14.0;
            statusLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
            statusLabel.SetBinding(Label.TextProperty, new Binding("InvitationStatus"));
            // Status text and its color bind separately, so InvitationColor must be usable as a
            // Color.
            statusLabel.SetBinding(Label.TextColorProperty, new Binding("InvitationColor"));
            statusLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
            rowLayout.Children.Add(statusLabel);

            Image arrowImage = new Image();
            arrowImage.HeightRequest = 20.0;
            arrowImage.HorizontalOptions = LayoutOptions.EndAndExpand;
            // The arrow appears only when IsAccessibleProfile is true.
            arrowImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsAccessibleProfile"));
            arrowImage.VerticalOptions = LayoutOptions.CenterAndExpand;
            arrowImage.WidthRequest = 20.0;

            FontImageSource fontImageSource = new FontImageSource();
            // These casts throw if a resource holds a value of another type.
            fontImageSource.FontFamily = (string)Application.Current.Resources["FontIcons"];
            fontImageSource.Glyph = (string)Application.Current.Resources["IconArrowPointToRight"];
            fontImageSource.Color = (Color)Application.Current.Resources["DefaultColor"];
            arrowImage.Source = fontImageSource;
            rowLayout.Children.Add(arrowImage);

            result.View = rowLayout;
            return result;
        }
    }
}
