/*
 * Builds an Android send intent with recipients, copies, subject and plain and HTML bodies, then
 * starts it from the current activity so a mail app can take over; the assembly attribute
 * registers it as the Xamarin.Forms dependency for IEmailService.
 */
using System.Collections.Generic;
using Xamarin.Essentials;
using Yellowbook.Services;
using Intent = Android.Content.Intent;
using Android.App;

[assembly: Xamarin.Forms.Dependency(typeof(Droid.Services.EmailService))]
namespace Droid.Services
{
    public class EmailService : IEmailService
    {
        void IEmailService.CreateEmail(List<string> emailAddresses, List<string> ccs, string subject, string body, string htmlBody)
        {
            var emailIntent = new Intent(Intent.ActionSend);
            // A null list makes the comparison false, so the extra is simply left off.
            if(emailAddresses?.Count > 0)
            {
                emailIntent.PutExtra(Intent.ExtraEmail, emailAddresses.ToArray());
            }
            if(ccs?.Count > 0)
            {
                emailIntent.PutExtra(Intent.ExtraCc, ccs.ToArray());
            }
            emailIntent.PutExtra(Intent.ExtraSubject, subject);
            emailIntent.PutExtra(Intent.ExtraText, body);
            emailIntent.PutExtra(Intent.ExtraHtmlText, htmlBody);
            // The message/rfc822 type limits the handlers offered to email apps.
            emailIntent.SetType("message/rfc822");
            Platform.CurrentActivity.StartActivity(emailIntent);
        }
    }
}
