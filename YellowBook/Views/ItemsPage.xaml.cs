using System;

using Xamarin.Forms;

using Yellowbook.Models;
using Yellowbook.Services;
using Yellowbook.ViewModels;
using Xamarin.Essentials;
using System.Threading.Tasks;

namespace Yellowbook.Views
{
    public partial class ItemsPage : ContentPage
    {
        readonly ItemsViewModel _viewModel;
        Task task;

        readonly int timeDelay = 1000;

        /// <summary>
        /// Leaves _viewModel null, so OnAppearing would throw on this page.
        /// </summary>
        public ItemsPage()
        {            
            InitializeComponent();
        }

        public ItemsPage(bool isFavorites)
        {
            timeDelay = 1000;
            InitializeComponent();

            BindingContext = _viewModel = new ItemsViewModel(isFavorites, Navigation);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            _viewModel.OnAppearing();
            // Reloads the list on every appearance, e.g. after returning from an opened entry.
            await _viewModel.ExecuteLoadItemsCommand();
        }

        void OnSearchTextChanged(object sender, EventArgs e)
        {
            if (task == null || task.IsCompleted)
            {
                // Only one delayed search runs at a time; keystrokes meanwhile start no new task,
                // but the text is read after the delay, and the search runs again while the text
                // has changed since it was read.
                task = Task.Run(async () =>
                {
                    string text;
                    do
                    {
                        await Task.Delay(timeDelay);
                        _viewModel.SearchText = text = SearchItemsBar.Text;
                        await _viewModel.PerformSearch();
                    } while (text != SearchItemsBar.Text);
                });
            }
        }

    }
}
