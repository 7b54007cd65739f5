/*
 * Web service that sends HTML mail over SMTP. The nine-argument method does the work: it checks
 * the required fields, splits the To and CC lists on semicolons, and sends with network
 * credentials. The two shorter methods read the server, user ID and password from the SMTPServer,
 * SMTPUserID and SMTPPassword appSettings keys and delegate to it. All three share the name
 * SendMail, so MessageName gives the SOAP operations distinct names.
 */
namespace LS
{
    using System;
    using System.ComponentModel;
    using System.Web;
    using System.Web.Security;
    using System.Configuration;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Net;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using BusinessLogic.Maintenance;

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.None)]

    [ToolboxItem(false)]
    public class MailService : System.Web.Services.WebService
    {

        /// <summary>
        /// Returns true after a successful send and throws otherwise, so it never returns false.
        /// </summary>
        [WebMethod(MessageName = "SendMailBySmtpServer")]
        public bool SendMail(string From, string FromName, string To, string CC, string Subject, string Body, string SmtpServer, string SmtpUserID, string Password)
        {
            // From, To, SmtpServer, SmtpUserID and Password must be non-empty strings; CC,
            // FromName, Subject and Body may be empty.
            if( From != "" && To != "" && SmtpServer != "" && SmtpUserID != "" && Password != "")
            {
                System.Net.Mail.SmtpClient sendClient = new System.Net.Mail.SmtpClient(SmtpServer);
                sendClient.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                sendClient.Credentials = new NetworkCredential(SmtpUserID, Password);
                System.Net.Mail.MailMessage mailMessage = new System.Net.Mail.MailMessage();

                mailMessage.From = new System.Net.Mail.MailAddress(From, FromName); 
                // Empty entries from the split are skipped. Two addresses with a trailing
                // semicolon split into three entries, and only two are added.
                string[] tos = To.Split(';');
                foreach (string to in tos)
                {
                    if (to != "" && to != null)
                    {
                    mailMessage.To.Add(new System.Net.Mail.MailAddress(to));
                    }
                }
                // The five-argument overload passes "" here, which splits into one empty entry and
                // adds no CC.
                string[] CCs = CC.Split(';');
                foreach (string cc in CCs)
                {
                    if (cc != "" && cc != null)
                    {
                        mailMessage.CC.Add(new System.Net.Mail.MailAddress(cc));
                    }
                }
                mailMessage.Subject = Subject;
                mailMessage.Body = Body;
                mailMessage.IsBodyHtml = true;
                try
                {
                    sendClient.Send(mailMessage);
                }
                catch (Exception e)
                {
                    // The send error is rethrown as a plain Exception carrying only its message.
                    // The finally block still disposes the message and the client.
                    throw new Exception(e.Message);
                }              
                finally
                {
                    mailMessage.Dispose();
                    sendClient.Dispose();
                }
                return true;
            }
            else{
                throw new Exception("Can't send the Email.Because there have not enough data.");
            }
        }

        /// <summary>
        /// With no MessageName this overload keeps the default SendMail operation name; the other
        /// two need their own names to tell the overloads apart.
        /// </summary>
        [WebMethod]
        public bool SendMail(string From, string FromName, string To, string Subject, string Body)
        {
            string SmtpServer = System.Configuration.ConfigurationManager.AppSettings["SMTPServer"];
            string SmtpUserID = System.Configuration.ConfigurationManager.AppSettings["SMTPUserID"];
            string Password = System.Configuration.ConfigurationManager.AppSettings["SMTPPassword"];
            // An empty CC string is passed so the main method adds no CC recipients.
            return SendMail(From, FromName, To, "", Subject, Body, SmtpServer, SmtpUserID, Password);

        }

        [WebMethod(MessageName = "SendMailWithCC")]
        public bool SendMail(string From, string FromName, string To, string CC, string Subject, string Body)
        {
            string SmtpServer = System.Configuration.ConfigurationManager.AppSettings["SMTPServer"];
            string SmtpUserID = System.Configuration.ConfigurationManager.AppSettings["SMTPUserID"];
            string Password = System.Configuration.ConfigurationManager.AppSettings["SMTPPassword"];
            return SendMail(From, FromName, To, CC, Subject, Body, SmtpServer, SmtpUserID, Password);

        }
    }
}
