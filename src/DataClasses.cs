using System.Collections.Generic;
using System.Windows.Forms;

namespace vMailAppleMailConverter
{
    /// <summary>
    /// A source folder of Apple Mail data and the IMAP mailbox it is uploaded to.
    /// </summary>
    public class sourceFileList
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string Mailbox { get; set; }
        public string Status { get; set; }
        public List<clsFolderList> FolderList { get; set; }
    }

    /// <summary>
    /// One Apple Mail folder (.mbox directory) with its messages and attachment files.
    /// </summary>
    public class clsFolderList
    {
        public string FolderPath { get; set; }
        public TreeNode TreeNode { get; set; }
        public bool isInbox { get; set; }
        public List<_applemail_message> MimeFileList { get; set; }
        public List<_applemail_attachment> AttachmentFileList { get; set; }
    }

    /// <summary>
    /// An .emlx message file of an Apple Mail folder.
    /// </summary>
    public class _applemail_message
    {
        public string _message_path { get; set; }
        public string _message_id { get; set; }
    }

    /// <summary>
    /// A file below Attachments/&lt;id&gt;/ of an Apple Mail folder, for the message with that id.
    /// </summary>
    public class _applemail_attachment
    {
        public string _attachment_id { get; set; }
        public string _attachment_path { get; set; }
    }

    /// <summary>
    /// One row of the migration log: a folder and how many of its messages were saved.
    /// </summary>
    public class savingLogProgress
    {
        public string mailbox_name { get; set; }
        public string folder_path { get; set; }
        public int loaded_message_count { get; set; }
        public int saved_message_count { get; set; }
    }

    public class Product
    {
    }
}
