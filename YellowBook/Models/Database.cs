/*
 * Serves paged, filtered munition records and each record's linked hazard notes from one shared
 * async SQLite connection. Item maps rows of MunitionsHazardClass, and HazardNote maps rows of
 * Notes. HazardClassToNotes pairs a MunitionId with a NoteId, and the notes query joins through
 * it. The listing reads the shared Favorites singleton when results are limited to favorites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SQLite;

namespace Yellowbook.Models
{
	public class Database
	{
		private readonly SQLiteAsyncConnection _database;

		public Database(string dbPath)
		{
			_database = new SQLiteAsyncConnection(dbPath, true);
		}

		/// <summary>
		/// The search text must not be null, because it is lowercased first. It matches as a
		/// lowercase substring of any of five text columns. Results are ordered by SortOrder and
		/// paged by skip and take. For example, lastIndex 30 with 15 per page returns the 31st to
		/// 45th matches.
		/// </summary>
		public async Task<List<Item>> GetItemsAsync(int lastIndex = 0, string searchText = "", bool isFavoriteOnly = false, int numberOfItemsPerPage = 15)
		{
			Favorites favorites = Favorites.Instance();
            searchText = searchText.ToLower();
			return await _database.Table<Item>().Where(x => ((x.DODIC.ToLower().Contains(searchText)
                                                            || x.NSN.ToLower().Contains(searchText)
                                                            || x.Nomenclature.ToLower().Contains(searchText)
                                                            || x.UNO_SerialNo.ToLower().Contains(searchText)
                                                            || x.HC_DIV_SCG.ToLower().Contains(searchText)))
																							&& (!isFavoriteOnly || favorites.FavoriteArray.Contains(x.MunitionId)))
							.OrderBy(x => x.SortOrder)
								.Skip(lastIndex)
									.Take(numberOfItemsPerPage).ToListAsync();
		}

		public Task<List<HazardNote>> GetHazardNotesAsync(int id = -1)
		{
			// The single placeholder is bound to id. The query returns the notes whose NoteId is
			// linked to that munition.
			string query = "Select NoteId, Note from Notes where NoteId in (Select NoteId from HazardClassToNotes where MunitionId=?)";
			return _database.QueryAsync<HazardNote>(query, id);
		}
	}

	[Table("MunitionsHazardClass")]
	public class Item
	{
		public int MunitionId { get; set; }

		public string DODIC { get; set; }

		public string NSN { get; set; }

		public string Nomenclature { get; set; }

		public string HC_DIV_SCG { get; set; }

		public string NOTES { get; set; }

		public string UNO_SerialNo { get; set; }

		public string CIIC { get; set; }

		public string NEW_QDLB { get; set; }

		public string NEW_QDKG { get; set; }

		public int SortOrder { get; set; }
	}

	[Table("Notes")]
	public class HazardNote
	{
		public int NoteId { get; set; }

		public string Note { get; set; }
	}

	[Table("HazardClassToNotes")]
	public class HazardClassToNotes
	{
		public int MunitionId { get; set; }

		public int NoteId { get; set; }
	}
}
