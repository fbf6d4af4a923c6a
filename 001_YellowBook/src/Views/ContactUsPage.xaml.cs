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

		void Send_Clicked(object sender, EventArgs e)
		{
			var to = "support@helpdesk.example";
			var subject = "Ammo Help";
			var body = emailEditor.Text;
			// Only the body is escaped, so address and subject must stay URI-safe; null text gives
			// an empty body.
			Launcher.OpenAsync(new Uri("mailto:" + to + "?subject=" + subject + "&body=" + Uri.EscapeDataString(body ?? "")));
			emailEditor.Text = "";
		}
	}
}
