/*
 * Holds the detail page's record and toggles its favorite state through the shared Favorites
 * singleton. The record is rebuilt from a JSON query parameter. Setting ItemJsonStr unescapes it,
 * turns '~' and '^' back into '#' and '&', and deserializes the record. It then loads the record's
 * hazard notes before raising the change notice and setting the title.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Yellowbook.Models;
using Yellowbook.Views;
using Newtonsoft.Json;

namespace Yellowbook.ViewModels
{
    [QueryProperty(nameof(ItemJsonStr), nameof(ItemJsonStr))]
    public class ItemDetailViewModel : BaseViewModel
    {
		public ICommand ToggleFavoriteCommand { get; set; }
        public YBRecordView Item { set; get; }
        private string itemJsonStr = "";
        public ItemDetailViewModel()
        {
            Item = new YBRecordView(null, false);   // prevents Item from being null and throwing errors.
            ToggleFavoriteCommand = new Command(ToggleFavoriteItemCommand);
        }

        public string ItemJsonStr
        {
            get { return itemJsonStr; }
            set
            {
                itemJsonStr = Uri.UnescapeDataString(value ?? string.Empty);

                // These two replaces prevent the router messing with the '#' and '&' symbols
                itemJsonStr = itemJsonStr.Replace('~', '#');
			    itemJsonStr = itemJsonStr.Replace('^', '&');


                Item = JsonConvert.DeserializeObject<YBRecordView>(itemJsonStr);
                // This waits synchronously for the notes linked to the record's MunitionId.
                Item.Notes = App.Database.GetHazardNotesAsync(Item.Item.MunitionId).Result;
                OnPropertyChanged(nameof(Item));
                Title = Item.Item?.DODIC;
            }
        }

        
		/// <summary>
		/// The parameter must be a boxed int MunitionId, or the cast throws. IsFavorite is read
		/// back after toggling, so it shows the stored state.
		/// </summary>
		public void ToggleFavoriteItemCommand(object parameter)
		{
            int id = (int)parameter;
            Models.Favorites fav = Models.Favorites.Instance();
            fav.ToggleFavorite(id);
            Item.IsFavorite = fav.IsFavorite(id);
		}
	}
}
