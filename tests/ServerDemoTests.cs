/*
 * Runs the email, HTTP and FTP demo programs in process against servers that keep their data under
 * stubs at the repository root. Each test then checks what arrived: a new mail file, the served
 * page text, or the bytes of uploaded and downloaded files. Mail tests compare the mail folder
 * before and after a run, so only files created by that run count. A test that moves MyFile.txt
 * aside restores it in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Tests
{
    /// <summary>The demos against the SMTP, HTTP and FTP servers that stubs/servers runs here.</summary>
    public class ServerDemoTests
    {
        /// <summary>
        /// Folder where the servers store received mail and uploaded files.
        /// </summary>
        static readonly string Run = Path.Combine(Part.Root, "stubs", "run");
        static readonly Part Email = new Part("005_EmailDemo", "EmailDemo.exe");

        /// <summary>
        /// Each delivered mail is one file in mail/new.
        /// </summary>
        static string[] Mails() => Directory.GetFiles(Path.Combine(Run, "mail", "new"));

        [Fact]
        public void EmailDemoMailsMyFileThroughTheSmtpHost()
        {
            string[] before = Mails();
            Email.Run("EmailDemo.Program");
            // Assert.Single fails unless exactly one new file appeared during the run, and
            // carriage returns are removed so the header checks can use \n.
            string mail = File.ReadAllText(Assert.Single(Mails().Except(before))).Replace("\r", "");
            Assert.Contains("X-MailFrom: sender@origin.example\n", mail);
            Assert.Contains("X-RcptTo: recipient@destination.example\n", mail);
            Assert.Contains("Subject: Attachment Test\n", mail);
            Assert.Contains("\nPlease see attachment\n", mail);
            // Takes the text from the attachment's filename header onward and splits it at blank
            // lines; element 1 is the part body after its headers, which is base64.
            string attachment = mail.Substring(mail.IndexOf("filename=MyFile.txt", StringComparison.Ordinal)).Split(new[] { "\n\n" }, StringSplitOptions.None)[1];
            Assert.Equal(File.ReadAllBytes(Path.Combine(Email.Dir, "MyFile.txt")), Convert.FromBase64String(attachment));
        }

        [Fact]
        public void EmailDemoWithoutMyFileSendsNothing()
        {
            string file = Path.Combine(Email.Dir, "MyFile.txt");
            string[] before = Mails();
            File.Move(file, file + ".away");
            try
            {
                Assert.Throws<FileNotFoundException>(() => Email.Run("EmailDemo.Program"));
            }
            finally
            {
                File.Move(file + ".away", file);
            }
            // An unchanged file list shows that the run failed before any mail was sent.
            Assert.Equal(before, Mails());
        }

        [Fact]
        public void HttpRequestDemoPrintsTheSampleHostsPage()
        {
            string page = File.ReadAllText(Path.Combine(Part.Root, "stubs", "www", "index.html"));
            // The page is expected to be printed once, followed by one line end.
            Assert.Equal(page + Environment.NewLine, new Part("011_HttpRequestDemo", "HttpRequestDemo.exe").Run("HttpRequestDemo.Program"));
        }

        [Fact]
        public void FtpPutUploadsMyFileAndFtpGetDownloadsItAgain()
        {
            var put = new Part("034_part", "FtpPut.exe");
            var get = new Part("033_part", "FtpGet.exe");
            string uploaded = Path.Combine(Run, "ftp", "MyFile.txt"), downloaded = Path.Combine(get.Dir, "MyFile.txt");
            // Both copies are deleted first so the checks cannot pass on files left by an earlier
            // run; File.Delete does nothing when a file is absent.
            File.Delete(uploaded);
            File.Delete(downloaded);

            // 226 is the FTP reply for a completed transfer.
            Assert.StartsWith("Upload File Complete, status 226", put.Run("FtpPut"));
            byte[] original = File.ReadAllBytes(Path.Combine(put.Dir, "MyFile.txt"));
            Assert.Equal(original, File.ReadAllBytes(uploaded));

            get.Run("FtpGet");
            Assert.Equal(original, File.ReadAllBytes(downloaded));
        }
    }
}
