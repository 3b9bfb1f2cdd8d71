/*
 * Starts the migration window from the command line. Main passes host, port, user, password and
 * source folders to CreateMigrateToGmail, which logs in over IMAP and walks each source with
 * LoadMailFolders. That walk builds a checked TreeView and the sourceFileList data the window
 * uploads from. LoadMailFolders treats each *.mbox directory as a mail folder and uses FilesOf to
 * collect its .emlx messages and Attachments files, leaving nested .mbox directories to their own
 * recursive call. Each clsFolderList keeps its TreeNode, so a check on the tree can be matched to
 * its folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email.Clients.Imap;

namespace vMailAppleMailConverter
{
    public static class Program
    {
        /// <summary>
        /// MigrateToGmail HOST PORT USER PASSWORD SOURCE...
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            MigrateToGmail form;
            // Fewer than four arguments, a port that is not a number, or a refused connection or
            // login is printed to stderr and gives exit code 1, before any window exists.
            try
            {
                form = CreateMigrateToGmail(args[0], int.Parse(args[1]), args[2], args[3], args.Skip(4));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
            Application.Run(form);
            return 0;
        }

        /// <summary>
        /// Connects to the IMAP account and loads the Apple Mail folders of each source folder into
        /// the window, every folder checked. No licence exists, so the window runs as Demo.
        /// </summary>
        public static MigrateToGmail CreateMigrateToGmail(string host, int port, string username, string password, IEnumerable<string> sources)
        {
            ImapClient client = new ImapClient(host, port, username, password);
            TreeView treeView = new TreeView();
            List<sourceFileList> sourceFileListData = new List<sourceFileList>();
            foreach (string source in sources)
            {
                // GetFullPath makes relative sources absolute. Trimming a trailing separator keeps
                // Path.GetFileName from giving an empty FileName for input such as mail/.
                string filePath = Path.GetFullPath(source).TrimEnd(Path.DirectorySeparatorChar);
                List<clsFolderList> folderList = new List<clsFolderList>();
                TreeNode root = treeView.Nodes.Add(filePath);
                root.Checked = true;
                LoadMailFolders(filePath, root, folderList);
                sourceFileListData.Add(new sourceFileList { FileName = Path.GetFileName(filePath), FilePath = filePath, FolderList = folderList });
            }
            string tempPath = Path.Combine(Path.GetTempPath(), "MigrateToGmail");
            Directory.CreateDirectory(tempPath);
            return new MigrateToGmail
            {
                SoftwareAs = "Demo",
                imapclientservices = client,
                defaultusername = username,
                MailBoxList = new List<string> { username },
                tempPath = tempPath,
                sourceFileListData = sourceFileListData,
                treeView = treeView
            };
        }

        /// <summary>
        /// Each *.mbox directory below the directory is a mail folder under the node; one nested in
        /// another is a child of its node.
        /// </summary>
        static void LoadMailFolders(string directory, TreeNode node, List<clsFolderList> folderList)
        {
            // A directory that is not a mail folder is walked through, and .mbox folders below it
            // hang on the same node. So only .mbox names appear in the tree.
            foreach (string subdirectory in Directory.GetDirectories(directory).OrderBy(d => d))
            {
                if (!IsMailFolder(subdirectory))
                {
                    LoadMailFolders(subdirectory, node, folderList);
                    continue;
                }
                // Dropping the extension shows Work.mbox as Work, and INBOX.mbox in any letter
                // case marks the inbox.
                string name = Path.GetFileNameWithoutExtension(subdirectory);
                TreeNode child = node.Nodes.Add(name);
                child.Checked = true;
                clsFolderList folder = new clsFolderList
                {
                    FolderPath = subdirectory,
                    TreeNode = child,
                    isInbox = name.Equals("INBOX", StringComparison.OrdinalIgnoreCase),
                    MimeFileList = new List<_applemail_message>(),
                    AttachmentFileList = new List<_applemail_attachment>()
                };
                foreach (string file in FilesOf(subdirectory))
                {
                    // The relative path starts with a separator, so parts[0] is empty. For
                    // example, \Attachments\7\2\report.txt splits into "", Attachments, 7, 2,
                    // report.txt. Attachments is at index 1, which is below 5 - 2, so the id is 7.
                    // A file lying directly in Attachments fails that test and is skipped.
                    string[] parts = file.Substring(subdirectory.Length).Split(Path.DirectorySeparatorChar);
                    int attachments = Array.IndexOf(parts, "Attachments");
                    // The .emlx test comes first, so such a file counts as a message even under
                    // Attachments. Any other file outside Attachments/<id>/ is ignored.
                    if (file.EndsWith(".emlx", StringComparison.OrdinalIgnoreCase))
                    {
                        // The id is the file name up to its first dot, so 7.partial.emlx gives 7,
                        // the same id as Attachments/7.
                        folder.MimeFileList.Add(new _applemail_message { _message_path = file, _message_id = Path.GetFileName(file).Split('.')[0] });
                    }
                    else if (attachments >= 0 && attachments < parts.Length - 2)
                    {
                        folder.AttachmentFileList.Add(new _applemail_attachment { _attachment_id = parts[attachments + 1], _attachment_path = file });
                    }
                }
                // A folder is listed before the .mbox folders nested in it.
                folderList.Add(folder);
                LoadMailFolders(subdirectory, child, folderList);
            }
        }

        /// <summary>
        /// The files below the mail folder that are not inside a nested mail folder.
        /// </summary>
        static IEnumerable<string> FilesOf(string directory)
        {
            // Sorted direct files come first, then the files of plain subdirectories, depth first.
            // Nested .mbox directories are left out because they get their own clsFolderList.
            return Directory.GetFiles(directory).OrderBy(f => f).Concat(Directory.GetDirectories(directory)
                .Where(d => !IsMailFolder(d)).SelectMany(FilesOf));
        }

        static bool IsMailFolder(string directory)
        {
            return directory.EndsWith(".mbox", StringComparison.OrdinalIgnoreCase);
        }
    }
}
