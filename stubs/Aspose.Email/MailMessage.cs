// Stand-in for the paid Aspose.Email library's mail message, which NuGet here refuses: loading .eml
// and Apple Mail .emlx files and adding file attachments, handing the work on to MimeKit.
using System;
using System.IO;
using System.Text;
using MimeKit;

namespace Aspose.Email
{
    public class MailMessage
    {
        internal readonly MimeMessage Mime;

        MailMessage(MimeMessage mime)
        {
            Mime = mime;
            Attachments = new AttachmentCollection(mime);
        }

        public AttachmentCollection Attachments { get; }

        /// <summary>
        /// Reads an .eml file, or an .emlx file: a line with the message's length in bytes, the
        /// message, then an XML property list that is not part of the message.
        /// </summary>
        public static MailMessage Load(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            int start = 0, length = data.Length;
            if (path.EndsWith(".emlx", StringComparison.OrdinalIgnoreCase))
            {
                start = Array.IndexOf(data, (byte)'\n') + 1;
                length = int.Parse(Encoding.ASCII.GetString(data, 0, start).Trim());
            }
            using (MemoryStream stream = new MemoryStream(data, start, length))
            {
                return new MailMessage(MimeMessage.Load(stream));
            }
        }
    }

    public class AttachmentCollection
    {
        readonly MimeMessage message;

        internal AttachmentCollection(MimeMessage message)
        {
            this.message = message;
        }

        /// <summary>
        /// Adds the attachment to the message's multipart/mixed body, making one around the body
        /// when it is not.
        /// </summary>
        public void Add(Attachment attachment)
        {
            Multipart mixed = message.Body as Multipart;
            if (mixed == null || !mixed.ContentType.IsMimeType("multipart", "mixed"))
            {
                mixed = new Multipart("mixed") { message.Body };
                message.Body = mixed;
            }
            mixed.Add(attachment.Part);
        }
    }

    public class Attachment
    {
        internal readonly MimePart Part;

        /// <summary>
        /// The file as an attachment under its file name, its content type from its extension.
        /// </summary>
        public Attachment(string filePath)
        {
            Part = new MimePart(MimeTypes.GetMimeType(filePath))
            {
                Content = new MimeContent(new MemoryStream(File.ReadAllBytes(filePath))),
                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                ContentTransferEncoding = ContentEncoding.Base64,
                FileName = Path.GetFileName(filePath)
            };
        }
    }

    public class SaveOptions
    {
        public static SaveOptions DefaultEml { get; } = new SaveOptions();
    }
}
