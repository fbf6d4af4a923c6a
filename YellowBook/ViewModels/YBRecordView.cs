using System.Collections.Generic;
using System.Linq;
using Yellowbook.Models;

namespace Yellowbook.ViewModels
{
    /// <summary>
    /// One record as the lists and the detail page show it. Newtonsoft JSON builds it again
    /// through the constructor, whose parameter names match the properties.
    /// </summary>
    public class YBRecordView : BaseViewModel
    {
        public YBRecordView(Item item, bool isFavorite)
        {
            Item = item;
            IsFavorite = isFavorite;
        }

        public Item Item { get; set; }

        private bool isFavorite;
        public bool IsFavorite
        {
            get { return isFavorite; }
            set
            {
                if (SetProperty(ref isFavorite, value))
                    OnPropertyChanged(nameof(ImageUri));
            }
        }

        public string ImageUri
        {
            get { return IsFavorite ? "star_selected.png" : "star_unselected.png"; }
        }

        public List<HazardNote> Notes { get; set; }

        public string NotesString
        {
            get { return Notes == null ? "" : string.Join("\n", Notes.Select(n => n.Note)); }
        }
    }
}
