// Stand-in for the paid Aspose.Email library's MAPI message, which NuGet here refuses: the message
// class, the attachments and saving as .eml, handing the work on to MimeKit.
using System.Collections.Generic;
using System.IO;
using MimeKit;

namespace Aspose.Email.Mapi
{
    public class MapiMessage
    {
        readonly MimeMessage mime;
        readonly List<MapiAttachment> loaded = new List<MapiAttachment>();

        MapiMessage(MimeMessage mime)
        {
            this.mime = mime;
            ContentType body = mime.Body.ContentType;
            if (body.IsMimeType("text", "vcard") || body.IsMimeType("text", "x-vcard"))
            {
                MessageClass = "IPM.Contact";
            }
            else if (body.IsMimeType("text", "calendar"))
            {
                MessageClass = "IPM.Appointment";
            }
            else
            {
                MessageClass = "IPM.Note";
            }
            AddAttachments(mime.Body as Multipart);
            Attachments = new List<MapiAttachment>(loaded);
        }

        public string Subject
        {
            get { return mime.Subject; }
        }

        public string MessageClass { get; }

        /// <summary>
        /// The message's attachments; one removed from this list is left out when the message is
        /// saved.
        /// </summary>
        public List<MapiAttachment> Attachments { get; }

        public static MapiMessage FromMailMessage(MailMessage mail)
        {
            return new MapiMessage(mail.Mime);
        }

        void AddAttachments(Multipart multipart)
        {
            if (multipart == null)
            {
                return;
            }
            foreach (MimeEntity entity in multipart)
            {
                if (entity is Multipart)
                {
                    AddAttachments((Multipart)entity);
                }
                else if (entity.IsAttachment)
                {
                    loaded.Add(new MapiAttachment(multipart, entity));
                }
            }
        }

        /// <summary>
        /// Writes the message as .eml with the attachments that remain.
        /// </summary>
        public void Save(string path, SaveOptions options)
        {
            foreach (MapiAttachment attachment in loaded)
            {
                if (!Attachments.Contains(attachment))
                {
                    attachment.Parent.Remove(attachment.Entity);
                }
            }
            mime.WriteTo(path);
        }
    }

    public class MapiAttachment
    {
        internal readonly Multipart Parent;
        internal readonly MimeEntity Entity;

        internal MapiAttachment(Multipart parent, MimeEntity entity)
        {
            Parent = parent;
            Entity = entity;
        }

        /// <summary>
        /// The decoded content; empty for a part with an empty body.
        /// </summary>
        public byte[] BinaryData
        {
            get
            {
                MemoryStream stream = new MemoryStream();
                if (Entity is MimePart && ((MimePart)Entity).Content != null)
                {
                    ((MimePart)Entity).Content.DecodeTo(stream);
                }
                else if (Entity is MessagePart)
                {
                    ((MessagePart)Entity).Message.WriteTo(stream);
                }
                return stream.ToArray();
            }
        }
    }
}
