using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json;
using Xamarin.Forms;
using Yellowbook.Models;
using Yellowbook.Views;


namespace Yellowbook.ViewModels
{
	public class ItemsViewModel : BaseViewModel
	{
        // Indicates if the list is for the favorites page or the main search page.
        public bool FavoritesOnly { get; set; }

		private ObservableCollection<YBRecordView> items;
        private string searchText;
        public string SearchText
        {
            get
            {
                return searchText;
            }
            set
            {
                searchText = value;
                OnPropertyChanged(nameof(SearchText));
            }
        }
        public ObservableCollection<YBRecordView> Items
        {
            get { return items; }
            set
            {
                items = value;
                OnPropertyChanged(nameof(Items));
            }
        }

		private YBRecordView _selectedItem;

		public Command<YBRecordView> ItemTapped { get; }
        public Command ItemTresholdReachedCommand { get; set; }
        public ICommand ToggleFavoriteCommand { get; set; }


        public ItemsViewModel(bool isFavorites, INavigation navigation)
		{
            this.navigation = navigation;
            if (isFavorites)
            {
                Title = "Favorites";
                FavoritesOnly = true;
            }
            else
            {
                Title = "Search";
            }
            
            ItemTreshold = 5;

            ItemTresholdReachedCommand = new Command(async () => await ItemsTresholdReached());

			ItemTapped = new Command<YBRecordView>(OnItemSelected);

            ToggleFavoriteCommand = new Command(ToggleFavoriteItemCommand);
		}

		public void ToggleFavoriteItemCommand(object parameter)
		{
            int id = (int)parameter;
            Models.Favorites fav = Models.Favorites.Instance();
            fav.ToggleFavorite(id);
            // Assumes the toggled id is in Items; if it is not, item is null and the next line
            // throws.
            YBRecordView item = Items.Where(i => i.Item.MunitionId == id).FirstOrDefault();
            item.IsFavorite = fav.IsFavorite(id);
            // On the favorites page an item that is toggled can only have been a favourite, so it
            // leaves the list.
            if (FavoritesOnly)
            {
                Items.Remove(item);
            }
		}

		public async Task ExecuteLoadItemsCommand()
		{
            // An already loaded search list is kept on return to the page and only its favourite
            // flags are refreshed, but the favorites list reloads each time.
            if(Items != null && !FavoritesOnly)
            {
                // Check to see if the favorite list has changed, and update the favorites
                // values accordingly.
                Models.Favorites fav = Models.Favorites.Instance();
                foreach (var item in Items)
                {
                    if (item.IsFavorite != fav.IsFavorite(item.Item.MunitionId))
                    {
                        item.IsFavorite = fav.IsFavorite(item.Item.MunitionId);
                    }
                }
                return;
            }
            // Items is replaced before the busy check, so a call made while busy leaves the list
            // empty.
            Items = new ObservableCollection<YBRecordView>();
			if (IsBusy)
				return;
			IsBusy = true;
			await PopulateItems();
		}

        public void OnAppearing()
        {
            SelectedItem = null;
        }

		public YBRecordView SelectedItem
		{
			get => _selectedItem;
			set
			{
				SetProperty(ref _selectedItem, value);
				OnItemSelected(value);
			}
		}
        
        private INavigation navigation;
        bool tapDisabled = false;
        private async void OnItemSelected(YBRecordView item)
        {
            // tapDisabled stops a second tap from pushing another detail page while the first push
            // is still running.
            if(item == null || tapDisabled)
            {
                return;
            }
            tapDisabled = true;
            // This Newtonsoft JsonConvert gets around the internal exception we get occaisionally when sending large objects.
			string itemjson = JsonConvert.SerializeObject(item);

            // These two replaces prevent the router from unescaping the '#' and '&' symbols.
            itemjson = itemjson.Replace('#', '~');
            itemjson = itemjson.Replace('&', '^');
			ItemDetailViewModel vm = new ItemDetailViewModel();
            vm.ItemJsonStr = itemjson;
            await this.navigation.PushAsync(new ItemDetailPage(vm));
            // Cleared only after the push finishes, so an exception in PushAsync leaves taps
            // disabled.
            tapDisabled = false;
        }


        public int ItemTreshold
        {
			get => _itemTreshold;
			set => SetProperty(ref _itemTreshold, value);
        }
        private int _itemTreshold;

        /// <summary>
        /// This function handles the Xamarin.Forms.CollectionView's OnRemainingItemsThresholdReached
        /// event.
        /// </summary>
        private async Task ItemsTresholdReached()
        {
            // Shares IsBusy with search and load, so a threshold event during a running query is
            // dropped instead of queued.
            if (IsBusy)
                return;
            IsBusy = true;
            await PopulateItems();
        }

        public async Task PerformSearch()
        {
            if (IsBusy)
                return;
			IsBusy = true;
            Items = new ObservableCollection<YBRecordView>();
            await PopulateItems();
        }


        /// <summary>
        /// This function populates the Items collection of the ViewModel.
        /// Using this function allows us to add more elements to the collection
        /// after the first round of populating as we can keep track of the last
        /// index of added items.
        /// </summary>
        private async Task PopulateItems()
        {
            if(SearchText == null)
                SearchText = "";
            try
            {
                int numberOfItemsPerPage = 15;
                // Items.Count is the offset, so each call fetches the next page; with 30 items
                // loaded the query skips 30 and takes 15.
                var items = await App.Database.GetItemsAsync(Items.Count, SearchText, FavoritesOnly, numberOfItemsPerPage);

                // note that it is necessary to query the favorites for each item (as opposed to
                // simply having a favorites collection that we query here) because the underlying
                // favorites collection may change at any time without us knowing on the same
                // view instance if we hit the back button on the item detail view.
                Models.Favorites fav = Models.Favorites.Instance();
                foreach (var item in items)
                {
                    bool f = fav.IsFavorite(item.MunitionId);
                    Items.Add(new YBRecordView(item, f));
                }
                // If the number of items in this round is less than numberOfItemsPerPage, we have no more
                // items to load into the collection view, and the threshold is disabled by setting it
                // to -1.
                ItemTreshold = items.Count() < numberOfItemsPerPage ? -1 : 5;
            }
            catch (Exception ex)
            {
				System.Diagnostics.Debug.WriteLine(ex);
				Device.BeginInvokeOnMainThread(() => Application.Current.MainPage.DisplayAlert(Title, ex.Message, "OK"));
			}
            finally
            {
                IsBusy = false;
            }
        }


	}
}
