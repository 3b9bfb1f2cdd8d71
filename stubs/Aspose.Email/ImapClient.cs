// Stand-in for the paid Aspose.Email library's IMAP client, which NuGet here refuses: the members
// that MigrateToGmail calls, handing the work on to MailKit's ImapClient.
using System.Collections.Generic;
using MailKit;
using MailKit.Security;
using MimeKit;

namespace Aspose.Email.Clients.Imap
{
    public class ImapFolderInfo
    {
        internal ImapFolderInfo(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The folder's full name.
        /// </summary>
        public string Name { get; }
    }

    public class ImapFolderInfoCollection : List<ImapFolderInfo>
    {
    }

    public class ImapClient
    {
        readonly MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient();

        /// <summary>
        /// Connects and logs in.
        /// </summary>
        public ImapClient(string host, int port, string username, string password)
        {
            client.Connect(host, port, SecureSocketOptions.Auto);
            client.Authenticate(username, password);
        }

        /// <summary>
        /// The folder that SelectFolder opened last.
        /// </summary>
        public ImapFolderInfo CurrentFolder { get; private set; }

        public bool ExistFolder(string folderName)
        {
            try
            {
                client.GetFolder(folderName);
                return true;
            }
            catch (FolderNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the last segment of the name under its parent folder, which must exist.
        /// </summary>
        public void CreateFolder(string folderName)
        {
            FolderNamespace personal = client.PersonalNamespaces[0];
            int last = folderName.LastIndexOf(personal.DirectorySeparator);
            IMailFolder parent = last < 0 ? client.GetFolder(personal) : client.GetFolder(folderName.Substring(0, last));
            parent.Create(folderName.Substring(last + 1), true);
        }

        public ImapFolderInfo GetFolderInfo(string folderName)
        {
            return new ImapFolderInfo(client.GetFolder(folderName).FullName);
        }

        /// <summary>
        /// Opens the folder read-write and makes it the CurrentFolder.
        /// </summary>
        public void SelectFolder(string folderName)
        {
            IMailFolder folder = client.GetFolder(folderName);
            folder.Open(FolderAccess.ReadWrite);
            CurrentFolder = new ImapFolderInfo(folder.FullName);
        }

        public void SubscribeFolder(string folderName)
        {
            client.GetFolder(folderName).Subscribe();
        }

        /// <summary>
        /// Appends the message in the .eml file to the folder.
        /// </summary>
        public void AppendMessage(string folderName, string emlFilePath)
        {
            client.GetFolder(folderName).Append(MimeMessage.Load(emlFilePath));
        }
    }
}
