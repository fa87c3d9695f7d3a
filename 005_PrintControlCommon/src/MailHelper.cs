namespace PrintControl.Common
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Mail;
    using System.Text;

    /// <summary>
    /// Sends one HTML mail from the administrator's address over an SMTP server
    /// </summary>
    public class MailHelper
    {
        public string SmtpServer { get; set; }

        public string SmtpUserName { get; set; }

        public string SmtpPassword { get; set; }

        public string Subject { get; set; }

        /// <summary>
        /// Display name of the sender
        /// </summary>
        public string AdminName { get; set; }

        /// <summary>
        /// Address of the sender
        /// </summary>
        public string AdminEmail { get; set; }

        /// <summary>
        /// HTML body
        /// </summary>
        public string Body { get; set; }

        public List<string> To { get; set; }

        /// <summary>
        /// Connect to the SMTP server with SSL
        /// </summary>
        public bool BlnEnableSslFlag { get; set; }

        /// <summary>
        /// Paths of the files to attach
        /// </summary>
        public string[] attachmentFiles { get; set; }

        /// <summary>
        /// Sends the mail; a failure throws
        /// </summary>
        public void Send()
        {
            using (MailMessage message = new MailMessage())
            {
                message.From = new MailAddress(AdminEmail, AdminName, Encoding.UTF8);
                foreach (string address in To)
                {
                    message.To.Add(address);
                }

                message.Subject = Subject;
                message.SubjectEncoding = Encoding.UTF8;
                message.Body = Body;
                message.BodyEncoding = Encoding.UTF8;
                message.IsBodyHtml = true;
                if (attachmentFiles != null)
                {
                    foreach (string file in attachmentFiles)
                    {
                        message.Attachments.Add(new Attachment(file));
                    }
                }

                using (SmtpClient client = new SmtpClient(SmtpServer))
                {
                    client.EnableSsl = BlnEnableSslFlag;
                    if (!string.IsNullOrEmpty(SmtpUserName))
                    {
                        client.Credentials = new NetworkCredential(SmtpUserName, SmtpPassword);
                    }

                    client.Send(message);
                }
            }
        }
    }
}
