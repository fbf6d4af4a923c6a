/*
 * Declares one method that creates an email from recipient and CC lists, a subject, and plain and
 * HTML bodies.
 */
using System.Collections.Generic;

namespace Yellowbook.Services
{
    public interface IEmailService
    {
        void CreateEmail(
            List<string> emailAddresses,
            List<string> ccs,
            string subject,
            string body,
            string htmlBody
            );
    }
}
