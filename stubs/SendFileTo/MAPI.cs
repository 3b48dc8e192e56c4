// Stand-in for SendFileTo.MAPI, which hands a message to the Windows MAPI mail client; there is
// none here. The message is written as a MIME .eml file into the outbox folder (the environment
// variable MAPI_OUTBOX, else ~/Outbox); a popup message is marked X-Unsent, so a mail client
// opens it as a draft for the user to send.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SendFileTo
{
    public class MAPI
    {
        private readonly List<string> _recipients = new List<string>();
        private readonly List<string> _attachments = new List<string>();

        public void AddRecipientTo(string email)
        {
            _recipients.Add(email);
        }

        public void AddAttachment(string strAttachmentFileName)
        {
            _attachments.Add(strAttachmentFileName);
        }

        public void SendMailDirect(string strSubject, string strBody)
        {
            WriteMessage(strSubject, strBody, false);
        }

        public void SendMailPopup(string strSubject, string strBody)
        {
            WriteMessage(strSubject, strBody, true);
        }

        private void WriteMessage(string subject, string body, bool unsent)
        {
            string outbox = Environment.GetEnvironmentVariable("MAPI_OUTBOX");
            if (string.IsNullOrEmpty(outbox))
                outbox = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Outbox");
            Directory.CreateDirectory(outbox);

            string boundary = "=_" + Guid.NewGuid().ToString("N");
            StringBuilder message = new StringBuilder();
            message.Append("To: " + string.Join(", ", _recipients) + "\r\n");
            message.Append("Subject: " + subject + "\r\n");
            if (unsent)
                message.Append("X-Unsent: 1\r\n");
            message.Append("MIME-Version: 1.0\r\n");
            message.Append("Content-Type: multipart/mixed; boundary=\"" + boundary + "\"\r\n\r\n");
            message.Append("--" + boundary + "\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n" + body + "\r\n");
            foreach (string attachment in _attachments)
            {
                string name = Path.GetFileName(attachment);
                message.Append("--" + boundary + "\r\n");
                message.Append("Content-Type: application/octet-stream; name=\"" + name + "\"\r\n");
                message.Append("Content-Transfer-Encoding: base64\r\n");
                message.Append("Content-Disposition: attachment; filename=\"" + name + "\"\r\n\r\n");
                message.Append(Convert.ToBase64String(File.ReadAllBytes(attachment), Base64FormattingOptions.InsertLineBreaks) + "\r\n");
            }
            message.Append("--" + boundary + "--\r\n");

            File.WriteAllText(Path.Combine(outbox, DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + Guid.NewGuid().ToString("N") + ".eml"), message.ToString());
        }
    }
}
