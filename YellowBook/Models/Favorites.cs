using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Xamarin.Forms;
using Yellowbook.Services;

namespace Yellowbook.Models
{
	/// <summary>
	/// The munition ids the user starred, kept as JSON in a file in the app folder so that they
	/// survive a restart.
	/// </summary>
	public class Favorites
	{
		static Favorites instance;
		private readonly string filePath;
		private readonly List<int> ids;

		public static Favorites Instance()
		{
			if(instance == null){
				instance = new Favorites();
			}
			return instance;
		}

		private Favorites()
		{
			filePath = Path.Combine(DependencyService.Get<IFileHelper>().GetAppDirectory(), "favorites.json");
			ids = File.Exists(filePath) ? JsonConvert.DeserializeObject<List<int>>(File.ReadAllText(filePath)) : new List<int>();
		}

		public int[] FavoriteArray
		{
			get { return ids.ToArray(); }
		}

		public void ToggleFavorite(int id)
		{
			if(!ids.Remove(id)){
				ids.Add(id);
			}
			File.WriteAllText(filePath, JsonConvert.SerializeObject(ids));
		}

		public bool IsFavorite(int id)
		{
			return ids.Contains(id);
		}
	}
}
