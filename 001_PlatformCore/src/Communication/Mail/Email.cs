/*
 * Holds the details of one plain-text mail as strings and, when SendMessage runs, builds a fresh
 * message and SMTP client from them and sends it synchronously. Values can come from either
 * constructor or the properties in any order, because they are read only inside SendMessage, so
 * the last values set are the ones used. Each send replaces the stored message and client.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace Platform.Core.Communication.Mail
{
    public class Email
    {
        SmtpClient m_objSmtpClient;
        MailMessage m_objMessage;

        string m_SMTPHost = string.Empty;
        string m_SMTPUser = string.Empty;
        string m_MailFrom = string.Empty;
        string m_SMTPPass = string.Empty;
        string m_MailTo = string.Empty;
        string m_Subject = string.Empty;
        string m_Body = string.Empty;

        /// <summary>
        /// Leaves the sender, host and login empty, so they must be set through the properties
        /// before SendMessage.
        /// </summary>
        public Email(string subject, string body, string mailTo)
        {
            m_Subject = subject;
            m_Body = body;
            m_MailTo = mailTo;
        }


        public Email(string subject, string body, string mailFrom, string mailTo, string smtpHost, string smtpUser,
                     string smtpPass)
        {
            m_Subject = subject;
            m_Body = body;
            m_MailFrom = mailFrom;
            m_MailTo = mailTo;
            m_SMTPHost = smtpHost;
            m_SMTPUser = smtpUser;
            m_SMTPPass = smtpPass;
        }

        public string SMTPHost
        {
            get { return m_SMTPHost; }
            set { m_SMTPHost = value; }
        }

        public string SMTPUser
        {
            get { return m_SMTPUser; }
            set { m_SMTPUser = value; }
        }

        public string SMTPPass
        {
            get { return m_SMTPPass; }
            set { m_SMTPPass = value; }
        }

        public string MailFrom
        {
            get { return m_MailFrom; }
            set { m_MailFrom = value; }
        }

        public string MailTo
        {
            get { return m_MailTo; }
            set { m_MailTo = value; }
        }

        public string Subject
        {
            get { return m_Subject; }
            set { m_Subject = value; }
        }

        public string Body
        {
            get { return m_Body; }
            set { m_Body = value; }
        }

        public void SendMessage()
        {
            try
            {
                m_objMessage = new MailMessage(MailFrom, MailTo, Subject, Body);

                m_objMessage.Priority = MailPriority.High;
                // Encoding.Default is the machine's ANSI code page under .NET Framework, so how
                // non-ASCII body text is encoded depends on the sending host.
                m_objMessage.BodyEncoding = Encoding.Default;
                m_objMessage.IsBodyHtml = false;

                //SMTP Client
                m_objSmtpClient = new SmtpClient(SMTPHost);
                m_objSmtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                // The host name is also passed as the credential's domain.
                m_objSmtpClient.Credentials = new NetworkCredential(SMTPUser, SMTPPass, SMTPHost);
                m_objSmtpClient.Send(m_objMessage);
            }
            catch (Exception ex)
            {
                // Any failure, whether from building the message or from sending it, becomes an
                // EmailException that carries only the original message text.
                throw new EmailException(ex.Message);
            }
            finally
            {
                if (m_objMessage != null) m_objMessage.Dispose();
                if (m_objSmtpClient != null) m_objSmtpClient.Dispose();
            }
        }
    }
}
