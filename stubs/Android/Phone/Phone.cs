// Stand-in for the phone itself (there is no Android device or emulator here): compiled into the
// head as its Main, it starts the activity marked MainLauncher, shows the app's current page as
// text and takes typed commands in place of touches (README: "The phone").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Xamarin.Forms;
using Yellowbook.ViewModels;

namespace StandIn
{
    public class Phone
    {
        readonly List<Action> taps = new List<Action>();
        Page shown;

        static Phone()
        {
            Activity.Started += intent => Console.WriteLine("opens: " + intent);
        }

        public static void Main()
        {
            var phone = new Phone();
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                phone.Run(line);
        }

        public Phone()
        {
            var launcher = typeof(Phone).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            ((Activity)Activator.CreateInstance(launcher)).PerformCreate(new Android.OS.Bundle());
            Run("");
        }

        /// <summary>Carries out one command, then draws the screen and returns it.</summary>
        public string Run(string command)
        {
            var words = command.Trim().Split(new[] { ' ' }, 2);
            var page = Shown();
            try
            {
                switch (words[0])
                {
                    case "tab":
                        var tabs = (TabbedPage)Application.Current.MainPage;
                        tabs.CurrentPage = tabs.Children[int.Parse(words[1]) - 1];
                        break;
                    case "tap":
                        taps[int.Parse(words[1]) - 1]();
                        break;
                    case "type":
                        (Find<InputView>(page) ?? throw new FormatException()).Text = words.Length > 1 ? words[1] : "";
                        Thread.Sleep(1200);   // a user who stops typing waits for the search
                        break;
                    case "more":
                        var list = Find<ItemsView>(page) ?? throw new FormatException();
                        if (list.RemainingItemsThreshold != -1)
                            list.SendRemainingItemsThresholdReached();
                        break;
                    case "back":
                        if (page.Navigation.NavigationStack.Count > 1)
                            page.Navigation.PopAsync();
                        break;
                    case "":
                        break;
                    default:
                        throw new FormatException();
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentOutOfRangeException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("commands: tab N, tap N, type TEXT, more, back, quit");
            }
            // Work that the command started (a query, the search's pause) may still change the
            // page: draw until two draws 300 ms apart agree and the page's view model is not busy.
            string screen = null, last;
            bool busy;
            do
            {
                last = screen;
                Thread.Sleep(300);
                busy = (Shown().BindingContext as BaseViewModel)?.IsBusy == true;
                screen = TryDraw();
            } while (screen != last || busy);
            Console.Write(screen);
            return screen;
        }

        static Page Shown()
        {
            Page page = Application.Current.MainPage;
            while (page is IPageContainer<Page> container)
                page = container.CurrentPage;
            return page;
        }

        static T Find<T>(Element element) where T : Element
        {
            return element as T ?? ((IElementController)element).LogicalChildren.Select(Find<T>).FirstOrDefault(found => found != null);
        }

        string TryDraw()
        {
            try
            {
                // As Android's renderers do, a page that leaves the screen disappears and the one
                // that comes up appears.
                var page = Shown();
                if (page != shown)
                {
                    shown?.SendDisappearing();
                    shown = page;
                    page.SendAppearing();
                }
                taps.Clear();
                var tabs = (TabbedPage)Application.Current.MainPage;
                var text = new StringBuilder();
                text.AppendLine(string.Join("  ", tabs.Children.Select(tab => tab == tabs.CurrentPage ? "[" + tab.Title + "]" : tab.Title)));
                text.AppendLine("== " + page.Title + " ==");
                foreach (var line in Lines(page))
                    text.AppendLine(line);
                foreach (var item in page.ToolbarItems)
                    text.AppendLine(Tappable(((IMenuItemController)item).Activate) + item.Text);
                return text.ToString();
            }
            catch (InvalidOperationException e)   // a list changed while it was drawn
            {
                return e.Message;
            }
        }

        string Tappable(Action tap)
        {
            taps.Add(tap);
            return "(" + taps.Count + ") ";
        }

        List<string> Lines(Element element)
        {
            switch (element)
            {
                case Label label:
                    return string.IsNullOrEmpty(label.Text) ? new List<string>() : new List<string> { label.Text };
                case InputView input:
                    return new List<string> { "[" + input.Text + "]" };
                case ImageButton button:
                    return new List<string> { Tappable(button.SendClicked) + "<" + (button.Source as FileImageSource)?.File + ">" };
                case ItemsView list:
                    return Rows(list);
                case Grid grid:
                    return grid.Children.GroupBy(Grid.GetRow).OrderBy(row => row.Key)
                        .Select(row => string.Join("  ", row.SelectMany(Lines))).Where(line => line.Length > 0).ToList();
            }
            var tap = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            var number = tap == null ? null : Tappable(() => tap.SendTapped((View)element));
            var lines = ((IElementController)element).LogicalChildren.SelectMany(Lines).ToList();
            return number == null ? lines : new List<string> { number + string.Join(" / ", lines) };
        }

        /// <summary>Each row is drawn from the ItemTemplate, parented to the list so that its
        /// bindings resolve as on the phone.</summary>
        List<string> Rows(ItemsView list)
        {
            var rows = new List<string>();
            foreach (var item in (list.ItemsSource ?? new object[0]).Cast<object>().ToList())
            {
                var row = (View)list.ItemTemplate.CreateContent();
                row.BindingContext = item;
                row.Parent = list;
                rows.Add(string.Join("  ", Lines(row)));
            }
            return rows;
        }
    }
}
