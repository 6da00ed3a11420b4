/*
 * Exposes a script-callable web method that sends a plain-text contact message over SMTP.
 * SendEmail checks each recipient against an allow list read from the MAIL_TO environment
 * variable, builds the body with GetMailBody and sends through the relay named by MAIL_RELAY.
 */
using System;
using System.Web.Services;
using System.Web.Script.Services;
using System.Net.Mail;
using System.Collections.Generic;
using System.Net;
using System.Linq;

namespace EAStyleGuide
{
  [WebService(Namespace = "http://tempuri.org/")]
  [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
  [System.ComponentModel.ToolboxItem(false)]
  [System.Web.Script.Services.ScriptService]
  public class easg : System.Web.Services.WebService
  {
    [WebMethod]
    [ScriptMethod(UseHttpGet = false)]
    public void SendEmail(string Msg, string To, string From, string Name, string Subject, string Phone)
    {
      using (MailMessage mm = new MailMessage())
      {
        mm.From = new MailAddress(From);
        List<string> tos = To.Split(';').Select(p => p.Trim()).ToList();
        // If MAIL_TO is unset, this list holds one empty entry, so every non-empty recipient is
        // rejected; matching ignores case.
        List<string> allowed = (Environment.GetEnvironmentVariable("MAIL_TO") ?? "").Split(';').Select(p => p.Trim()).ToList();

        foreach (var recip in tos)
        {
          if (string.IsNullOrEmpty(recip))
            continue;
          // A single disallowed address throws before anything is sent, so no recipient gets the
          // mail.
          if (!allowed.Contains(recip, StringComparer.OrdinalIgnoreCase))
            throw new ArgumentException("Recipient not allowed: " + recip);
          mm.To.Add(new MailAddress(recip));
        }

        mm.Subject = Subject;
        mm.Body = GetMailBody(From, Msg, Phone, Name);
        mm.Priority = MailPriority.Normal;
        mm.IsBodyHtml = false;
        // Falls back to a fixed host name when MAIL_RELAY is unset.
        SmtpClient smtp = new SmtpClient(Environment.GetEnvironmentVariable("MAIL_RELAY") ?? "mailrelay.example");
        smtp.Credentials = new NetworkCredential();

        try
        {
          smtp.Send(mm);
        }
        catch (SmtpFailedRecipientsException)
        {
          throw;
        }
        catch (SmtpException)
        {
          throw;
        }
        catch (Exception)
        {
          throw;
        }
      }
    }


    public static String GetMailBody_HTML()
    {
      return String.Empty;
    }

    /// <summary>
    /// Populates email message body
    /// </summary>
    /// <param name="sFrom">Sender email address</param>
    /// <param name="sMsg">Sender message</param>
    public static String GetMailBody(String sFrom, string sMsg, string sPhone, string sName)
    {
      // Fields are joined with "\n\r", and the date uses the server's local time in the current
      // culture's format.
      return "From: " + sName + "\n\r" +
             "Email: " + sFrom + "\n\r" +
             "Phone: " + sPhone + "\n\r" +
             "Date: " + DateTime.Now.ToString() + "\n\r" +
             "Message: \n\r" + sMsg;
    }

  }
}
