// The phone's screen as text, and the user's touches: what is shown on the top page (titles, labels,
// entries, buttons, list items, web view addresses) and tapping, typing, picking and going back on it.
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Syncfusion.Maui.Picker;

namespace PhoneHost
{
    public static class Screen
    {
        /// <summary>The page on top: the newest modal (popups too), else the window's page down through its navigation.</summary>
        public static Page Top(Window window)
        {
            var page = window.Navigation.ModalStack.LastOrDefault() ?? window.Page;
            while (true)
            {
                switch (page)
                {
                    case NavigationPage navigation when navigation.CurrentPage != null: page = navigation.CurrentPage; break;
                    case Shell shell when shell.CurrentPage != null: page = shell.CurrentPage; break;
                    case TabbedPage tabs when tabs.CurrentPage != null: page = tabs.CurrentPage; break;
                    case FlyoutPage flyout when flyout.Detail != null: page = flyout.Detail; break;
                    default: return page;
                }
            }
        }

        public static string Show(Window window)
        {
            var text = new StringBuilder();
            var page = Top(window);
            if (page == null)
                return "(no page)";
            text.AppendLine($"[{page.GetType().Name}] {page.Title}".TrimEnd());
            foreach (var item in page.ToolbarItems)
                text.AppendLine($"  [toolbar '{(string.IsNullOrEmpty(item.Text) ? ImageName(item.IconImageSource) : item.Text)}']");
            Write(page, text, 1);
            return text.ToString();
        }

        private static void Write(Element element, StringBuilder text, int depth)
        {
            foreach (var child in Children(element))
            {
                if (child is VisualElement { IsVisible: false })
                    continue;
                var line = Describe(child);
                if (line != null)
                    text.Append(' ', depth * 2).AppendLine(line);
                Write(child, text, line != null ? depth + 1 : depth);
            }
        }

        private static string Describe(Element element) => element switch
        {
            Label label => Quote(TextOf(label)),
            Button button => $"[Button '{(string.IsNullOrEmpty(button.Text) ? ImageName(button.ImageSource) : button.Text)}'{(button.IsEnabled ? "" : " disabled")}]",
            ImageButton image => $"[Button '{ImageName(image.Source)}']",
            Entry entry => $"[Entry '{entry.Text}' placeholder '{entry.Placeholder}']",
            Editor editor => $"[Editor '{editor.Text}' placeholder '{editor.Placeholder}']",
            SearchBar search => $"[Search '{search.Text}' placeholder '{search.Placeholder}']",
            CheckBox check => $"[{(check.IsChecked ? "x" : " ")}]",
            Switch toggle => $"[switch {(toggle.IsToggled ? "on" : "off")}{(toggle.IsEnabled ? "" : " disabled")}]",
            SfPicker wheels => $"[SfPicker '{wheels.HeaderView?.Text}': {string.Join(", ", Chosen(wheels))}] wheels: {string.Join(" / ", Wheels(wheels).Select(w => string.Join(" | ", w.Cast<object>())))}{(wheels.FooterView?.ShowOkButton == true ? " [Button 'OK'] [Button 'Cancel']" : "")}",
            Picker picker => $"[Picker '{picker.Title}': {Items(picker).ElementAtOrDefault(picker.SelectedIndex)}] items: {string.Join(" | ", Items(picker))}",
            DatePicker date => $"[Date {date.Date:d}]",
            TimePicker time => $"[Time {time.Time}]",
            WebView web => $"[WebView {(web.Source as UrlWebViewSource)?.Url ?? PlainText((web.Source as HtmlWebViewSource)?.Html)}]",
            ActivityIndicator { IsRunning: true } => "[busy]",
            Image { Source: StreamImageSource } => "[picture]",
            Image { Source: UriImageSource address } => $"[image {address.Uri?.OriginalString}]",
            Image { Source: FontImageSource icon } => $"[icon '{IconName(icon)}']",
            _ when element.GetType().Namespace?.StartsWith("Microsoft.Maui") == false && element is View view
                => $"<{element.GetType().Name}>{Shown(element)}{(HasTap(view) ? " (tap)" : "")}",
            View view when HasTap(view) => "(tap)",
            _ => null,
        };

        // What a control draws: a chart's series points (x=y), a document viewer's page count.
        private static string Shown(Element element) => element switch
        {
            Syncfusion.Maui.Charts.SfCartesianChart chart => string.Concat(chart.Series.Select(s => $" series '{s.Label}': {string.Join(" | ", Points(s))}")),
            _ => element.GetType().GetProperty("PageCount")?.GetValue(element) is int count ? $" pages: {count}" : "",
        };

        // x=y of each item, by the series' binding paths (a series without them draws no point: "?").
        private static IEnumerable<string> Points(Syncfusion.Maui.Charts.ChartSeries series) =>
            (series.ItemsSource as IEnumerable)?.Cast<object>().Select(p => series.XBindingPath == null || series.YBindingPath == null ? "?"
                : $"{Value(p, series.XBindingPath)}={Value(p, series.YBindingPath)}") ?? Enumerable.Empty<string>();

        private static object Value(object item, string path) =>
            path?.Split('.').Aggregate(item, (value, name) => value?.GetType().GetProperty(name)?.GetValue(value));

        // A picker's items as it shows them: by its ItemDisplayBinding's path where it has one.
        private static List<string> Items(Picker picker) => picker.ItemsSource is IList source && picker.ItemDisplayBinding is Binding { Path: { Length: > 0 } path }
            ? source.Cast<object>().Select(i => Value(i, path)?.ToString()).ToList()
            : picker.GetItemsAsArray().ToList();

        // A Syncfusion picker's wheels (the stand-in's own layout of its columns) and the value chosen on each.
        [UnsafeAccessor(UnsafeAccessorKind.Method, Name = "Wheels")]
        private static extern List<IList> Wheels(SfPicker picker);

        private static IList<object> Chosen(SfPicker picker) => picker.SelectedItem as IList<object> ?? Array.Empty<object>();

        // A page given as HTML, by the text it shows.
        private static string PlainText(string html) => html == null ? null
            : Regex.Replace(Regex.Replace(html, "<(script|style)[^>]*>.*?</\\1>|<[^>]+>", " ", RegexOptions.Singleline), "\\s+", " ").Trim();

        private static string Quote(string text) => string.IsNullOrEmpty(text) ? null : $"\"{text}\"";

        private static string TextOf(Label label) => label.FormattedText != null
            ? string.Concat(label.FormattedText.Spans.Select(s => s.Text))
            : label.Text;

        // One tap: what a double tap does is not reached by `tap`.
        private static bool HasTap(View view) => Taps(view).Any();

        private static IEnumerable<TapGestureRecognizer> Taps(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Where(t => t.NumberOfTapsRequired == 1);

        /// <summary>What a view shows inside it, with the items of lists made into views as a phone would.</summary>
        public static IEnumerable<Element> Children(Element element)
        {
            switch (element)
            {
                case ListView list:
                    return ((ITemplatedItemsView<Cell>)list).TemplatedItems.Cast<Element>().Prepend(((IListViewController)list).HeaderElement).Where(e => e != null).ToList();
                case ViewCell cell:
                    return cell.View == null ? Array.Empty<Element>() : new[] { cell.View };
                case ItemsView items:
                    return Realize(items);
            }
            return element is IVisualTreeElement tree
                ? tree.GetVisualChildren().OfType<Element>().ToList()
                : Array.Empty<Element>();
        }

        private static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> realized = new();

        private static List<Element> Realize(ItemsView items)
        {
            var views = realized.GetOrCreateValue(items);
            var shown = new List<Element>();
            var source = items.ItemsSource?.Cast<object>().ToList() ?? new();
            foreach (var item in source)
            {
                if (!views.TryGetValue(item, out var view))
                {
                    var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
                    view = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
                    view.BindingContext = item;
                    items.AddLogicalChild(view);
                    views[item] = view;
                }
                shown.Add(view);
            }
            if (source.Count == 0 && items.EmptyView is View empty)
                shown.Add(empty);
            return shown;
        }

        public static IEnumerable<Element> All(Element root)
        {
            foreach (var child in Children(root))
            {
                if (child is VisualElement { IsVisible: false })
                    continue;
                yield return child;
                foreach (var below in All(child))
                    yield return below;
            }
        }

        private static bool Shows(Element element, string text) => element switch
        {
            Label label => string.Equals(TextOf(label)?.Trim(), text, StringComparison.OrdinalIgnoreCase),
            // a button without text inside an input layout is tapped by the layout's hint
            Button button => string.Equals(button.Text?.Trim(), text, StringComparison.OrdinalIgnoreCase) || ShowsImage(button.ImageSource, text)
                || string.IsNullOrEmpty(button.Text) && string.Equals(Hint(button), text, StringComparison.OrdinalIgnoreCase),
            // A read-only entry (a drop-down's box) is tapped by the text it shows, or by its input layout's hint.
            Entry { IsReadOnly: true } entry => string.Equals(entry.Text?.Trim(), text, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Hint(entry), text, StringComparison.OrdinalIgnoreCase),
            Image image => ShowsImage(image.Source, text),
            ImageButton image => ShowsImage(image.Source, text),
            _ => false,
        };

        // An image file by its name in any case, a font icon by its key in the key's own case.
        private static bool ShowsImage(ImageSource source, string text) =>
            source is FileImageSource file ? string.Equals(file.File, text, StringComparison.OrdinalIgnoreCase) : source is FontImageSource && ImageName(source) == text;

        private static string ImageName(ImageSource source) => source switch
        {
            FileImageSource file => file.File,
            FontImageSource icon => IconName(icon),
            _ => null,
        };

        // A font icon is named by the app's resource key for its glyph (IconFeed, IconFriends...).
        private static string IconName(FontImageSource icon) =>
            Application.Current?.Resources.FirstOrDefault(r => r.Value is string glyph && glyph == icon.Glyph).Key ?? icon.Glyph;

        /// <summary>Taps what shows this text: a button, a toolbar item, or a label inside something tappable or a list item.</summary>
        public static void Tap(Window window, string text)
        {
            var page = Top(window);
            var toolbar = page.ToolbarItems.FirstOrDefault(t => string.Equals(t.Text, text, StringComparison.OrdinalIgnoreCase) || t.AutomationId == text || ShowsImage(t.IconImageSource, text));
            if (toolbar != null)
            {
                if (!toolbar.IsEnabled)
                    throw new InvalidOperationException($"'{text}' is disabled.");
                ((IMenuItemController)toolbar).Activate();
                return;
            }
            var matches = All(page).Where(e => Shows(e, text) || e.StyleId == text || e.AutomationId == text).ToList();
            // a Syncfusion picker's footer buttons
            if (matches.Count == 0 && All(page).OfType<SfPicker>().FirstOrDefault(p => p.FooterView?.ShowOkButton == true) is { } footer
                && (string.Equals(text, "OK", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "Cancel", StringComparison.OrdinalIgnoreCase)))
            {
                if (string.Equals(text, "OK", StringComparison.OrdinalIgnoreCase)) footer.PressOk(); else footer.PressCancel();
                return;
            }
            // a drop-down's box, or a button without text, before its input layout's hint label
            var target = matches.OfType<Entry>().FirstOrDefault() ?? matches.OfType<Button>().FirstOrDefault(b => string.IsNullOrEmpty(b.Text) && Hint(b) != null) ?? matches.FirstOrDefault()
                ?? throw new InvalidOperationException($"Nothing on the screen shows '{text}'.");
            // a label beside a switch in the same row of a grid, or in the same horizontal stack, flips that switch
            if (target is Label label && !HasTap(label) && SwitchBeside(label) is { } besideSwitch)
                target = besideSwitch;
            // a phone ignores a touch on a disabled control, or on anything inside a disabled one
            if (Disabled(target))
                throw new InvalidOperationException($"'{text}' is disabled.");
            if (target is Button button)
            {
                button.SendClicked();
                return;
            }
            if (target is ImageButton imageButton)
            {
                ((IButtonController)imageButton).SendClicked();
                return;
            }
            for (Element e = target; e != null && e != page; e = e.Parent)
            {
                switch (e)
                {
                    case CheckBox check: check.IsChecked = !check.IsChecked; return;
                    case Switch toggle: toggle.IsToggled = !toggle.IsToggled; return;
                    case View view when HasTap(view):
                        foreach (var tap in Taps(view).ToList())
                            typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic)!
                                .Invoke(tap, new object[] { view, null });
                        return;
                }
                if (Select(e))
                    return;
            }
            throw new InvalidOperationException($"'{text}' can't be tapped.");
        }

        private static bool Disabled(Element element)
        {
            for (var e = element; e != null; e = e.Parent)
                if (e is VisualElement { IsEnabled: false })
                    return true;
            return false;
        }

        private static Switch SwitchBeside(Label label) => label.Parent switch
        {
            Grid row => row.Children.OfType<Switch>().SingleOrDefault(t => row.GetRow(t) == row.GetRow(label)),
            StackLayout { Orientation: StackOrientation.Horizontal } or HorizontalStackLayout => ((Layout)label.Parent).Children.OfType<Switch>().SingleOrDefault(),
            _ => null,
        };

        /// <summary>Selects the list item that a view stands for, in whatever list shows it (ListView, CollectionView, or a list control with SelectedItem).</summary>
        private static bool Select(Element row)
        {
            var list = row.Parent;
            if (list is ListView listView && row is Cell cell)
            {
                var index = ((ITemplatedItemsView<Cell>)listView).TemplatedItems.GetGlobalIndexOfItem(cell.BindingContext);
                listView.NotifyRowTapped(index, cell);
                return true;
            }
            var selected = list?.GetType().GetProperty("SelectedItem");
            if (list != null && selected != null && list.GetType().GetProperty("ItemsSource")?.GetValue(list) is IEnumerable)
            {
                selected.SetValue(list, row.BindingContext);
                return true;
            }
            return false;
        }

        /// <summary>Types text into the entry with this placeholder or name, then completes it.</summary>
        public static void Type(Window window, string placeholderOrName, string text)
        {
            var input = All(Top(window)).OfType<InputView>().FirstOrDefault(v =>
                    string.Equals(v.Placeholder, placeholderOrName, StringComparison.OrdinalIgnoreCase) || v.StyleId == placeholderOrName || v.AutomationId == placeholderOrName
                    // an entry inside an input layout (or in a drop-down inside one) is named by the layout's floating hint
                    || string.Equals(Hint(v), placeholderOrName, StringComparison.OrdinalIgnoreCase))
                // an entry with neither placeholder nor name, by the text it holds
                ?? All(Top(window)).OfType<InputView>().FirstOrDefault(v => string.Equals(v.Text, placeholderOrName, StringComparison.OrdinalIgnoreCase))
                ?? throw new InvalidOperationException($"No entry '{placeholderOrName}' on the screen.");
            input.Text = text;
            switch (input)
            {
                case Entry entry: entry.SendCompleted(); break;
                case SearchBar search: search.OnSearchButtonPressed(); break;
            }
        }

        private static string Hint(Element input)
        {
            for (var e = input.Parent; e != null; e = e.Parent)
                if (e.GetType().GetProperty("Hint")?.GetValue(e) is string hint)
                    return hint;
            return null;
        }

        /// <summary>Picks the item with this text in a picker or list on the screen (a date such as 2010-02-03: on the first
        /// date picker; a time such as 08:30: on the first time picker, 08:30 2 on the second).</summary>
        public static void Pick(Window window, string text)
        {
            var timeAndPicker = text.Split(' ');
            var number = 1;
            if (timeAndPicker.Length <= 2 && TimeSpan.TryParseExact(timeAndPicker[0], "h\\:mm", null, out var clock)
                && (timeAndPicker.Length == 1 || int.TryParse(timeAndPicker[1], out number))
                && All(Top(window)).OfType<TimePicker>().ElementAtOrDefault(number - 1) is { } timePicker)
            {
                timePicker.Time = clock;
                return;
            }
            foreach (var element in All(Top(window)))
            {
                if (element is DatePicker date && DateTime.TryParseExact(text, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out var day))
                {
                    date.Date = day;
                    return;
                }
                // a Syncfusion picker: the wheel showing that value turns to it, the others keep theirs
                if (element is SfPicker sfPicker && Wheels(sfPicker) is var wheels
                    && wheels.FindIndex(w => w.Cast<object>().Any(i => string.Equals(i?.ToString(), text, StringComparison.OrdinalIgnoreCase))) is var wheel and >= 0)
                {
                    var chosen = Chosen(sfPicker);
                    var indexes = wheels.Select((w, i) => w.IndexOf(i < chosen.Count ? chosen[i] : null)).ToArray();
                    indexes[wheel] = wheels[wheel].Cast<object>().ToList().FindIndex(i => string.Equals(i?.ToString(), text, StringComparison.OrdinalIgnoreCase));
                    sfPicker.Select(indexes);
                    return;
                }
                if (element is Picker picker)
                {
                    var index = Items(picker).FindIndex(i => string.Equals(i, text, StringComparison.OrdinalIgnoreCase));
                    if (index >= 0)
                    {
                        picker.SelectedIndex = index;
                        return;
                    }
                }
            }
            Tap(window, text);
        }

        /// <summary>The phone's back button.</summary>
        public static async Task Back(Window window)
        {
            var top = window.Navigation.ModalStack.LastOrDefault();
            if (top != null)
            {
                if (!top.SendBackButtonPressed())
                    await window.Navigation.PopModalAsync();
                return;
            }
            window.Page?.SendBackButtonPressed();
        }

        /// <summary>The web page shown navigates to this address, as a link or script on it would.</summary>
        public static void Web(Window window, string url)
        {
            var web = All(Top(window)).OfType<WebView>().FirstOrDefault() ?? throw new InvalidOperationException("No web view on the screen.");
            var controller = (IWebViewController)web;
            var from = (web.Source as UrlWebViewSource)?.Url;
            var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = from }, url);
            controller.SendNavigating(navigating);
            if (navigating.Cancel)
                return;
            web.Source = new UrlWebViewSource { Url = url };
            controller.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, web.Source, url, WebNavigationResult.Success));
        }
    }
}
