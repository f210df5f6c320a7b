// Stand-in for glib.Email's RxMailMessage (outside code that can't be had): a MailMessage read
// from an .eml file. The parsing is handed on to MimeKit. Only the members that
// BRIDATOEnvoiEmail.SendEmailEML calls are here.
using System.IO;
using System.Linq;
using System.Net.Mail;
using MimeKit;

namespace glib.Email
{
    public class RxMailMessage : MailMessage
    {
        public static RxMailMessage CreateFromFile(string fichierEml)
        {
            MimeMessage message = MimeMessage.Load(fichierEml);
            RxMailMessage mail = new RxMailMessage();
            MailboxAddress expediteur = message.From.Mailboxes.FirstOrDefault();
            if (expediteur != null)
                mail.From = new MailAddress(expediteur.Address, expediteur.Name);
            foreach (MailboxAddress a in message.To.Mailboxes) mail.To.Add(new MailAddress(a.Address, a.Name));
            foreach (MailboxAddress a in message.Cc.Mailboxes) mail.CC.Add(new MailAddress(a.Address, a.Name));
            foreach (MailboxAddress a in message.Bcc.Mailboxes) mail.Bcc.Add(new MailAddress(a.Address, a.Name));
            mail.Subject = message.Subject;
            mail.IsBodyHtml = message.HtmlBody != null;
            mail.Body = message.HtmlBody ?? message.TextBody;
            foreach (MimePart piece in message.Attachments.OfType<MimePart>())
            {
                MemoryStream contenu = new MemoryStream();
                piece.Content.DecodeTo(contenu);
                contenu.Position = 0;
                mail.Attachments.Add(new Attachment(contenu, piece.FileName, piece.ContentType.MimeType));
            }
            return mail;
        }
    }
}
