/*
 * Builds the list rows for editing shortcuts: each row shows a remove icon, a cached image from
 * the item's IconUri and the item's Name. Removal is offered both through a destructive
 * context-menu item and by tapping the icon, and both paths call the same RemoveShortcutsCommand
 * with the row's item.
 */
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.ProjectPlus;

public partial class EditShortcuts : CustomPageNew
 {
   public EditShortcuts()
	{
		InitializeComponent();
	}
	
	private DataTemplate LoadDataTemplate()
	{
		return new DataTemplate(()=>
		{
			var cell = new ViewCell(); 
			var contextAction = new MenuItem() { Text = "Remove", IsDestructive = true};  
			// The command is looked up on currentPage's BindingContext, since inside the cell the
			// BindingContext is the row's item; the "." binding on the next line passes that item
			// as the parameter.
			contextAction.SetBinding(MenuItem.CommandProperty, new Binding("BindingContext.RemoveShortcutsCommand", source: currentPage));
			contextAction.SetBinding(MenuItem.CommandParameterProperty, ".");
			cell.ContextActions.Add(contextAction);

			var layout = new StackLayout {Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.Center, HeightRequest = 60, AutomationId="ConversationStackLayout", Margin = new Thickness(17,0,0,0)};
			
			var icon = new Image {HeightRequest = 25, WidthRequest = 25, Margin = new Thickness(5,0,2,0)};
			// The icon's font, glyph and color come from application resources, and the casts
			// throw if a key holds another type.
			FontImageSource source = new FontImageSource() {FontFamily = (string)Application.Current.Resources["FontIcons"], Glyph = (string)Application.Current.Resources["IconExclusion2"], Color = (Color)Application.Current.Resources["WarningColor"]};
			icon.Source = source;
			var tapGesture = new TapGestureRecognizer();
			tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.RemoveShortcutsCommand", source: currentPage));
			tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
			icon.GestureRecognizers.Add(tapGesture);
			layout.Children.Add(icon);
			
			var image = new FFImageLoading.Maui.CachedImage {HeightRequest = 30, WidthRequest = 30, Margin = new Thickness(7,0,2,0)};
			image.SetBinding(FFImageLoading.Maui.CachedImage.SourceProperty, "IconUri");
			layout.Children.Add(image);
			
			var label = new Label { FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)), Margin = new Thickness(7,0,0,0), WidthRequest = 220, VerticalOptions = LayoutOptions.CenterAndExpand};
 			label.SetBinding(Label.TextProperty, "Name"); 
			layout.Children.Add(label);

			cell.View = layout;
			return cell;
		});
	}
}
