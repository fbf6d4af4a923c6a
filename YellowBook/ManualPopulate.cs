using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using SQLite;
using Xamarin.Forms;
using Yellowbook.Models;
using Yellowbook.Services;

namespace Yellowbook
{
	/// <summary>
	/// Creates the database on first start and fills it from the data file embedded in this
	/// library (Data/YellowBook.json).
	/// </summary>
	public static class ManualPopulate
	{
		class Data
		{
			public List<Item> Items { get; set; }
			public List<HazardNote> Notes { get; set; }
			public List<HazardClassToNotes> Links { get; set; }
		}

		public static void TryToCreateDB()
		{
			using (var db = new SQLiteConnection(DependencyService.Get<IDatabaseConnection>().DbPath()))
			{
				// A database that already has its tables is left as it is.
				if (db.GetTableInfo("MunitionsHazardClass").Count > 0)
					return;

				Data data;
				using (var reader = new StreamReader(typeof(ManualPopulate).Assembly.GetManifestResourceStream("YellowBook.json")))
				{
					data = JsonConvert.DeserializeObject<Data>(reader.ReadToEnd());
				}
				db.RunInTransaction(() =>
				{
					db.CreateTable<Item>();
					db.CreateTable<HazardNote>();
					db.CreateTable<HazardClassToNotes>();
					db.InsertAll(data.Items);
					db.InsertAll(data.Notes);
					db.InsertAll(data.Links);
				});
			}
		}
	}
}
