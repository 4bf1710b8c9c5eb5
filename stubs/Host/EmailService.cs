// Stand-in for the phone's mail composer: it sends nothing. ShowDraft writes the draft to a file in
// the outbox folder and prints that file's path.
using System;
using System.Collections.Generic;
using System.IO;
using XLabs.Platform.Services.Email;

namespace Welronia.Apps.Apq.Host
{
    public class EmailService : IEmailService
    {
        public static string Outbox => Path.Combine(HeadlessPlatform.AppFolder, "Outbox");

        public bool CanSend => true;

        public void ShowDraft(string subject, string body, bool isHtml, string[] to, string[] cc, string[] bcc, IEnumerable<string> attachments)
        {
            Directory.CreateDirectory(Outbox);
            var path = Path.Combine(Outbox, "borrador-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fffffff") + ".txt");
            File.WriteAllText(path,
                "Asunto: " + subject + Environment.NewLine +
                "Para: " + string.Join(", ", to) + Environment.NewLine +
                "CC: " + string.Join(", ", cc) + Environment.NewLine +
                "CCO: " + string.Join(", ", bcc) + Environment.NewLine +
                "Adjuntos: " + string.Join(", ", attachments) + Environment.NewLine +
                "HTML: " + (isHtml ? "sí" : "no") + Environment.NewLine + Environment.NewLine +
                body);
            Console.WriteLine("Borrador: " + path);
        }
    }
}
