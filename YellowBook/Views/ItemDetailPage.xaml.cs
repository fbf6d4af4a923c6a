/*
 * Loads the page's XAML layout, then makes the caller's view model the source for its bindings.
 */
using Xamarin.Forms;
using Yellowbook.ViewModels;

namespace Yellowbook.Views
{
    public partial class ItemDetailPage : ContentPage
    {
        public ItemDetailPage(ItemDetailViewModel viewModel)
        {
            InitializeComponent();

            BindingContext = viewModel;
        }
    }
}
