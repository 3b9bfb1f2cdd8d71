/*
 * Uploads messages from the chosen Apple Mail source files into IMAP mailboxes, such as Gmail,
 * through an Aspose ImapClient that the caller supplies. On Load, each source row without a
 * mailbox is matched to an entry of MailBoxList by the part of its file name before '@', falling
 * back to defaultusername. Load also flattens the caller's TreeView into ListTreeNode. Import Now
 * runs LoadData on a BackgroundWorker, which walks each source file's folder list, keeps folders
 * whose tree node is checked, creates the matching IMAP folder path, selects it, and appends each
 * message through a temporary eml file in tempPath. Every UI change from the worker goes through
 * Invoke on buttonMigration, and the Exit button's text doubles as the run state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrightIdeasSoftware;
using System.IO;
using System.Runtime.InteropServices;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Clients.Imap;
using System.IO.Compression;
using Aspose.Email.Mapi;
using System.Reflection;
using System.ComponentModel;
using Aspose.Email;
using System.Linq;

namespace vMailAppleMailConverter
{
    /// <summary>
    /// Uploads the checked Apple Mail folders of the selected source files
    /// into Gmail or other IMAP mailbox accounts.
    /// </summary>
    public partial class MigrateToGmail : Form
    {
        #region Global_Variable_Methods
        /// <summary>
        /// Set on the UI thread and read by the background worker before each source file, folder
        /// and message. The message being uploaded still finishes. LoadData clears the flag when a
        /// run starts.
        /// </summary>
        bool cancel_process = false;
        /// <summary>
        /// LoadData compares this with "Demo". When it matches, each folder stops after 30 counted
        /// messages. Any other value, including null, uploads every message.
        /// </summary>
        public string SoftwareAs { get; set; }
        public Product pd { get; set; }
        /// <summary>
        /// Replaced by LoadData with the current source file's folder list at the start of each
        /// file, so between runs it holds the last file's list.
        /// </summary>
        public List<clsFolderList> FolderList { get; set; }
        /// <summary>
        /// Every server call in this form goes through this client: folder checks and creation,
        /// selection, subscription and appends. Its CurrentFolder, set by SelectFolder, is where
        /// ImportMailItems appends, so selection must come before uploading.
        /// </summary>
        public ImapClient imapclientservices { get; set; }
        /// <summary>
        /// Mailbox given on Load to every source row whose file name matches no entry in
        /// MailBoxList.
        /// </summary>
        public string defaultusername { get; set; }
        public string usertype { get; set; }
        /// <summary>
        /// Rows of the upper list. Load fills empty Mailbox values, and LoadData sets Status to
        /// Running, then Completed or Cancel, for each row in list order.
        /// </summary>
        public List<sourceFileList> sourceFileListData { get; set; }

        /// <summary>
        /// Directory for the temporary eml files written by ImportMailItems. CreateFolder declares
        /// a local variable of the same name, which hides this property inside that method.
        /// </summary>
        public string tempPath { get; set; }

        /// <summary>
        /// Read only by InitFolderPathID, which searches it for a folder named exactly "Inbox" when
        /// creation fails. While it is null that fallback is skipped and the folder gets no
        /// destination.
        /// </summary>
        ImapFolderInfoCollection folderInfoColl;
        /// <summary>
        /// Source of the check states. Load copies every node into ListTreeNode, and
        /// CheckFolderForSave reads each node's Checked value while the upload runs.
        /// </summary>
        public TreeView treeView { get; set; }

        /// <summary>
        /// Candidate destination accounts. Load compares the part before '@' of each entry with the
        /// source file name and takes the first match.
        /// </summary>
        public List<string> MailBoxList { get; set; }

        public bool connecting_thread { get; set; }

        PersonalStorage personalStorage;
        PersonalStorage pst;
        /// <summary>
        /// Destination of the folder being uploaded, set once per folder by LoadData.
        /// ImportToImapServer uploads nothing while it is null. It differs only in case from the
        /// currentFolder field below.
        /// </summary>
        ImapFolderInfo CurrentFolder;
        FolderInfo currentFolder;

        string rootFolder = "Inbox";

        /// <summary>
        /// Every node of treeView in depth-first preorder, each root followed by all its
        /// descendants. Load appends to it without clearing it first, so each Load adds a further
        /// copy of the nodes.
        /// </summary>
        List<TreeNode> ListTreeNode = new List<TreeNode>();
        List<savingLogProgress> MessageLog;

        /// <summary>
        /// The current source file's name. It becomes the first level of every destination IMAP
        /// path and the mailbox_name of each log row.
        /// </summary>
        string DestinationStoreName = "";
        string SourceFilePath = "";
        /// <summary>
        /// Log row of the folder being uploaded. The worker assigns it, and delegates run on the UI
        /// thread read it. Invoke blocks the worker until the delegate finishes, so each delegate
        /// sees the row of its own folder.
        /// </summary>
        savingLogProgress tempLog = null;
        #endregion

        /// <summary>
        /// This MigrateToGmail normal or parameterized constructor
        /// </summary>
        public MigrateToGmail()
        {
            // Builds the two lists and the buttons, and wires button1_Click, button2_Click and
            // MigrateToGmail_Load to the handlers below.
            InitializeComponent();
        }

        #region Buttons_Events
        /// <summary>
        /// Cancel Button Click Events
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // The button reads "Cancel" only while LoadData runs, because LoadData sets that text
            // at its start and restores "Exit" at its end.
            if (buttonCancel.Text == "Cancel")
            {
                // Only raises the flag. The worker stops at its next check, so the message being
                // uploaded still finishes and the row's Status becomes Cancel after that.
                cancel_process = true;
            }
            else
            {
                // Outside a run the same button closes the form.
                this.Close();
            }
        }

        /// <summary>
        /// Migration Button Click Events
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // A new worker is created for each click. No progress or completion handlers are
                // attached, so LoadData marshals its own UI updates.
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += LoadData;
                // Returns at once. LoadData runs on a thread-pool thread, and the button is
                // disabled only after LoadData reaches a source file that has a folder list.
                bw.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                
            }
        }  

        /// <summary>
        /// load data for specfic node folder
        /// </summary>
        private void MigrateToGmail_Load(object sender, EventArgs e)
        {
            try
            {
                // Only rows whose Mailbox is null or empty are matched. Rows that already name a
                // mailbox keep it, and their Status is not touched here.
                foreach (var item in sourceFileListData)
                {
                    //To identify the imap account if it is found in local folder files 
                    //then used matched mailbox email address to source file list or assigned default login email address.
                    if (string.IsNullOrEmpty(item.Mailbox))
                    {
                        try
                        {
                            // Status is set before matching, so a row that later throws still
                            // shows Pending.
                            item.Status = "Pending";
                            bool isFound = false;
                            string fileName = item.FileName;
                            // A file name such as "box@domain" is compared as "box". A name
                            // without '@' is compared whole.
                            string[] sourceFileEmailName = fileName.Split('@');
                            if (sourceFileEmailName.Count() > 1)
                            {
                                fileName = sourceFileEmailName[0];
                            }
                            foreach (string mail in MailBoxList)
                            {
                                try
                                {
                                    
                                    string mailName = "";
                                    // A mailbox entry without '@' leaves mailName empty, so it can
                                    // only match a file name whose part before '@' is empty.
                                    string[] imapFileEmailName = mail.Split('@');
                                    if (imapFileEmailName.Count() > 1)
                                    {
                                        mailName = imapFileEmailName[0];
                                    }
                                    // Comparison ignores case through ToLower. The break keeps the
                                    // first matching entry when several accounts share the same
                                    // local part.
                                    if (fileName.ToLower() == mailName.ToLower())
                                    {
                                        isFound = true;
                                        item.Mailbox = mail;
                                        break;
                                    }
                                }
                                catch
                                {

                                }
                            }
                            if (!isFound)
                            {
                                // No account matched, so the row uses the login account.
                                item.Mailbox = defaultusername;
                            }
                            
                        }
                        catch
                        {

                        }
                        
                    }
                }   
            }
            catch { }

            // Adds the rows to the upper list, whose columns read FilePath, Mailbox and Status.
            objectListView1.AddObjects(sourceFileListData);
            //to maintain build tree node folder in the list foreach loop.
            foreach (TreeNode item in treeView.Nodes)
            {
                // Each root is added before its children, which gives the preorder list that
                // CheckFolderForSave scans.
                ListTreeNode.Add(item);
                BuildTreeNodeList(ListTreeNode, item);
            }
        }

        //To maintain build tree node folder in the list foreach loop.
        public void BuildTreeNodeList(List<TreeNode> Nodes, TreeNode Node)
        {
            // Recursion goes one level deeper for each tree level, adding every child before that
            // child's own descendants.
            foreach (TreeNode childNode in Node.Nodes)
            {
                Nodes.Add(childNode);
                BuildTreeNodeList(Nodes, childNode);
            }
        }

        ///To create new folder name before upload in imap mailbox server
        private ImapFolderInfo CreateFolder(string folderPath, string FolderType)
        {

            try
            {
                //The "folderPath" variable "/" is always treated as a host dirctory path to folder name.
                ImapFolderInfo newfolder = null;

                string tempPath = "";
                if (!string.IsNullOrEmpty(folderPath))
                {
                    // Both separators are accepted, so "Store\Inbox/Work" splits into "Store",
                    // "Inbox" and "Work". Empty segments from doubled or leading separators are
                    // dropped.
                    string[] folderPaths = folderPath.Split(new string[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        foreach (string item in folderPaths)
                        {
                            try
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    // Builds each prefix in turn: "Store", then "Store/Inbox",
                                    // then "Store/Inbox/Work". A missing level is created before
                                    // its children, so parents exist on the server first.
                                    tempPath = tempPath + item;
                                    //Checking for the folder is exists or not? 
                                    //If it is not exists then by default it will be created on server side then user can upload the data.
                                    if (!imapclientservices.ExistFolder(tempPath))
                                    {
                                        imapclientservices.CreateFolder(tempPath);
                                    }
                                    //after creating folder path then added sub folder concatinating"/".
                                    tempPath = tempPath + "/";
                                }
                            }
                            catch
                            {

                            }                 
                        }
                    }
                    catch
                    {

                    }

                    //Taking out last second character because when it's uploading then it's adding "/" extra on the 
                    //server side so we need to remove "/" from last character.  
                    folderPath = tempPath.Substring(0, tempPath.Length - 1);

                    //Checking for the folder is exists or not? 
                    //If it is not exists then created folder on server side then user can upload the data.
                    if (imapclientservices.ExistFolder(folderPath))
                    {
                        newfolder = imapclientservices.GetFolderInfo(folderPath);
                    }
                    else
                    {
                        imapclientservices.CreateFolder(folderPath);
                        newfolder = imapclientservices.GetFolderInfo(folderPath);
                    }
                }
                // Null when folderPath is null or empty, because nothing was created.
                return newfolder;
            }
            catch (Exception ex)
            {
                // Any server or path error gives null, which InitFolderPathID treats as the cue
                // for its Inbox fallback.
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        ///To initalize every specfic new folder path, folder then add it in the imap mailbox server.
        private ImapFolderInfo InitFolderPathID(string folderpath, string folderType)
        {
            ImapFolderInfo folderID = null;
            try
            {
                // Tries the exact destination path first. Only a null result or an exception falls
                // back to the server's "Inbox" entry in folderInfoColl.
                folderID = CreateFolder(folderpath, folderType);
                if (folderID == null && folderInfoColl!=null)
                {
                    foreach (ImapFolderInfo item in folderInfoColl)
                    {
                        // The name must equal "Inbox" exactly, with case included.
                        if (item.Name == "Inbox")
                        {
                            folderID = item;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                if (folderInfoColl != null)
                {
                    foreach (ImapFolderInfo item in folderInfoColl)
                    {
                        if (item.Name == "Inbox")
                        {
                            folderID = item;
                            break;
                        }
                    }
                }
            }
            // Null when neither the created folder nor an Inbox entry was found. LoadData then
            // skips the folder entirely.
            return folderID;
        }

        //To added source folder path as partial which already migrated to 
        // to uplaod folder with having mailbox folders.
        private string PathCombine(string sourcePath, string append)
        {
            // Splits append only on backslashes and joins each non-empty segment with
            // Path.Combine. For example, "Store" with "\Mail\Inbox" gives "Store\Mail\Inbox". A
            // null or empty append returns sourcePath unchanged.
            if (!string.IsNullOrEmpty(append))
            {
                string[] folders = append.Split(new char[] { '\\' });
                foreach (string item in folders)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        sourcePath = Path.Combine(sourcePath, item);
                    }
                }
            }
            return sourcePath;
        }

        /// <summary>
        /// This method is used to load data 
        /// </summary>
        private void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // This list is shared across folders and is replaced when a folder has its own list, or
            // emptied when its folder cannot be selected. counter is reset to 0 per folder, so a list
            // left over from an earlier folder is never iterated again.
            List<_applemail_message> MimeFileList = null;
            // Cleared at the start of each run, so a Cancel from an earlier run does not stop this
            // one.
            cancel_process = false;
            //To switch the exit button to cancel while the import is running.
            if (buttonMigration.InvokeRequired)
            {
              
                // Invoke runs the delegate on the UI thread and waits for it, because the worker
                // thread must not touch controls itself.
                buttonMigration.Invoke((MethodInvoker)delegate
                {
                    buttonCancel.Text = "Cancel";
                });
            }
            else
            {
                buttonCancel.Text = "Cancel";
            }
            // With no source rows, the only visible effect is the button text switching to Cancel
            // and back to Exit.
            if (sourceFileListData.Count > 0)
            {   
                #region  try ends
                try
                {
                    foreach (sourceFileList sofList in sourceFileListData)
                    {

                        // These fields hold the current source file for the rest of the loop, and
                        // for the log rows and destination paths built from it.
                        SourceFilePath = sofList.FilePath;
                        this.FolderList = sofList.FolderList;
                        DestinationStoreName = sofList.FileName;

                        // A file with no folder list, or any file reached after cancelling, is
                        // skipped. It still reaches the status update below, where it is marked
                        // Completed or Cancel.
                        if (this.FolderList != null && !cancel_process)
                        {
                            //To disable import now button if user already clicked on button.
                            if (buttonMigration.InvokeRequired)
                            {
                                // Status is set on the UI thread together with disabling the
                                // button, but the upper list is not refreshed here.
                                buttonMigration.Invoke((MethodInvoker)delegate
                                {
                                    buttonMigration.Enabled = false;
                                    sofList.Status = "Running";
                                });
                            }
                            else
                            {
                                buttonMigration.Enabled = false;
                                sofList.Status = "Running";
                            }
                            #region For Each Loop
                            try
                            {
                                // Folders are uploaded in list order, and each one gets its own
                                // log row.
                                foreach (clsFolderList item in this.FolderList)
                                {
                                    string folderpath = "";
                                    // counter is the number of messages to upload. It stays 0
                                    // unless this folder has its own MimeFileList.
                                    int counter = 0;
                                    // A folder is uploaded only when its FolderPath is set, its
                                    // tree node is checked according to CheckFolderForSave, and no
                                    // cancel was requested.
                                    if (item.FolderPath != null && CheckFolderForSave(item.TreeNode.FullPath) && !cancel_process)
                                    {

                                        // FullPath joins the node texts with the tree's path
                                        // separator.
                                        folderpath = item.TreeNode.FullPath;

                                        #region Setting up Destination Folder Name in Imap

                                        //Removing folderpath "E:\\datafiles" from the result "E:\datafiles\Inbox\applemailbackup"
                                        folderpath = folderpath.Replace(sofList.FilePath, "");


                                        //Replacing "." separators with backward "\" symbole so the folder path 
                                        //can be created with its sub folders.
                                        folderpath = folderpath.Replace(".", "\\");
                                        //if the folder path is empty then the source file name is used as folder path.
                                        if (string.IsNullOrEmpty(folderpath))
                                        {
                                            // This happens when the node is the source file's
                                            // root. Its messages then go to a folder named after
                                            // the file below the store folder.
                                            folderpath = sofList.FileName;
                                        }

                                        //Case 1 : This case forEachLoop is used to identify the inbox folder path 
                                        //and it added after user mailbox folderpath.
                                        if (item.isInbox)
                                        {
                                            // For example, "\Mail" becomes "\Mail\Inbox". The
                                            // leading backslash stays until the next PathCombine
                                            // drops empty segments.
                                            folderpath = PathCombine(folderpath, "Inbox");

                                        }

                                        try
                                        {
                                            
                                            if (item.MimeFileList != null)
                                            {
                                                MimeFileList = item.MimeFileList;
                                                // The count includes files that may later turn out
                                                // to be missing, so the loaded column can exceed the
                                                // saved column.
                                                counter = MimeFileList.Count;
                                            }
                                        }
                                        catch { }

                                        // Prefixes the store name, so "\Mail\Inbox" in store
                                        // "Store" becomes "Store\Mail\Inbox". CreateFolder then
                                        // turns this into the IMAP path "Store/Mail/Inbox".
                                        string destinationStoreWithFolderPath = PathCombine(DestinationStoreName, folderpath);
                                        // Null means the folder could not be created and no Inbox
                                        // fallback exists. The folder is then skipped with no log
                                        // row.
                                        CurrentFolder = InitFolderPathID(destinationStoreWithFolderPath, "folder");

                                        #endregion

                                        #region Upload Data Message

                                        if (CurrentFolder != null && !cancel_process)
                                        {

                                            try
                                            {
                                                // Selecting makes this folder the client's
                                                // CurrentFolder, which is where ImportMailItems
                                                // appends. Every append for this folder depends on
                                                // this step.
                                                imapclientservices.SelectFolder(CurrentFolder.Name);
                                                // Subscribes the selected folder so that IMAP
                                                // clients which list only subscribed folders show
                                                // it.
                                                imapclientservices.SubscribeFolder(imapclientservices.CurrentFolder.Name);
                                            }
                                            catch (Exception itemerr)
                                            {
                                                Console.WriteLine(itemerr.Message);
                                                // A folder that could not be selected would get its
                                                // messages in the folder selected before. None are
                                                // uploaded, and its log row shows them unsaved.
                                                if (imapclientservices.CurrentFolder == null || imapclientservices.CurrentFolder.Name != CurrentFolder.Name)
                                                {
                                                    MimeFileList = new List<_applemail_message>();
                                                }
                                            }

                                            try
                                            {
                                                // A fresh row for each folder. The lower list shows
                                                // its folder_path, loaded_message_count and
                                                // saved_message_count.
                                                tempLog = new savingLogProgress();
                                                tempLog.mailbox_name = DestinationStoreName;
                                                tempLog.folder_path = folderpath;
                                                tempLog.loaded_message_count = counter;
                                                tempLog.saved_message_count = 0;
                                                ///Progress Bar UI with Message Status
                                                if (buttonMigration.InvokeRequired)
                                                {
                                                    buttonMigration.Invoke((MethodInvoker)delegate
                                                    {
                                                        // Maximum is one above the message count, so
                                                        // progress values of 1 to counter always fit. For
                                                        // example, 12 messages give a maximum of 13.
                                                        this.progressBar1.Maximum = counter + 1;
                                                        this.toolStripStatusL1.Text = "Loading Message: ( " + folderpath + " )";
                                                        if (tempLog != null)
                                                        {
                                                            this.fastObjectListView1.AddObject(tempLog);
                                                            this.fastObjectListView1.RefreshObject(tempLog);
                                                            // Scrolls to the newest log row, which is always the
                                                            // one just added.
                                                            fastObjectListView1.EnsureVisible(this.fastObjectListView1.GetItemCount() - 1);
                                                        }
                                                    });
                                                }
                                                else
                                                {
                                                    this.progressBar1.Maximum = counter + 1;
                                                    this.toolStripStatusL1.Text = "Loading Message: ( " + folderpath + " )";
                                                    if (tempLog != null)
                                                    {
                                                        this.fastObjectListView1.AddObject(tempLog);
                                                        this.fastObjectListView1.RefreshObject(tempLog);
                                                        fastObjectListView1.EnsureVisible(this.fastObjectListView1.GetItemCount() - 1);
                                                    }
                                                }
                                                ///End
                                                #region Save Items

                                                if (counter > 0)
                                                {
                                                    // Counter of converted messages for this folder
                                                    // only. It feeds the Demo limit, the progress bar
                                                    // and the saved column.
                                                    int i = 0;
                                                    foreach (_applemail_message itemSub in MimeFileList)
                                                    {
                                                        // In Demo mode each folder stops after 30 messages:
                                                        // the break fires once i reaches 30. i counts only
                                                        // messages that loaded and converted, including ones
                                                        // the class filter below skips. Missing or
                                                        // unreadable files and failed appends do not use
                                                        // up the allowance.
                                                        if (SoftwareAs == "Demo")
                                                        {
                                                            if (i > 29)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                        // After a cancel the loop keeps running through the
                                                        // rest of the list but does no work, so it ends
                                                        // quickly.
                                                        if (!cancel_process)
                                                        {
                                                            try
                                                            {
                                                                // A missing file is skipped without being counted as
                                                                // saved.
                                                                if (System.IO.File.Exists(itemSub._message_path))
                                                                {
                                                                    // Parses the stored message file into an Aspose
                                                                    // MailMessage, which the conversion below turns into
                                                                    // a MapiMessage.
                                                                    MailMessage mailMsg = MailMessage.Load(itemSub._message_path);
                                                                    if (mailMsg != null)
                                                                    {
                                                                        try
                                                                        {
                                                                            // Only messages whose path contains ".partial." get
                                                                            // attachments back. Every entry whose _attachment_id
                                                                            // equals the message's _message_id is added, so one
                                                                            // message can receive several files.
                                                                            if (itemSub._message_path.ToLower().Contains(".partial.") && item.AttachmentFileList!=null)
                                                                            {
                                                                                foreach (var sattch in item.AttachmentFileList)
                                                                                {
                                                                                    try
                                                                                    {
                                                                                        // A missing file fails the check. An unreadable file
                                                                                        // throws, which the per-attachment catch handles, so
                                                                                        // the other attachments are still tried.
                                                                                        if (itemSub._message_id == sattch._attachment_id 
                                                                                            && File.Exists(sattch._attachment_path)
                                                                                            && File.ReadAllBytes(sattch._attachment_path) != null)
                                                                                        {
                                                                                            mailMsg.Attachments.Add(new Attachment(sattch._attachment_path));
                                                                                        }
                                                                                    }
                                                                                    catch (Exception errr)
                                                                                    {

                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        catch
                                                                        {

                                                                        }

                                                                        // The MapiMessage gives the MessageClass used by the
                                                                        // filter below and is what ImportMailItems saves as
                                                                        // eml.
                                                                        MapiMessage message = MapiMessage.FromMailMessage(mailMsg);
                                                                        if (message != null)
                                                                        {

                                                                            try
                                                                            {
                                                                                //to validation empty attachments from the mapi.
                                                                                if (message.Attachments != null)
                                                                                {
                                                                                    // ToArray takes a snapshot, so removing attachments
                                                                                    // does not disturb the loop over the live
                                                                                    // collection.
                                                                                    foreach (MapiAttachment itemAtt in message.Attachments.ToArray())
                                                                                    {
                                                                                        try
                                                                                        {
                                                                                            // Drops only attachments whose data is present but
                                                                                            // zero bytes long. Attachments with null BinaryData
                                                                                            // are kept.
                                                                                            if (itemAtt.BinaryData != null && itemAtt.BinaryData.Length == 0)
                                                                                            {
                                                                                                message.Attachments.Remove(itemAtt);
                                                                                            }

                                                                                        }
                                                                                        catch (Exception ex)
                                                                                        {

                                                                                        }
                                                                                    }

                                                                                }
                                                                            }
                                                                            catch
                                                                            {

                                                                            }
                                                                            //Mapi Mail Message Items 
                                                                            //Itemtype is SMTP value - IPF.Note, IPF.Appointment, IPF.Contacts, 
                                                                            //IPF.Sticky Note, IPF.Task, IPM.Contact, IPM.DistList
                                                                            //To not upload this items from the list
                                                                            if (!message.MessageClass.ToLower().Contains("activity")
                                                                                && !message.MessageClass.ToLower().Contains("contact")
                                                                                && !message.MessageClass.ToLower().Contains("appointment")
                                                                                && !message.MessageClass.ToLower().Contains("task")
                                                                                && !message.MessageClass.ToLower().Contains("stickynote")
                                                                                && !message.MessageClass.ToLower().Contains("distlist")
                                                                                )
                                                                            {
                                                                                /////To upload all message items into Server
                                                                                ImportToImapServer(message.MessageClass, message);
                                                                            }

                                                                            //To updated saved message into progress bar
                                                                            this.tempLog.saved_message_count = ++i;
                                                                            // saved_message_count counts every converted
                                                                            // message that was uploaded or skipped by the class
                                                                            // filter. A failed save or append throws past this
                                                                            // line, so that message is not counted.
                                                                            if (buttonMigration.InvokeRequired)
                                                                            {
                                                                                // The worker waits while the UI thread applies the
                                                                                // new count, so i and tempLog cannot change under
                                                                                // the delegate.
                                                                                buttonMigration.Invoke((MethodInvoker)delegate
                                                                                {
                                                                                    // i never exceeds counter, so it always stays below
                                                                                    // Maximum, which is counter + 1.
                                                                                    progressBar1.Value = i;
                                                                                    if (message.Subject != null)
                                                                                    {
                                                                                        // For example, the third of 12 messages reads
                                                                                        // "Saving Message 3/12: ( subject )". A message with
                                                                                        // a null subject leaves the previous text in place.
                                                                                        this.toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                                    }
                                                                                    if (tempLog != null)
                                                                                    {
                                                                                        // Redraws the row so the saved column shows the new
                                                                                        // count.
                                                                                        this.fastObjectListView1.RefreshObject(tempLog);
                                                                                    }
                                                                                });
                                                                            }
                                                                            else
                                                                            {
                                                                                if (message.Subject != null)
                                                                                {
                                                                                      this.toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                                }
                                                                                if (tempLog != null)
                                                                                {
                                                                                    this.fastObjectListView1.RefreshObject(tempLog);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {

                                                            }
                                                        }
                                                    }
                                                }
                                                #endregion
                                            }
                                            catch
                                            {

                                            }
                                        }
                                        #endregion
                                        
                                    }
                                }
                            }
                            catch
                            {

                            }
                            #endregion
                        }
                        //To update the status of the source file after its data migration.
                        if (buttonMigration.InvokeRequired)
                        {
                            // Runs once per source file, whether or not the file was uploaded.
                            // Cancel is chosen only by the flag, and Completed does not depend on
                            // how many messages were saved.
                            buttonMigration.Invoke((MethodInvoker)delegate
                            {
                                if (cancel_process)
                                {
                                    sofList.Status = "Cancel";
                                }
                                else
                                {
                                    sofList.Status = "Completed";
                                }
                                objectListView1.RefreshObject(sofList);
                            });
                        }
                        else
                        {
                            if (cancel_process)
                            {
                                sofList.Status = "Cancel";
                            }
                            else
                            {
                                sofList.Status = "Completed";
                            }
                            objectListView1.RefreshObject(sofList);
                        }
                    }
                    if (buttonMigration.InvokeRequired)
                    {
                        // Runs after every source row has been handled, including after a cancel,
                        // and sets the same message text in either case.
                        buttonMigration.Invoke((MethodInvoker)delegate
                        {
                            buttonMigration.Enabled = true;
                            this.progressBar1.Value = 0;
                            this.toolStripStatusL1.Text = "Gmail or IMAP Account Import process has been completed successfully";
                        });
                    }
                    else
                    {
                        buttonMigration.Enabled = true;
                        this.progressBar1.Value = 0;
                        this.toolStripStatusL1.Text = "Gmail or IMAP Account Import process has been completed successfully";
                    }
                }
                #endregion
                catch
                {

                }
            }
            // Restores Exit so the next click closes the form. This runs even when there were no
            // source rows.
            if (buttonMigration.InvokeRequired)
            {

                buttonMigration.Invoke((MethodInvoker)delegate
                {
                    buttonCancel.Text = "Exit";
                });
            }
            else
            {
                buttonCancel.Text = "Exit";
            }
        }

        /// <summary>
        ///  Uploads a message item into the current IMAP mailbox folder.
        /// </summary>
        /// <param name="itemType"></param>
        /// <param name="message"></param>
        private void ImportToImapServer(string itemType, MapiMessage message)
        {
            // Outer handler that rethrows, so failures still reach LoadData's per-message catch.
            try
            {
                //To validation the current folder is null or not?
                if (CurrentFolder != null)
                {
                    try
                    {
                        //To identified only mail items 
                        if (itemType == "IPF.Note" || itemType == "IPM.Note")
                        {

                            // Both branches call ImportMailItems, so every message class that
                            // passes LoadData's filter is uploaded the same way.
                            ImportMailItems(message);
                        }
                        else
                        {
                            //To upload Others mail items
                            ImportMailItems(message);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Rethrows so that LoadData's per-message catch skips the saved-count
                        // increment for this message.
                        throw;
                    }
                }
            }
            catch
            {
                throw;
            }

        }

        ///Saves the message as a temporary eml file and appends it 
        ///to the currently selected IMAP mailbox folder.
        private void ImportMailItems(MapiMessage message)
        {
            try
            {
                // The file name is a random hex string plus ".eml" inside tempPath, for example
                // "1A2B3C4D.eml".
                string newFilename = PathCombine(tempPath, GetFormNumber() + ".eml");
                // Writes the converted message in eml form, which is what AppendMessage uploads.
                message.Save(newFilename, SaveOptions.DefaultEml);

                try
                {
                    // The upload happens only when the client has a selected folder with a
                    // non-empty name. Otherwise the method returns without appending or throwing.
                    if (imapclientservices.CurrentFolder != null && imapclientservices.CurrentFolder.Name != "" && imapclientservices.CurrentFolder.Name != null)
                    {
                        // Appends the file's contents as a new message in the folder LoadData
                        // selected.
                        imapclientservices.AppendMessage(imapclientservices.CurrentFolder.Name, newFilename);
                        // The temporary file is deleted only after a successful append.
                        System.IO.File.Delete(newFilename);

                    }
                }
                catch (Exception appendErr)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                // Logs the error to the console and rethrows, so LoadData does not count this
                // message as saved.
                Console.WriteLine(ex.Message);
                throw;
            }
        }
        

        /// <summary>
        /// Generating a random hexadecimal number used as the temporary file name of a message item.
        /// </summary>
        /// <returns></returns>
        public string GetFormNumber()
        {
            // to get a unique string
            byte[] buffer = System.Guid.NewGuid().ToByteArray();
            // XORs the four 32-bit words of a new Guid into a single uint, folding 128 random bits
            // into 32.
            uint uintID = System.BitConverter.ToUInt32(buffer, 0)
                ^ System.BitConverter.ToUInt32(buffer, 4)
                ^ System.BitConverter.ToUInt32(buffer, 8)
                ^ System.BitConverter.ToUInt32(buffer, 12);
            // "X" gives uppercase hex without leading zeros, so the result is 1 to 8 characters
            // long. For example, 0xA1 becomes "A1".
            return uintID.ToString("X");
        }

        /// <summary>
        /// Decides whether a folder's tree node is checked by comparing FullPath text against
        /// ListTreeNode in preorder.
        /// </summary>
        private bool CheckFolderForSave(string FullPath)
        {
            bool Checked = false;
            foreach (TreeNode item in ListTreeNode)
            {
                // The first node with an equal path decides the result. Later nodes with the same
                // path, including copies added by a repeated Load, are never read.
                if (item.FullPath == FullPath)
                {
                    if (item.Checked)
                    {
                        Checked = true;
                        break;
                    }
                    else
                    {
                        Checked = false;
                        break;
                    }
                }
            }
            // False when no node has this path, so a folder whose node is not in the tree is not
            // uploaded.
            return Checked;
        }


        #endregion
        #region Unused_Code_Methods
        #region  UI_AttachmentSetUP
        /// <summary>
        /// This is decelertion Dll Import from Gdi32.dll to used default windows 
        /// round rectangle UI Style
        /// </summary>
        /// <param name="nLeftRect"></param>
        /// <param name="nTopRect"></param>
        /// <param name="nRightRect"></param>
        /// <param name="nBottomRect"></param>
        /// <param name="nWidthEllipse"></param>
        /// <param name="nHeightEllipse"></param>
        /// <returns></returns>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn(
        int nLeftRect, // 矩形左上角的X坐标
        int nTopRect, // 矩形左上角的Y坐标
        int nRightRect, // 矩形右下角的X坐标
        int nBottomRect, // 矩形右下角的Y坐标
        int nWidthEllipse, // 创建椭圆的宽度
        int nHeightEllipse // 创建椭圆的高度
        );
        #endregion
        #endregion
    }
}
