/*
 * Sets up the app at launch: makes sure the app directory exists, loads the XAML, tries to create
 * the database, then shows the tabbed main page. The database is one shared static instance, built
 * on first use from the platform's path.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using YellowBook.Views;
using Yellowbook.Services;
using Yellowbook.Models;
using System.IO;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace Yellowbook
{
	public partial class App : Application
	{
		static Database database;
		public static Database Database{
			get{
				if(database == null){
					// The path comes from the platform's IDatabaseConnection; later reads return
					// this same object.
					database = new Database(DependencyService.Get <IDatabaseConnection>().DbPath());
				}
				return database;
			}
		}

		public App()
		{
			this.CreateExportDirectory();

			InitializeComponent();

			//create db if not exists
			ManualPopulate.TryToCreateDB();

			MainPage = new MainPage();
		}

		private void CreateExportDirectory()
		{
			var appDirectory = DependencyService.Get<IFileHelper>().GetAppDirectory();
			if (!Directory.Exists(appDirectory))
			{
				Directory.CreateDirectory(appDirectory);
			}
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
