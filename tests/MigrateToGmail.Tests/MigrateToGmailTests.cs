/*
 * Each test builds Apple Mail .emlx trees under a random temp root and opens the window through
 * Program.CreateMigrateToGmail with its own temp folder. It then presses the window's buttons and
 * checks the outcome two ways: in the window's list views, and in the account as read back over
 * MailKit. Import clicks Import Now and then pumps the message loop until the Exit/Cancel button's
 * text has changed twice, so a run must finish while only events are being pumped. Account reads
 * only folders below the source folder's name, which keeps each test's uploads apart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MailKit;
using MimeKit;
using vMailAppleMailConverter;
using Xunit;

namespace MigrateToGmail.Tests
{
    /// <summary>
    /// The window's jobs, through the start's method and the window's buttons, against the Dovecot
    /// that tests/run starts (127.0.0.1:1143, test@localhost / pass).
    /// </summary>
    public class MigrateToGmailTests : IDisposable
    {
        const string User = "test@localhost";
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own root, and Dispose
        /// deletes everything below it.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        [Fact]
        public void OpeningTheWindowAssignsMailboxesAndShowsPending()
        {
            Directory.CreateDirectory(Path.Combine(root, "other@example.com"));
            Directory.CreateDirectory(Path.Combine(root, "plain"));
            Directory.CreateDirectory(Path.Combine(root, "kept"));
            vMailAppleMailConverter.MigrateToGmail form = Open("other@example.com", "plain", "kept");
            form.MailBoxList.Add("other@localhost");
            form.sourceFileListData[2].Mailbox = "kept@localhost";
            form.sourceFileListData[2].Status = "Completed";
            form.Show();
            ListView list = Find<ListView>(form, "objectListView1");
            Assert.Equal(new[] { "File Path", "User Mailbox", "Status" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            Assert.Equal(new[] { Path.Combine(root, "other@example.com"), "other@localhost", "Pending" }, Row(list, 0));
            Assert.Equal(new[] { Path.Combine(root, "plain"), User, "Pending" }, Row(list, 1));
            Assert.Equal(new[] { Path.Combine(root, "kept"), "kept@localhost", "Completed" }, Row(list, 2));
            form.Close();
        }

        [Fact]
        public void ImportNowUploadsTheCheckedFolders()
        {
            // The INBOX messages lie below a plain 1F2E/Data path, and Work.mbox holds a nested
            // Projects.mbox. This covers both ways LoadMailFolders recurses.
            Emlx("import/INBOX.mbox/1F2E/Data/Messages/1.emlx", Message("first"));
            Emlx("import/INBOX.mbox/1F2E/Data/Messages/2.emlx", Message("second"));
            Emlx("import/Work.mbox/Messages/3.emlx", Message("work"));
            Emlx("import/Work.mbox/Projects.mbox/Messages/4.emlx", Message("project"));
            Emlx("import/Skip.mbox/Messages/5.emlx", Message("skipped"));
            vMailAppleMailConverter.MigrateToGmail form = Open("import");
            // Unchecking a node after loading must keep its folder off the server: import/Skip is
            // in no key below.
            form.treeView.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Skip").Checked = false;
            form.Show();
            Import(form);

            Dictionary<string, List<MimeMessage>> account = Account("import");
            // The inbox's messages are expected in a child folder Inbox under import/INBOX. Nested
            // .mbox folders keep their nesting under the source folder's name.
            Assert.Equal(new[] { "import/INBOX", "import/INBOX/Inbox", "import/Work", "import/Work/Projects" }, account.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Equal(new[] { "first", "second" }, account["import/INBOX/Inbox"].Select(m => m.Subject).OrderBy(s => s));
            Assert.Equal("work", account["import/Work"].Single().Subject);
            Assert.Equal("project", account["import/Work/Projects"].Single().Subject);
            Assert.Equal(new[] { Path.Combine(root, "import"), User, "Completed" }, Row(Find<ListView>(form, "objectListView1"), 0));
            ListView log = Find<ListView>(form, "fastObjectListView1");
            // One log row for each uploaded folder, none for Skip. Each row reads folder, loaded
            // count and saved count.
            Assert.Equal(3, log.Items.Count);
            Assert.Equal(new[] { Path.Combine("\\INBOX", "Inbox"), "2", "2" }, Row(log, 0));
            Assert.Equal(new[] { "\\Work\\Projects", "1", "1" }, Row(log, 2));
            // When every message is accepted, no .eml file is left in the temp folder.
            Assert.Empty(Directory.GetFiles(form.tempPath, "*.eml"));
            form.Close();
        }

        [Fact]
        public void UploadRestoresPartialAttachmentsSkipsContactsAndKeepsTheDemoLimit()
        {
            // Message 7 carries an empty PDF part, while its real file sits in Attachments/7/2.
            // The empty part is expected to be dropped and report.txt attached from disk instead.
            Emlx("rules/Partial.mbox/Messages/7.partial.emlx", "From: a@example.com\nSubject: partial\nMIME-Version: 1.0\n"
                + "Content-Type: multipart/mixed; boundary=b\n\n--b\nContent-Type: text/plain\n\nSee the files\n"
                + "--b\nContent-Type: application/pdf; name=empty.pdf\nContent-Disposition: attachment; filename=empty.pdf\n\n\n--b--\n");
            Directory.CreateDirectory(Path.Combine(root, "rules/Partial.mbox/Attachments/7/2"));
            File.WriteAllText(Path.Combine(root, "rules/Partial.mbox/Attachments/7/2/report.txt"), "the report");
            // A text/vcard message must not be uploaded, while the plain note beside it is.
            Emlx("rules/Contacts.mbox/Messages/8.emlx", "Subject: card\nContent-Type: text/vcard\n\nBEGIN:VCARD\nEND:VCARD\n");
            Emlx("rules/Contacts.mbox/Messages/9.emlx", Message("note"));
            // 31 messages against 30 expected on the server: the Demo window uploads no more than
            // 30 of this folder.
            for (int i = 0; i < 31; i++)
            {
                Emlx("rules/Many.mbox/Messages/" + (100 + i) + ".emlx", Message("many " + i));
            }
            vMailAppleMailConverter.MigrateToGmail form = Open("rules");
            form.Show();
            Import(form);

            Dictionary<string, List<MimeMessage>> account = Account("rules");
            MimeMessage partial = account["rules/Partial"].Single();
            MimePart report = (MimePart)partial.Attachments.Single();
            Assert.Equal("report.txt", report.FileName);
            Assert.Equal("the report", ((TextPart)report).Text);
            Assert.Equal("note", account["rules/Contacts"].Single().Subject);
            Assert.Equal(30, account["rules/Many"].Count);
            form.Close();
        }

        [Fact]
        public void ImportNowLeavesAFolderThatCannotBeSelectedAndCountsNoRefusedMessage()
        {
            Emlx("failed/A.mbox/Messages/1.emlx", Message("a"));
            // About 20 KB of body, which the server is expected to refuse. So A's row counts 2
            // loaded and 1 saved.
            Emlx("failed/A.mbox/Messages/2.emlx", Message("too big") + new string('x', 20000));
            Emlx("failed/B.mbox/Messages/3.emlx", Message("b"));
            // B is on the server as a folder that holds no messages, so it cannot be selected.
            using (MailKit.Net.Imap.ImapClient client = Connect())
            {
                client.GetFolder(client.PersonalNamespaces[0]).Create("failed", true).Create("B", false);
            }
            vMailAppleMailConverter.MigrateToGmail form = Open("failed");
            form.Show();
            Import(form);

            Assert.Equal("a", Account("failed")["failed/A"].Single().Subject);
            ListView log = Find<ListView>(form, "fastObjectListView1");
            Assert.Equal(new[] { "\\A", "2", "1" }, Row(log, 0));
            // B still counts its one loaded message, with none saved.
            Assert.Equal(new[] { "\\B", "1", "0" }, Row(log, 1));
            form.Close();
        }

        [Fact]
        public void CancelStopsTheRunAndALaterImportNowUploads()
        {
            foreach (string folder in new[] { "cancel/A", "cancel/B", "cancel2/C" })
            {
                Emlx(folder + ".mbox/Messages/1.emlx", Message(folder));
            }
            vMailAppleMailConverter.MigrateToGmail form = Open("cancel", "cancel2");
            form.Show();
            Button cancel = Find<Button>(form, "buttonCancel");
            // The handler unhooks itself first. Otherwise the button's change back to Exit would
            // press it again and close the window.
            EventHandler pressCancel = null;
            // Pressed as soon as the button reads Cancel, before the run goes on.
            pressCancel = (sender, e) =>
            {
                cancel.TextChanged -= pressCancel;
                cancel.PerformClick();
            };
            cancel.TextChanged += pressCancel;
            Import(form);

            ListView list = Find<ListView>(form, "objectListView1");
            // Both sources read Cancel and nothing reached the server, so the click must stop the
            // run before the first upload.
            Assert.Equal("Cancel", Row(list, 0)[2]);
            Assert.Equal("Cancel", Row(list, 1)[2]);
            Assert.Empty(Account("cancel"));
            Assert.Empty(Account("cancel2"));

            // A second run on the same window is expected to upload everything and replace the
            // Cancel status.
            Import(form);
            Assert.Equal("Completed", Row(list, 0)[2]);
            Assert.Equal("Completed", Row(list, 1)[2]);
            // The slash in Account keeps cancel2's folders out of cancel's keys.
            Assert.Equal(new[] { "cancel/A", "cancel/B" }, Account("cancel").Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Equal("cancel2/C", Account("cancel2").Single().Value.Single().Subject);
            form.Close();
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            Directory.CreateDirectory(Path.Combine(root, "exit"));
            vMailAppleMailConverter.MigrateToGmail form = Open("exit");
            form.Show();
            // Before any run the button reads Exit, and pressing it disposes the form.
            Find<Button>(form, "buttonCancel").PerformClick();
            Assert.True(form.IsDisposed);
        }

        static string Message(string subject)
        {
            return "From: a@example.com\nTo: test@localhost\nSubject: " + subject + "\n\nHello\n";
        }

        /// <summary>
        /// Writes an Apple Mail .emlx file: the message's length, the message, a property list.
        /// </summary>
        void Emlx(string path, string message)
        {
            path = Path.Combine(root, path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The first line holds message.Length, a count of characters, while MailMessage.Load
            // reads it as a count of bytes. The two agree only because these messages are ASCII.
            // The property list after the message lies outside that count.
            File.WriteAllText(path, message.Length + "\n" + message + "<?xml version=\"1.0\"?>\n<plist version=\"1.0\"><dict/></plist>\n");
        }

        vMailAppleMailConverter.MigrateToGmail Open(params string[] sources)
        {
            vMailAppleMailConverter.MigrateToGmail form = Program.CreateMigrateToGmail("127.0.0.1", 1143, User, "pass", sources.Select(s => Path.Combine(root, s)));
            // A refused message leaves its .eml file behind, so each test has a folder of its own.
            form.tempPath = Directory.CreateDirectory(Path.Combine(root, "temp")).FullName;
            return form;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches child controls at any depth, and throws IndexOutOfRangeException when no
            // control has the name.
            return (T)form.Controls.Find(name, true)[0];
        }

        static void Pump(Func<bool> until)
        {
            // The window's events are handled only when this thread pumps them with DoEvents. A
            // run over 60 seconds fails the test instead of hanging it.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!until())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Presses Import Now and waits until the run is over.
        /// </summary>
        static void Import(Form form)
        {
            int changes = 0;
            // Each call counts with a variable of its own. Handlers from earlier calls stay
            // attached but no longer matter.
            Find<Button>(form, "buttonCancel").TextChanged += (sender, e) => changes++;
            Find<Button>(form, "buttonMigration").PerformClick();
            // The run sets the Exit button to Cancel and back to Exit.
            Pump(() => changes == 2);
        }

        static string[] Row(ListView list, int index)
        {
            // SubItems holds the item's own text as its first entry, so the row reads column by
            // column.
            return list.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        /// <summary>
        /// The account's folders below the name with their messages.
        /// </summary>
        static Dictionary<string, List<MimeMessage>> Account(string name)
        {
            Dictionary<string, List<MimeMessage>> folders = new Dictionary<string, List<MimeMessage>>();
            using (MailKit.Net.Imap.ImapClient client = Connect())
            {
                // Only selectable folders below name/ are read, which leaves out a folder without
                // messages such as B.
                foreach (IMailFolder folder in client.GetFolders(client.PersonalNamespaces[0]).Where(f => f.FullName.StartsWith(name + "/") && !f.Attributes.HasFlag(FolderAttributes.NoSelect)))
                {
                    folder.Open(FolderAccess.ReadOnly);
                    // Messages are fetched by index, so each list keeps the folder's order.
                    folders[folder.FullName] = Enumerable.Range(0, folder.Count).Select(i => folder.GetMessage(i)).ToList();
                }
            }
            return folders;
        }

        static MailKit.Net.Imap.ImapClient Connect()
        {
            MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient();
            // No TLS on the test port, unlike the window's client, which connects with
            // SecureSocketOptions.Auto.
            client.Connect("127.0.0.1", 1143, MailKit.Security.SecureSocketOptions.None);
            client.Authenticate(User, "pass");
            return client;
        }
    }
}
