/*
 * Checks that MessageUtilities.PrepareMessage attaches an HTML body's cid: images only when a
 * matching file exists under the work path, and skips the others without failing. SetWorkPath sets
 * static state, so the finally block clears it for later tests.
 */
using System.IO;
using System.Net.Mail;
using Pegasus.Opera3SE.ExternalMessaging;
using Xunit;

namespace Server.Tests
{
    public class EmailTests
    {
        [Fact]
        public void PrepareMessage_CidImageWithNoFileOrNoWorkPath_IsPreparedWithoutIt()
        {
            // A random folder serves as the work path; Cid-logo.png matches cid:logo, while
            // cid:missing has no file.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "Cid-logo.png"), new byte[] { 1, 2, 3 });
            string body = "<html><body><img src=\"cid:logo\"><img src=\"cid:missing\"></body></html>";
            try
            {
                using (var withFolder = new MailMessage())
                using (var withoutFolder = new MailMessage())
                {
                    MessageUtilities.SetWorkPath(folder);
                    MessageUtilities.PrepareMessage("from@example.com", null, "to@example.com", null, "Subject", body, null, null, withFolder);
                    // Cleared before the second call, so the same body must give no attachment at
                    // all.
                    MessageUtilities.SetWorkPath(null);
                    MessageUtilities.PrepareMessage("from@example.com", null, "to@example.com", null, "Subject", body, null, null, withoutFolder);

                    Assert.Equal("logo", Assert.Single(withFolder.Attachments).ContentId);
                    Assert.Empty(withoutFolder.Attachments);
                }
            }
            finally
            {
                MessageUtilities.SetWorkPath(null);
                Directory.Delete(folder, true);
            }
        }
    }
}
