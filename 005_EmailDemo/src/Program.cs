/*
 * Builds one mail message with a file attachment and sends it synchronously through a single SMTP
 * host.
 */
using System.Net.Mail;

namespace EmailDemo
{
    class Program
    {
        static void Main(string[] args)
        {
            MailMessage msg = new MailMessage("sender@origin.example", "recipient@destination.example", "Attachment Test", "Please see attachment");
            // The relative path resolves against the current working directory, so the file must
            // exist there.
            msg.Attachments.Add(new Attachment("MyFile.txt"));

            SmtpClient sc = new SmtpClient();
            sc.Host = "mail.origin.example";
            sc.Send(msg);
        }
    }
}
