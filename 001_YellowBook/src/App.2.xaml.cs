using Yellowbook.Services;
using Yellowbook.Views;
using Xamarin.Forms;
using System.IO;
using Yellowbook;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace Yellowbook
{
    public partial class App : Application
    {

        public App()
        {
            // The app folder is created before the database step below, which may place its file
            // in that folder.
            this.CreateExportDirectory();

            InitializeComponent();

        //create db if not exists
             ManualPopulate.TryToCreateDB();

        }

        private void CreateExportDirectory()
            {
            // Directory.CreateDirectory also creates missing parent folders.
            var appDirectory = DependencyService.Get<IFileHelper>().GetAppDirectory();
            if (!Directory.Exists(appDirectory))
            {
                Directory.CreateDirectory(appDirectory);
            }
        }

        protected override void OnStart()
        {
        }
    }
}
