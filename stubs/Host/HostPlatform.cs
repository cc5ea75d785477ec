// Stand-in for the phone platform: no Xamarin.Forms platform runs on Linux, so this class plays
// its part. It starts the app's own App, prints the page on top as numbered lines of text and
// carries out typed lines (tap, type, pick, back). It draws, measures and animates nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using MoneyFox;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class HostPlatform : IPlatformServices, ISystemResourcesProvider
    {
        private static HostPlatform current;
        private readonly List<Action<string>> actions = new List<Action<string>>();
        private readonly TextWriter output;
        private Page shownPage;

        public HostPlatform(string dataFile, TextWriter output)
        {
            this.output = output;
            Device.PlatformServices = this;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(this);
            if(current != null) MessagingCenter.Unsubscribe<Page, AlertArguments>(current, Page.AlertSignalName);
            current = this;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
            {
                this.output.WriteLine($"alert {alert.Title}: {alert.Message}");
                // Real platforms show a dialog and wait for the user's tap. This stub prints the
                // alert and answers at once, accepting whenever an accept button exists.
                alert.SetResult(alert.Accept != null);
            });
            App = new App(dataFile);
            App.MainPage.IsPlatformEnabled = true;
        }

        public App App { get; }

        public Shell Shell => (Shell)App.MainPage;

        /// <summary>
        ///     The top modal page, else the current page of the shown tab, created as a platform would.
        /// </summary>
        public Page TopPage
        {
            get
            {
                ShellSection section = Shell.CurrentItem.CurrentItem;
                return section.Navigation.ModalStack.LastOrDefault()
                       ?? section.Stack.LastOrDefault()
                       ?? ((IShellContentController)section.CurrentItem).GetOrCreateContent();
            }
        }

        /// <summary>
        ///     Prints the page on top, one numbered line per visible element, and returns that text.
        /// </summary>
        public string Show()
        {
            Page top = TopPage;
            if(top != shownPage)
            {
                shownPage?.SendDisappearing();
                shownPage = top;
                top.IsPlatformEnabled = true;
                top.SendAppearing();
            }

            actions.Clear();
            var screen = new StringBuilder();
            void Add(string line, Action<string> action)
            {
                actions.Add(action);
                // Icon-font glyphs (private use area) are shown by their code, e.g. \uF067.
                screen.AppendLine($"{actions.Count}. {Regex.Replace(line, "[\uE000-\uF8FF]", m => $"\\u{(int)m.Value[0]:X4}")}");
            }

            foreach(ToolbarItem item in top.ToolbarItems)
                Add("toolbar " + item.Text, _ => ((IMenuItemController)item).Activate());
            Walk(Shell.GetTitleView(top), null, Add);
            Walk(top, null, Add);
            if(top.Navigation.ModalStack.Count == 0)
            {
                foreach(ShellSection tab in Shell.CurrentItem.Items)
                    Add($"tab {tab.Title}{(tab == Shell.CurrentItem.CurrentItem ? " *" : "")}", _ => Shell.CurrentItem.CurrentItem = tab);
            }

            output.WriteLine(screen);
            return screen.ToString();
        }

        /// <summary>
        ///     "N" taps element N, "N text" types into it or picks with it, "back" closes the page on top.
        /// </summary>
        public void Do(string line)
        {
            try
            {
                INavigation navigation = Shell.CurrentItem.CurrentItem.Navigation;
                string[] words = line.Trim().Split(new[] { ' ' }, 2);
                if(words[0] == "back" && navigation.ModalStack.Count > 0) navigation.PopModalAsync();
                else if(words[0] == "back") navigation.PopAsync();
                else actions[int.Parse(words[0]) - 1]?.Invoke(words.Length > 1 ? words[1] : null);
            }
            catch(Exception exception)
            {
                output.WriteLine("error " + exception.Message);
            }
        }

        private static void Walk(Element element, Action<string> tap, Action<string, Action<string>> add)
        {
            if(element == null || element is VisualElement visual && !visual.IsVisible) return;
            if(element is View view)
            {
                foreach(TapGestureRecognizer gesture in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                    tap = _ => gesture.Command?.Execute(gesture.CommandParameter);
            }

            switch(element)
            {
                case Label label:
                    add((tap == null ? "label " : "link ") + label.Text, tap);
                    return;
                case Button button:
                    add("button " + button.Text, _ => ((IButtonController)button).SendClicked());
                    return;
                case Entry entry:
                    add($"entry {entry.Placeholder}: {entry.Text}", text => entry.Text = text);
                    return;
                case SearchBar searchBar:
                    add("search " + searchBar.Text, text =>
                    {
                        searchBar.Text = text;
                        ((ISearchBarController)searchBar).OnSearchButtonPressed();
                    });
                    return;
                case CheckBox checkBox:
                    add(checkBox.IsChecked ? "check [x]" : "check [ ]", _ => checkBox.IsChecked = !checkBox.IsChecked);
                    return;
                case Picker picker:
                    string items = string.Join(", ", picker.Items.Select((item, i) => $"{i + 1} {item}"));
                    add($"picker {picker.Title}: {(picker.SelectedIndex < 0 ? "" : picker.Items[picker.SelectedIndex])} ({items})",
                        text => picker.SelectedIndex = int.Parse(text) - 1);
                    return;
                case DatePicker datePicker:
                    add($"date {datePicker.Date:yyyy-MM-dd}", text => datePicker.Date = DateTime.Parse(text));
                    return;
                case SwipeView swipeView:
                    Walk(swipeView.Content, tap, add);
                    foreach(SwipeItem item in swipeView.RightItems.Concat(swipeView.LeftItems).OfType<SwipeItem>())
                        add("swipe " + item.Text, _ => ((IMenuItemController)item).Activate());
                    return;
                case ItemsView itemsView:
                    WalkItems(itemsView, add);
                    return;
                case ContentPage page:
                    Walk(page.Content, tap, add);
                    return;
            }

            foreach(Element child in ((IElementController)element).LogicalChildren)
                Walk(child, tap, add);
        }

        /// <summary>
        ///     Makes each item's view from its template, with group headers when grouped.
        /// </summary>
        private static void WalkItems(ItemsView itemsView, Action<string, Action<string>> add)
        {
            bool grouped = itemsView is GroupableItemsView groupable && groupable.IsGrouped;
            IEnumerable items = itemsView.ItemsSource ?? new object[0];
            foreach(object item in items)
            {
                if(!grouped)
                {
                    Walk(Create(itemsView.ItemTemplate, item, itemsView), null, add);
                    continue;
                }

                Walk(Create(((GroupableItemsView)itemsView).GroupHeaderTemplate, item, itemsView), null, add);
                foreach(object child in (IEnumerable)item)
                    Walk(Create(itemsView.ItemTemplate, child, itemsView), null, add);
            }

            if(!items.Cast<object>().Any() && itemsView.EmptyView is string emptyText) add("label " + emptyText, null);
        }

        private static Element Create(DataTemplate template, object item, Element parent)
        {
            if(template == null) return null;
            var view = (Element)template.CreateContent();
            view.Parent = parent;
            view.BindingContext = item;
            return view;
        }

        public bool IsInvokeRequired => false;

        /// <summary>
        /// Always light here, whereas platforms report the device's current theme.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => "Host";

        /// <summary>
        /// Runs the action at once on the calling thread, while platforms queue it on the UI
        /// thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        /// <summary>
        /// Gives a size made from the enum value, not the platform's font size for it.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 10 + 2 * (int)size;

        public Color GetNamedColor(string name) => Color.Default;

        /// <summary>
        /// Prints the address, where platforms open it in the matching app.
        /// </summary>
        public void OpenUriAction(Uri uri) => output.WriteLine("open " + uri.OriginalString);

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        /// <summary>
        /// Measures nothing and returns an empty size, unlike platforms, which measure the native
        /// view.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        public Ticker CreateTicker() => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        /// <summary>
        /// Throws here, while platforms call the callback at each interval until it returns false.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();
    }
}
