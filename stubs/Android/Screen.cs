// Stand-in for Xamarin.Forms.Platform.Android's platform and renderers: instead of drawing the
// pages it writes the visible one as text and carries out typed commands on it. Like the
// renderers it builds Shell content from its template when shown, marks shown pages
// platform-enabled, sends Appearing and Disappearing as pages come and go, shows alerts and
// waits for their answer, and raises taps through the same calls the renderers use.
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.OS;
using MediaManager;
using MediaManager.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Maps;

namespace Xamarin.Forms.Platform.Android
{
    public sealed class Screen
    {
        readonly global::Android.App.Activity activity;
        readonly Application application;
        readonly List<AlertArguments> alerts = new List<AlertArguments>();
        List<Page> shown = new List<Page>();
        List<Usable> usables = new List<Usable>();

        public static Screen Current { get; private set; }

        Screen(global::Android.App.Activity activity, Application application)
        {
            this.activity = activity;
            this.application = application;
        }

        internal static void Show(global::Android.App.Activity activity, Application application)
        {
            Current?.Close();
            var screen = new Screen(activity, application);
            Current = screen;
            MessagingCenter.Subscribe<Page, AlertArguments>(screen, Page.AlertSignalName, (page, args) =>
            {
                lock (screen.alerts) screen.alerts.Add(args);
            });
            Looper.MainLooper.AddIdleHandler(screen.OnIdle);
            screen.Sync();
        }

        public void Finish()
        {
            activity.Finish();
        }

        public void Close()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            Looper.MainLooper?.RemoveIdleHandler(OnIdle);
            if (Current == this)
                Current = null;
        }

        void OnIdle()
        {
            Sync();
        }

        /// <summary>
        /// Brings the pages on screen up to date with the app's navigation: creates Shell content,
        /// marks pages platform-enabled, sends Disappearing to pages that went and Appearing to
        /// the ones shown. True when anything changed.
        /// </summary>
        public bool Sync()
        {
            if (activity.IsFinishing)
                return false;

            var pages = Visible(true);
            bool changed = !pages.SequenceEqual(shown);

            // The Shell sends its own items' and pages' events; like Android's Shell renderer,
            // the screen sends none to the Shell itself.
            for (int i = shown.Count - 1; i >= 0; i--)
                if (!pages.Contains(shown[i]) && !(shown[i] is Shell))
                    Safe(shown[i].SendDisappearing);

            foreach (var page in pages)
            {
                var controller = (IVisualElementController)page;
                if (!controller.IsPlatformEnabled)
                {
                    controller.IsPlatformEnabled = true;
                    changed = true;
                }
                if (!(page is Shell))
                    Safe(page.SendAppearing);
            }

            shown = pages;
            return changed;
        }

        /// <summary>
        /// The Android back button: the top page (the last modal, else the main page) decides.
        /// </summary>
        public bool SendBackButtonPressed()
        {
            var modals = application.NavigationProxy.ModalStack;
            var root = modals.Count > 0 ? modals[modals.Count - 1] : application.MainPage;
            return root != null && root.SendBackButtonPressed();
        }

        /// <summary>
        /// Carries out one command line; answers a line to show the user, or null.
        /// </summary>
        public string Do(string command)
        {
            command = (command ?? "").Trim();
            if (command.Length == 0 || command == "show")
                return null;

            AlertArguments alert;
            lock (alerts) alert = alerts.FirstOrDefault();

            if (command == "yes" || command == "no" || command == "ok" || (command == "back" && alert != null))
            {
                if (alert == null)
                    return "no alert is open";
                lock (alerts) alerts.Remove(alert);
                alert.SetResult(command == "yes" || (command == "ok" && alert.Accept != null));
                return null;
            }
            if (alert != null)
                return "an alert is open: answer it with yes, no or ok";

            if (command == "back")
            {
                Safe(activity.OnBackPressed);
                return activity.IsFinishing ? "the app closed" : null;
            }

            int space = command.IndexOf(' ');
            string number = space < 0 ? command : command.Substring(0, space);
            if (!int.TryParse(number, out int n) || n < 1 || n > usables.Count)
                return "unknown command: " + command + " (N, N text, back, yes, no, ok, show, quit)";

            var usable = usables[n - 1];
            if (space < 0)
            {
                if (usable.Tap == null)
                    return n + " takes text: " + n + " <text>";
                Safe(usable.Tap);
                return null;
            }

            if (usable.Type == null)
                return n + " takes no text";
            string text = command.Substring(space + 1).Trim();
            if (text == "\"\"")
                text = "";
            string answer = null;
            Safe(() => answer = usable.Type(text));
            return answer;
        }

        /// <summary>
        /// The visible page as text; numbers every element that can be used.
        /// </summary>
        public string Render()
        {
            var pages = Visible(false);
            var output = new Output();

            var top = pages.FirstOrDefault(p => !(p is Shell) && !(p is NavigationPage)) ?? pages.LastOrDefault();
            // Only a Shell or a NavigationPage has a bar with the title and toolbar items, and
            // its page can hide it.
            bool navBar = top != null && (pages[0] is Shell ? Shell.GetNavBarIsVisible(top)
                : pages[0] is NavigationPage && NavigationPage.GetHasNavigationBar(top));
            if (navBar)
                output.Line("== " + Title(top) + " ==");

            foreach (var page in pages)
            {
                if (page is Shell shell)
                    ShellTabs(shell, output);
                else if (page is TabbedPage tabbed)
                    Tabs(tabbed, output);
            }

            if (navBar)
            {
                var items = pages.Skip(pages.IndexOf(top)).SelectMany(p => p.ToolbarItems).ToList();
                if (items.Count > 0)
                    output.Line("toolbar: " + string.Join(" | ", items.Select(item =>
                        "[" + output.Add(new Usable { Tap = () => { if (item.IsEnabled) ((IMenuItemController)item).Activate(); } }) + "] "
                        + (string.IsNullOrEmpty(item.Text) ? ImageName(item.IconImageSource) : item.Text))));
            }

            if (pages.LastOrDefault() is ContentPage content && content.Content != null)
                output.Walk(content.Content);

            lock (alerts)
            {
                var alert = alerts.FirstOrDefault();
                if (alert != null)
                    output.Line("ALERT: " + (string.IsNullOrEmpty(alert.Title) ? "" : alert.Title + ": ") + alert.Message
                        + " [" + (alert.Accept == null ? alert.Cancel : alert.Accept + "/" + alert.Cancel) + "]");
            }

            usables = output.Usables;
            return output.Text;
        }

        // The pages on screen, from the root down: the last modal page or the main page, then
        // the page each container shows.
        List<Page> Visible(bool create)
        {
            var pages = new List<Page>();
            var modals = application.NavigationProxy.ModalStack;
            Page page = modals.Count > 0 ? modals[modals.Count - 1] : application.MainPage;
            while (page != null)
            {
                pages.Add(page);
                page = Shown(page, create);
            }
            return pages;
        }

        static Page Shown(Page page, bool create)
        {
            switch (page)
            {
                case Shell shell:
                    var section = shell.CurrentItem?.CurrentItem;
                    if (section == null)
                        return null;
                    if (section.Stack.Count > 1)
                        return section.Stack[section.Stack.Count - 1];
                    if (section.CurrentItem == null)
                        return null;
                    var content = (IShellContentController)section.CurrentItem;
                    return create ? content.GetOrCreateContent() : content.Page;
                case FlyoutPage flyout:
                    return flyout.Detail;
                case IPageContainer<Page> container:
                    return container.CurrentPage;
            }
            return null;
        }

        string Title(Page page)
        {
            if (page != null)
            {
                var titleView = Shell.GetTitleView(page) ?? NavigationPage.GetTitleView(page);
                if (titleView != null)
                {
                    var texts = new List<string>();
                    Output.Labels(titleView, texts);
                    if (texts.Count > 0)
                        return string.Join(" ", texts);
                }
                if (!string.IsNullOrEmpty(page.Title))
                    return page.Title;
            }
            return activity.GetType().GetCustomAttribute<global::Android.App.ActivityAttribute>()?.Label ?? "";
        }

        static void ShellTabs(Shell shell, Output output)
        {
            var item = shell.CurrentItem;
            if (item == null)
                return;

            var itemController = (IShellItemController)item;
            if (itemController.ShowTabs)
                output.Line("tabs: " + string.Join(" | ", itemController.GetItems().Select(section =>
                    "[" + output.Add(new Usable
                    {
                        Tap = () =>
                        {
                            if (item.CurrentItem != section)
                                itemController.ProposeSection(section);
                            else if (section.Stack.Count > 1)
                                section.Navigation.PopToRootAsync();
                        }
                    }) + "] " + Mark(section.Title, section == item.CurrentItem))));

            var current = item.CurrentItem;
            if (current == null || current.Stack.Count > 1)
                return;
            var contents = ((IShellSectionController)current).GetItems();
            if (contents.Count > 1)
                output.Line("tabs: " + string.Join(" | ", contents.Select(content =>
                    "[" + output.Add(new Usable { Tap = () => current.CurrentItem = content }) + "] "
                    + Mark(content.Title, content == current.CurrentItem))));
        }

        static void Tabs(TabbedPage tabbed, Output output)
        {
            output.Line("tabs: " + string.Join(" | ", tabbed.Children.ToList().Select(child =>
                "[" + output.Add(new Usable { Tap = () => tabbed.CurrentPage = child }) + "] "
                + Mark(child.Title, child == tabbed.CurrentPage))));
        }

        static string Mark(string title, bool current)
        {
            return current ? "*" + title + "*" : title;
        }

        internal static string ImageName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file:
                    return string.IsNullOrEmpty(file.File) ? null : file.File;
                case UriImageSource uri when uri.Uri != null:
                    string name = System.IO.Path.GetFileName(uri.Uri.AbsolutePath);
                    return string.IsNullOrEmpty(name) ? uri.Uri.Host : name;
                case StreamImageSource _:
                    return "stream";
            }
            return null;
        }

        static void Safe(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("exception on the UI thread: " + ex);
            }
        }

        sealed class Usable
        {
            public Action Tap;
            public Func<string, string> Type;
        }

        // The lines of one screen and what its numbers do.
        sealed class Output
        {
            List<string> lines = new List<string>();

            public List<Usable> Usables { get; } = new List<Usable>();

            public string Text => string.Join("\n", lines) + "\n";

            public int Add(Usable usable)
            {
                Usables.Add(usable);
                return Usables.Count;
            }

            public void Line(string line)
            {
                lines.Add(line);
            }

            void AddText(string text)
            {
                text = Clean(text);
                if (text.Length > 0)
                    lines.Add(text);
            }

            public void Walk(Element element)
            {
                if (element is VisualElement visual && (!visual.IsVisible || visual.Opacity <= 0))
                    return;

                var view = element as View;
                var taps = view == null || view is Button ? null : view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                if (taps == null || taps.Count == 0)
                {
                    Draw(element);
                    return;
                }

                // A view with a tap gesture is one line: its number, then what it shows.
                int n = Add(new Usable { Tap = () => taps.ForEach(tap => tap.SendTapped(view)) });
                var outer = lines;
                lines = new List<string>();
                Draw(element);
                var inner = lines;
                lines = outer;
                lines.Add("[" + n + "] " + (inner.Count > 0 ? string.Join(" | ", inner.Select(OneLine)) : "(tap)"));
            }

            void Draw(Element element)
            {
                int n;
                switch (element)
                {
                    case Label label:
                        AddText(LabelText(label));
                        return;
                    case Button button:
                        // A tap sends only Clicked. On a device, the Android button renderer also
                        // sends Pressed and Released from the touch itself.
                        n = Add(new Usable { Tap = () => { if (button.IsEnabled) ((IButtonController)button).SendClicked(); } });
                        lines.Add("[" + n + "] button: " + Clean(button.Text) + (button.IsEnabled ? "" : " (disabled)"));
                        return;
                    case SearchBar search:
                        n = Add(new Usable
                        {
                            Tap = ((ISearchBarController)search).OnSearchButtonPressed,
                            Type = text => { search.Text = text; return null; }
                        });
                        lines.Add("[" + n + "] search: " + (string.IsNullOrEmpty(search.Text) ? "(" + search.Placeholder + ")" : search.Text));
                        return;
                    case Entry entry:
                        n = Add(new Usable
                        {
                            Tap = ((IEntryController)entry).SendCompleted,
                            Type = text => { entry.Text = text; return null; }
                        });
                        lines.Add("[" + n + "] entry: " + (string.IsNullOrEmpty(entry.Text) ? "(" + entry.Placeholder + ")"
                            : entry.IsPassword ? new string('*', entry.Text.Length) : entry.Text));
                        return;
                    case Editor editor:
                        n = Add(new Usable { Type = text => { editor.Text = text; return null; } });
                        lines.Add("[" + n + "] entry: " + (string.IsNullOrEmpty(editor.Text) ? "(" + editor.Placeholder + ")" : editor.Text));
                        return;
                    case Picker picker:
                        var choices = picker.Items.ToList();
                        n = Add(new Usable
                        {
                            Type = text =>
                            {
                                int index = choices.FindIndex(c => string.Equals(c, text, StringComparison.OrdinalIgnoreCase));
                                if (index < 0)
                                    return "no item \"" + text + "\" in that picker";
                                picker.SelectedIndex = index;
                                return null;
                            }
                        });
                        lines.Add("[" + n + "] picker: " + (picker.SelectedIndex >= 0 && picker.SelectedIndex < choices.Count ? choices[picker.SelectedIndex] : "-")
                            + " [" + string.Join(" | ", choices) + "]");
                        return;
                    case Image image:
                        var name = ImageName(image.Source);
                        if (name != null)
                            lines.Add("[image " + name + "]");
                        return;
                    case ImageButton imageButton:
                        // As with Button, only Clicked is sent, with no Pressed or Released.
                        n = Add(new Usable { Tap = () => { if (imageButton.IsEnabled) ((IButtonController)imageButton).SendClicked(); } });
                        lines.Add("[" + n + "] [image " + (ImageName(imageButton.Source) ?? "button") + "]");
                        return;
                    case ListView list:
                        Rows(list);
                        return;
                    case Map map:
                        // What the map shows: its centre and radius, and the user's dot.
                        if (map.VisibleRegion != null)
                            lines.Add(string.Format(CultureInfo.InvariantCulture, "map: {0:0.####},{1:0.####} {2:0.#} km{3}", map.VisibleRegion.Center.Latitude,
                                map.VisibleRegion.Center.Longitude, map.VisibleRegion.Radius.Kilometers, map.IsShowingUser ? ", you are here" : ""));
                        foreach (var pin in map.Pins.ToList())
                        {
                            n = Add(new Usable { Tap = () => pin.SendMarkerClick() });
                            lines.Add("[" + n + "] pin: " + pin.Label + (string.IsNullOrEmpty(pin.Address) ? "" : " - " + pin.Address));
                        }
                        return;
                    case VideoView _:
                        var player = CrossMediaManager.Current;
                        var item = player.Queue.Current;
                        lines.Add(player.State == MediaPlayerState.Playing && item != null
                            ? "video: playing " + item.Title + " " + item.MediaUri
                            : "video: stopped");
                        return;
                }

                foreach (var child in Children(element))
                    Walk(child);
            }

            void Rows(ListView list)
            {
                var controller = (IListViewController)list;
                if (controller.HeaderElement != null)
                    Walk(controller.HeaderElement);

                var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                if (list.IsGroupingEnabled)
                {
                    for (int g = 0; g < items.Count; g++)
                    {
                        var group = items.GetGroup(g);
                        string header = CellText(group.HeaderContent);
                        if (header.Length > 0)
                            lines.Add("-- " + header + " --");
                        for (int i = 0; i < group.Count; i++)
                            Row(list, group[i], g, i);
                    }
                }
                else
                {
                    for (int i = 0; i < items.Count; i++)
                        Row(list, items[i], -1, i);
                }

                if (controller.FooterElement != null)
                    Walk(controller.FooterElement);
            }

            void Row(ListView list, Cell cell, int group, int index)
            {
                if (cell is ViewCell viewCell && viewCell.View != null && !viewCell.View.IsVisible)
                    return;
                int n = Add(new Usable
                {
                    Tap = () =>
                    {
                        if (group >= 0)
                            list.NotifyRowTapped(group, index, cell);
                        else
                            list.NotifyRowTapped(index, cell);
                    }
                });
                lines.Add("[" + n + "] " + CellText(cell));
            }

            static string CellText(Cell cell)
            {
                var texts = new List<string>();
                switch (cell)
                {
                    case TextCell text:
                        texts.Add(Clean(text.Text));
                        texts.Add(Clean(text.Detail));
                        break;
                    case ViewCell view when view.View != null:
                        Labels(view.View, texts);
                        break;
                }
                return string.Join(" | ", texts.Where(t => t.Length > 0).Select(OneLine));
            }

            // The texts of the visible labels under an element, in screen order.
            public static void Labels(Element element, List<string> texts)
            {
                if (element is VisualElement visual && (!visual.IsVisible || visual.Opacity <= 0))
                    return;
                if (element is Label label)
                {
                    string text = Clean(LabelText(label));
                    if (text.Length > 0)
                        texts.Add(text);
                    return;
                }
                foreach (var child in Children(element))
                    Labels(child, texts);
            }

            static IEnumerable<Element> Children(Element element)
            {
                // A grid shows its children row by row, then column by column.
                if (element is Grid grid)
                    return grid.Children.Select((child, index) => new { child, index })
                        .OrderBy(c => Grid.GetRow(c.child)).ThenBy(c => Grid.GetColumn(c.child)).ThenBy(c => c.index)
                        .Select(c => (Element)c.child).ToList();
                return ((IElementController)element).LogicalChildren.ToList();
            }

            static string LabelText(Label label)
            {
                string text = label.FormattedText != null
                    ? string.Concat(label.FormattedText.Spans.Select(span => span.Text))
                    : label.Text;
                return TextTransformUtilites.GetTransformedText(text, label.TextTransform);
            }

            // Icon font glyphs (private use characters) draw no readable text.
            static string Clean(string text)
            {
                if (string.IsNullOrEmpty(text))
                    return "";
                var sb = new StringBuilder(text.Length);
                foreach (char c in text.Replace("\r\n", "\n").Replace('\r', '\n'))
                    if (c < '\uE000' || c > '\uF8FF')
                        sb.Append(c);
                return sb.ToString().Trim();
            }

            static string OneLine(string text)
            {
                return string.Join(" / ", text.Split('\n').Select(t => t.Trim()).Where(t => t.Length > 0));
            }
        }
    }
}
