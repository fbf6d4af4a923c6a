using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using YellowBook.Views;
using Yellowbook.Services;
using Yellowbook.Models;

namespace Yellowbook
{
	public partial class App : Application
	{
		static Database database;
		/// <summary>
		/// Opened on first access with the path from the platform-registered IDatabaseConnection;
		/// later reads reuse that same instance.
		/// </summary>
		public static Database Database{
			get{
				if(database == null){
					database = new Database(DependencyService.Get <IDatabaseConnection>().DbPath());
				}
				return database;
			}
		}

		public App()
		{
			InitializeComponent();

			MainPage = new MainPage();
		}

		protected override void OnStart()
		{
			// Handle when your app starts
		}

		protected override void OnSleep()
		{
			// Handle when your app sleeps
		}

		protected override void OnResume()
		{
			// Handle when your app resumes
		}
	}
}
