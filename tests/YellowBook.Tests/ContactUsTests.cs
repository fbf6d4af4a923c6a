/*
 * Tests the Contact Us tab and the email service by reading the intents the phone prints as
 * "opens:" lines into Output. Each intent prints its action, data, type and extras in that order.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xunit;
using Yellowbook.Services;

namespace YellowBook.Tests
{
    public class ContactUsTests : PhoneTest
    {
        [Fact]
        public void SendOpensAMailWithTheEscapedCommentAndClearsIt()
        {
            var phone = Start();
            // Tab 3 is Contact Us; its screen shows the version and build read from the manifest.
            Assert.Contains("\nVersion 1.0 (1)\n", phone.Run("tab 3"));
            phone.Run("type a & b");

            // Tap 1 sends the comment, and the comment box must then be empty, drawn as [].
            Assert.Contains("\n[]\n", phone.Run("tap 1"));
            // The comment goes into the mailto body URI-escaped: the space becomes %20 and &
            // becomes %26, so it can't end the body early.
            Assert.Contains("opens: action=android.intent.action.VIEW data=mailto:support@helpdesk.example?subject=Ammo%20Help&body=a%20%26%20b type=\n", Output.ToString());
            // Sending again after the box was cleared gives an empty body.
            phone.Run("tap 1");

            Assert.Contains("opens: action=android.intent.action.VIEW data=mailto:support@helpdesk.example?subject=Ammo%20Help&body= type=\n", Output.ToString());
        }

        [Fact]
        public void EmailServiceStartsASendIntentLeavingOutEmptyRecipients()
        {
            Start();
            var email = DependencyService.Get<IEmailService>();

            email.CreateEmail(new List<string> { "a@example.com", "b@example.com" }, new List<string> { "c@example.com" }, "Subject", "Text", "<p>Html</p>");
            // An empty To list and a null CC list both leave out their extra, as the second
            // expected line shows.
            email.CreateEmail(new List<string>(), null, "Subject", "Text", "<p>Html</p>");

            Assert.Contains("opens: action=android.intent.action.SEND data= type=message/rfc822 android.intent.extra.EMAIL=[a@example.com, b@example.com] "
                + "android.intent.extra.CC=[c@example.com] android.intent.extra.SUBJECT=Subject android.intent.extra.TEXT=Text android.intent.extra.HTML_TEXT=<p>Html</p>\n"
                + "opens: action=android.intent.action.SEND data= type=message/rfc822 android.intent.extra.SUBJECT=Subject "
                + "android.intent.extra.TEXT=Text android.intent.extra.HTML_TEXT=<p>Html</p>\n", Output.ToString());
        }
    }
}
