/*
 * Builds the three tabs in order: Search, Favorites and Contact Us. Each tab is wrapped in its own
 * navigation stack. Search and Favorites are both ItemsPage, told apart only by the boolean passed
 * in. Only iOS gets tab icons.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Yellowbook.ViewModels;
using Yellowbook.Views;

namespace YellowBook.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MainPage : TabbedPage
	{
		/// <summary>
		/// Moves from 0 to 1 at most, so the Android branch below runs once.
		/// </summary>
		int favoriteTabCount = 0;
		public MainPage()
		{
			InitializeComponent();
			var searchPage = new NavigationPage(new Yellowbook.Views.ItemsPage(false));
            if (Device.RuntimePlatform == Device.iOS)
            {
                searchPage.IconImageSource = "tabbar_search";
            }
            searchPage.Title = "Search";
			Children.Add(searchPage);
			var favoritePage = new NavigationPage(new Yellowbook.Views.ItemsPage(true));
            if (Device.RuntimePlatform == Device.iOS)
            {
                favoritePage.IconImageSource = "tabbar_favorites";
            }
            favoritePage.Title = "Favorites";
			Children.Add(favoritePage);
			var contactPage = new NavigationPage(new Yellowbook.Views.ContactUsPage());
            if (Device.RuntimePlatform == Device.iOS)
            {
                contactPage.IconImageSource = "tabbar_contactus";
            }
            contactPage.Title = "Contact Us";
			Children.Add(contactPage);
		}
		protected override void OnCurrentPageChanged()
		{
			base.OnCurrentPageChanged();
			if(Device.RuntimePlatform == Device.Android)
			{
				// Matches the title set in the constructor, so renaming that tab stops this branch
				// from running.
				if(favoriteTabCount == 0 && CurrentPage.Title == "Favorites")
				{
					favoriteTabCount++;
					// The cast throws if this tab is not a NavigationPage whose root binds an
					// ItemsViewModel.
					var viewModel = (ItemsViewModel)((NavigationPage)CurrentPage).RootPage.BindingContext;
				}
			}
		}
	}
}
