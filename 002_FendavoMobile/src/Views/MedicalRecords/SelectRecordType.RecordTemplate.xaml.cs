/*
 * Builds, in code, the view for one record-type item on the record-type selection page, and
 * resolves the styling resources it uses. LoadDataTemplate assembles a fixed tree: a 150-unit-high
 * grid holding a framed preview with a selection marker on top of it, and two text labels below.
 * Every data value comes from bindings on property names, so they resolve against whatever binding
 * context the returned view is given. FindResource is called while the tree is built, so each
 * colour, glyph and converter is read once at that moment.
 */
namespace Fendavo.Mobile.Views.MedicalRecords
{
    using System.Collections.Generic;
    using FFImageLoading.Maui;
    using global::Fendavo.Mobile.Components;
    using Microsoft.Maui;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Controls.Internals;
    using Microsoft.Maui.Graphics;

    public partial class SelectRecordType : CustomPageNew
    {
            /// <summary>
            /// Returns a new view tree on each call, so no controls are shared between items.
            /// </summary>
            private object LoadDataTemplate()
            {
                var templateRoot = new StackLayout();
                templateRoot.Margin = new Thickness(8);

                var optionsGrid = new Grid();
                // A single fixed 150-unit row; the frame and the selection layout both go into row
                // 0, column 0 and overlap.
                optionsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(150) });

                var optionsBorder = new Frame();
                Grid.SetRow(optionsBorder, 0);
                Grid.SetColumn(optionsBorder, 0);
                optionsBorder.Padding = new Thickness(2);
                // The frame's 2-unit padding over this background colour shows as a thin border
                // around the preview.
                optionsBorder.BackgroundColor = (Color)FindResource("BorderDefaultColor");
                optionsBorder.BorderColor = Colors.Transparent;
                optionsBorder.CornerRadius = 5f;
                optionsBorder.HasShadow = false;

                var borderContent = new StackLayout();
                borderContent.Spacing = 0;

                var previewImage = new CachedImage();
                previewImage.Aspect = Aspect.Fill;
                previewImage.HeightRequest = 150;
                previewImage.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("IsNoPreview", converter: (IValueConverter)FindResource("InverseBoolConverter")));
                previewImage.SetBinding(CachedImage.SourceProperty, new Binding("PreviewUri"));
                borderContent.Children.Add(previewImage);

                var noPreviewLayout = new StackLayout();
                noPreviewLayout.HeightRequest = 150;
                // The placeholder matches the image's 150 height, so the frame keeps the same size
                // with or without a preview.
                noPreviewLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsNoPreview"));

                var folderImage = new Image();
                folderImage.HeightRequest = 65;
                folderImage.VerticalOptions = LayoutOptions.CenterAndExpand;
                var folderIcon = new FontImageSource();
                ((IDynamicResourceHandler)folderIcon).SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");
                folderIcon.Glyph = (string)FindResource("IconRecordsNewFolder");
                folderIcon.Color = (Color)FindResource("DefaultColor");
                folderImage.Source = folderIcon;
                noPreviewLayout.Children.Add(folderImage);
                borderContent.Children.Add(noPreviewLayout);

                optionsBorder.Content = borderContent;
                optionsGrid.Children.Add(optionsBorder);

                // This layout is added to the grid after the frame, so it is drawn over the
                // preview.
                var selectionLayout = new StackLayout();
                Grid.SetRow(selectionLayout, 0);
                Grid.SetColumn(selectionLayout, 0);
                selectionLayout.Padding = new Thickness(15);
                selectionLayout.HorizontalOptions = LayoutOptions.EndAndExpand;
                // The whole marker is hidden unless IsSelectedPressed is true. Within it, Selected
                // chooses between the check and the empty circle.
                selectionLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelectedPressed"));
                selectionLayout.VerticalOptions = LayoutOptions.End;

                var checkedImage = new Image();
                checkedImage.HeightRequest = 20;
                checkedImage.HorizontalOptions = LayoutOptions.Center;
                checkedImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("Selected"));
                checkedImage.VerticalOptions = LayoutOptions.Center;
                var checkedIcon = new FontImageSource();
                ((IDynamicResourceHandler)checkedIcon).SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");
                checkedIcon.Glyph = (string)FindResource("IconCheck1");
                checkedIcon.Color = (Color)FindResource("PrimaryColor");
                checkedImage.Source = checkedIcon;
                selectionLayout.Children.Add(checkedImage);

                var uncheckedImage = new Image();
                uncheckedImage.HeightRequest = 20;
                uncheckedImage.HorizontalOptions = LayoutOptions.Center;
                uncheckedImage.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Selected", converter: (IValueConverter)FindResource("InverseBoolConverter")));
                uncheckedImage.VerticalOptions = LayoutOptions.Center;
                var uncheckedIcon = new FontImageSource();
                ((IDynamicResourceHandler)uncheckedIcon).SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");
                uncheckedIcon.Glyph = (string)FindResource("IconCircleEmpty");
                uncheckedIcon.Color = (Color)FindResource("TextDefaultColor");
                uncheckedImage.Source = uncheckedIcon;
                selectionLayout.Children.Add(uncheckedImage);

                optionsGrid.Children.Add(selectionLayout);
                templateRoot.Children.Add(optionsGrid);

                var textLayout = new StackLayout();
                textLayout.Margin = new Thickness(5, 2);
                textLayout.HorizontalOptions = LayoutOptions.StartAndExpand;
                textLayout.VerticalOptions = LayoutOptions.CenterAndExpand;

                var titleLabel = new Label();
                titleLabel.FontAttributes = FontAttributes.Bold;
                // The font family is a literal here rather than a resource, unlike the icon fonts.
                titleLabel.FontFamily = "Roboto, Regular";
                titleLabel.FontSize = 17;
                titleLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
                titleLabel.TextColor = (Color)FindResource("TextDefaultColor");
                titleLabel.VerticalTextAlignment = TextAlignment.Center;
                textLayout.Children.Add(titleLabel);

                var filesLabel = new Label();
                filesLabel.FontFamily = "Roboto, Regular";
                filesLabel.FontSize = 17;
                filesLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                // NumberOfFiles is bound straight to Text with no converter or format string, so
                // it shows as the bound value's string form.
                filesLabel.SetBinding(Label.TextProperty, new Binding("NumberOfFiles"));
                filesLabel.TextColor = (Color)FindResource("DefaultColor");
                filesLabel.VerticalTextAlignment = TextAlignment.Center;
                textLayout.Children.Add(filesLabel);

                templateRoot.Children.Add(textLayout);
                return templateRoot;
            }

            /// <summary>
            /// Looks up a resource key first in this page's Resources, then in the application's.
            /// The loop visits only this page, not any parent element. The caller casts the result,
            /// so a value of the wrong type throws InvalidCastException at the cast.
            /// </summary>
            private object FindResource(string key)
            {
                // The page's own resources win, before application
                // resources are checked.
                foreach (object parent in new object[] { this })
                {
                    if (parent is VisualElement element && element.Resources.TryGetValue(key, out object value))
                    {
                        return value;
                    }
                }

                // If the app has not started, so Application.Current is null, only page resources
                // can be found.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                {
                    return appValue;
                }

                // A missing key stops construction of the whole template, because no default value
                // is used.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
    }
}
