using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Yellowbook.ViewModels;

namespace Yellowbook.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ContactUsPage : ContentPage
	{
		public ContactUsPage()
		{
			InitializeComponent();
		}

		async void Send_Clicked(object sender, EventArgs e)
		{
			var to = "support@helpdesk.example";
			var subject = "Ammo Help";
			var body = emailEditor.Text;
			// Only the body is escaped, so address and subject must stay URI-safe; null text gives
			// an empty body.
			// The editor is cleared only once the mail opens; a failure keeps the text and is shown.
			try
			{
				await Launcher.OpenAsync(new Uri("mailto:" + to + "?subject=" + subject + "&body=" + Uri.EscapeDataString(body ?? "")));
				emailEditor.Text = "";
			}
			catch (Exception ex)
			{
				await DisplayAlert(Title, ex.Message, "OK");
			}
		}
	}
}
