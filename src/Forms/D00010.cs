/*
 * A modal Windows Forms dialog that gathers a recipient, subject, comment, signature and a list of
 * attachment files, checks them, and hands them to TccapFexFileExchange.Send. The chosen recipient
 * lives in toTextBox.Tag: SetToUser writes it and GetToUsers reads it. Each attachment row carries
 * a TccapFexFileProperty in its Tag. UpdateAttachFileSize sums these sizes into fileSizeLabel,
 * ErrorCheck reads that total, and SendFile refreshes the sizes from disk before building the
 * exchange property. A successful send stores SendResult and sets DialogResult to OK so the caller
 * can read the result after the dialog closes.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;

using QuanoTec.Common;
using QuanoTec.Common.Forms;
using QuanoTec.Common.DataTransfer;

using QuanoTec.Club.FileExchange;
using QuanoTec.Club.FileExchange.Data;

using QuanoTec.Mini.FileExchange.Config;
using QuanoTec.Mini.FileExchange.Utilities;


namespace QuanoTec.Mini.FileExchange.Forms
{
    /// <summary>
    /// ファイル送信画面。
    /// </summary>
    public class D00010 : Form
    {
        /// <summary>
        /// 返信元ファイル情報
        /// </summary>
        private TccapFexReceiveInfo replyInfo;

        /// <summary>
        /// 送信結果
        /// </summary>
        private TccapFexSendInfo sendResult;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public D00010()
            : this(null)
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="replyInfo">返信元ファイル情報</param>
        public D00010(TccapFexReceiveInfo replyInfo)
        {
            // Must run first, because the controls used below are created here and are null until
            // then.
            InitializeComponent();
            // A null value comes from the parameterless constructor and means a fresh send rather
            // than a reply.
            this.replyInfo = replyInfo;

            // Zero left and right inner margins are set on the two multiline boxes.
            TccomTextBoxUtility.SetMargins(this.commentTextBox, 0, 0);
            TccomTextBoxUtility.SetMargins(this.signatureTextBox, 0, 0);

            // The wait cursor covers the exchange and address-book lookups below and is restored
            // when the scope is disposed.
            using (new TccomScopedWaitCursor())
            {
                // The designer size becomes the minimum, so the user can enlarge the dialog but
                // not shrink it below its laid-out size.
                MinimumSize = Size;
                // Mail notification starts checked, so SendFile passes sendMail as true unless the
                // user clears it.
                notifyMailCheckBox.Checked = true;

                // 返信指定かの確認
                if (replyInfo != null)
                {
                    // 返信先を特定する
                    TccapFexExchangeProperty exchangeProperty = TccapFexFileExchange.GetInstance().GetExchangeProperty(replyInfo.ExchangeId);
                    // ファイル送信者が自分の場合
                    if (TccapFexFileExchange.GetInstance().IsOwner(exchangeProperty.FromUserKeyName))
                    {
                        // The recipient is prefilled only when IsOwner is true for the exchange's
                        // sender key. If FindUser returns null, To stays empty and ErrorCheck
                        // blocks sending until a user is picked through the reference button.
                        TccapFexUserList allUsers = TccapFexFileExchange.GetInstance().GetUserAddress();
                        TccapFexUser toUser = FexFileExchangeUtility.FindUser(allUsers, exchangeProperty.FromUserKeyName);
                        if (toUser != null)
                        {
                            SetToUser(toUser);
                        }
                    }
                    // The subject gets the prefix and is then cut to MaxLength, which is 60 in the
                    // designer. For example, a 59-character subject becomes 62 characters and is
                    // cut to 60, losing its last two characters.
                    subjectTextBox.Text = "Re:" + replyInfo.Subject;
                    // 件名入力制限
                    if (subjectTextBox.Text.Length > subjectTextBox.MaxLength)
                    {
                        subjectTextBox.Text = subjectTextBox.Text.Substring(0, subjectTextBox.MaxLength);
                    }
                }

                // A failure to read the stored signature is ignored, so the dialog still opens
                // with an empty signature box.
                try
                {
                    // 署名取得
                    signatureTextBox.Text = UserConfigMailInformation.GetSignature();
                }
                catch
                {
                }
            }
        }

        ///<summary>  
        ///送信結果取得  
        ///</summary>  
        public TccapFexSendInfo SendResult
        {
            // Stays null until a send returns a non-null result, so callers should read it only
            // after a DialogResult of OK.
            get { return sendResult; }
        }

        #region イベント処理

        /// <summary>
        /// フォームロードイベント処理
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント種別</param>
        private void D00010_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 送信先の参照ボタンのクリックイベント。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント種別</param>
        private void referToButton_Click(object sender, EventArgs e)
        {
            // Any exception raised by the address dialog is reported to the user here instead of
            // escaping the click handler.
            try
            {
                // The address dialog is disposed when the using block ends, after SelectedUser has
                // been read.
                using (D00030 dialog = new D00030())
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // A dialog confirmed with OK but no selection keeps the current recipient
                        // unchanged.
                        if (dialog.SelectedUser != null)
                        {
                            SetToUser(dialog.SelectedUser);
                        }

                        GetToUsers();
                    }
                }
            }
            catch (Exception ex)
            {
                // A shared helper shows the exception text with this form as owner.
                CmFEExceptionMessage.Show(this, ex);
            }
        }

        /// <summary>
        /// 送信ファイルの追加ボタンのクリックイベント。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント種別</param>
        private void addAttachFileButton_Click(object sender, EventArgs e)
        {
            //ファイル選択ダイアログを表示
            if (attachFileSelectDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The wait cursor spans both the file checks and the total-size refresh.
                using (new TccomScopedWaitCursor())
                {
                    //選択したファイルをリストビューに表示する
                    AddAttachFile(attachFileSelectDialog.FileNames);

                    // The total is recomputed over all rows, so the label includes files added
                    // earlier.
                    UpdateAttachFileSize();
                }
            }
        }

        /// <summary>
        /// 送信ファイルの削除ボタンのクリックイベント。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント種別</param>
        private void deleteAttachFileButton_Click(object sender, EventArgs e)
        {
            //選択しているファイルを削除
            DeleteSelectedAttachFile();
        }

        /// <summary>
        /// リストビューへのドラッグ進入のイベント。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント種別</param>
        private void attachFileListView_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted. For any other data the Effect is left as it was and
            // this handler does not enable the drop.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Enables the drop cursor for file lists.
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// リストビューのドラッグ＆ドロップ終了のイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント種別</param>
        private void attachFileListView_DragDrop(object sender, DragEventArgs e)
        {
            // The format is checked again because DragDrop can also be raised for data that
            // DragEnter saw.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                using (new TccomScopedWaitCursor())
                {
                    //ドロップ操作により、選択したファイルをリストビューに表示する
                    string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
                    // The paths array is passed by ref so the call can replace it before the files
                    // are added.
                    ShortcutFileChecker.GetTargetFileList(ref paths);
                    // The dropped paths go through the same duplicate, name-length and directory
                    // filters as dialog-selected files.
                    AddAttachFile(paths);

                    UpdateAttachFileSize();
                }
            }
        }

        /// <summary>
        /// リストビューのキー押下イベント。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント種別</param>
        private void attachFileListView_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Delete key has an action; all other keys fall through to default list view
            // handling.
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    //選択しているファイルを削除
                    DeleteSelectedAttachFile();
                    break;
            }
        }

        /// <summary>
        /// リストビュー選択状態変更イベント。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント種別</param>
        private void attachFileListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the delete button enabled only while at least one row is selected.
            if (attachFileListView.SelectedIndices.Count > 0)
            {
                deleteAttachFileButton.Enabled = true;
            }
            else
            {
                deleteAttachFileButton.Enabled = false;
            }
        }

        /// <summary>
        /// リストビューダブルクリックイベント。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント種別</param>
        private void attachFileListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click opens files.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Each selected row is opened through the shell, using the full path rebuilt from the
            // Path and Name in its Tag.
            foreach (ListViewItem item in attachFileListView.SelectedItems)
            {
                TccapFexFileProperty prop = (TccapFexFileProperty)item.Tag;
                // Only Win32Exception is swallowed here, such as when no associated program
                // exists, so the remaining selected files are still tried.
                try
                {
                    string targetPath = Path.Combine(prop.Path, prop.Name);

                    // The form handle is passed as the owner window for the shell call.
                    TccomShellExecute exec = new TccomShellExecute(this.Handle);
                    exec.ExecuteWithMonitor(targetPath, TccomShellExecute.ExecuteMask.None);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    //装置又は実装が見つからない場合の例外処理         
                }
            }
        }

        /// <summary>
        /// 送信ボタンのクリックイベント。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント種別</param>
        private void sendButton_Click(object sender, EventArgs e)
        {
            // ErrorCheck shows its own message and moves focus before returning false, so this
            // method simply stops.
            if (!ErrorCheck())
            {
                return;
            }

            try
            {
                // GetToUsers builds a one-entry list from toTextBox.Tag. An empty list shows
                // FEMS_10160 and returns to the To box.
                TccapFexUserList toUsers = GetToUsers();
                if (toUsers.Count == 0)
                {
                    CmFEMessage.Show(this, CmFEMsgId.FEMS_10160);
                    toTextBox.Focus();
                    return;
                }

                // sendMail is passed by ref, and Send may set it to false. FEMS_10150 appears
                // whenever it is false after the call, which includes the case where the box was
                // unchecked from the start.
                bool sendMail = notifyMailCheckBox.Checked;
                sendResult = SendFile(toUsers, ref sendMail);
                if (!sendMail)
                {
                    CmFEMessage.Show(this, CmFEMsgId.FEMS_10150);
                }
                // Setting DialogResult on a modal form closes it. With a null result the dialog
                // stays open for another attempt.
                if (sendResult != null)
                {
                    this.DialogResult = DialogResult.OK;
                }

                #region 署名の保存
                // The signature is saved only after SendFile returns without throwing. Any save
                // failure is ignored.
                try
                {
                    UserConfigMailInformation.SetSignature(signatureTextBox.Text);
                }
                catch
                {
                }
                #endregion
            }
            catch (TccapFexInvalidSendMailException)
            {
                // Both mail exception types map to the same message. They are caught before the
                // general Exception handler so that it does not take them.
                CmFEMessage.Show(this, CmFEMsgId.FEMS_10330);
            }
            catch (TccapFexSendMailFailedException)
            {
                CmFEMessage.Show(this, CmFEMsgId.FEMS_10330);
            }
            catch (Exception ex)
            {
                // All other failures show the exception text, including the file-not-found
                // exception raised by SendFile.
                CmFEExceptionMessage.Show(this, ex);
            }
        }
         #endregion

        #region プライベートメソッド

        /// <summary>
        /// 宛先ユーザを設定します。
        /// </summary>
        /// <param name="user">宛先ユーザリスト</param>
        private void SetToUser(TccapFexUser user)
        {
            // The display name is only shown to the user. The user object in Tag is what
            // GetToUsers returns.
            toTextBox.Text = user.DisplayName;
            toTextBox.Tag = user;
        }
        /// <summary>
        /// 変更後の宛先ユーザを取得します。
        /// </summary>
        /// <returns>宛先ユーザリスト</returns>
        private TccapFexUserList GetToUsers()
        {
            // Returns null when no recipient has been set by SetToUser.
            if (toTextBox.Tag == null)
            {
                return null;
            }

            // The list always holds exactly one user, the one stored by SetToUser.
            TccapFexUserList fexUserList = new TccapFexUserList();
            TccapFexUser user = (TccapFexUser)(toTextBox.Tag);
            fexUserList.Add(user);

            return fexUserList;
        }

        /// <summary>
        /// 複数の添付ファイルパスを追加する。
        /// </summary>
        /// <param name="paths">Path配列</param>
        private void AddAttachFile(string[] paths)
        {
            // Paths are sorted into three lists: accepted paths, duplicate file names, and file
            // names that are too long.
            List<string> addPathList = new List<string>();
            List<string> sameItemNameList = new List<string>();
            List<string> hugeNameList = new List<string>();

            // Shift_JISでエンコードされたバイト列用
            Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
            // Names are measured in Shift_JIS bytes, so each ASCII character counts as one byte
            // and each kanji as two.
            foreach (string path in paths)
            {
                string itemName = Path.GetFileName(path);
                // The string indexer looks up rows by Name, which AddAttachFile(string) sets to
                // the bare file name. A file is therefore a duplicate if a row with the same name
                // exists from any folder, or if the identical full path already appears in this
                // batch.
                ListViewItem item = this.attachFileListView.Items[itemName];
                if (item != null || addPathList.Contains(path))
                {
                    // 重複しているアイテムはAddAttachFileメソッドでは追加しない
                    sameItemNameList.Add(itemName);

                    continue;
                }

                // 追加対象のファイル名のバイト数を取得
                int bytes = enc.GetByteCount(itemName);
                // For example, a name of 50 kanji is 100 bytes and is accepted, while 51 kanji
                // gives 102 bytes and is rejected.
                if (bytes > 100)
                {
                    // ファイル名が100バイトを超えるファイルのファイル名を格納
                    hugeNameList.Add(itemName);

                    continue;
                }

                // 重複せず上限バイト数以内のものは、追加対象のパスとして保持しておく
                addPathList.Add(path);
            }

            // Each kind of rejection produces one message, listing its names one per line.
            if (sameItemNameList.Count != 0)
            {
                // 重複したファイル名が存在する場合はメッセージを表示する
                string joinedName = string.Join("\n", sameItemNameList.ToArray());
                CmFEMessage.Show(this, CmFEMsgId.FEMS_10080, joinedName);
            }

            if (hugeNameList.Count != 0)
            {
                // ファイル名の長さが100バイトを超えるファイルがあった場合
                // それらファイル名を1行ずつ連結してメッセージを表示する
                string joinedName = string.Join("\n", hugeNameList.ToArray());
                CmFEMessage.Show(this, CmFEMsgId.FEMS_10140, joinedName);
            }

            // Redraw is suspended while rows are added, and the list repaints once when the lock
            // is disposed.
            using (new TccomScopedUpdateLock(attachFileListView))
            {
                // 上述内容を除外したパスをリストに追加して表示する
                foreach (string path in addPathList)
                {
                    // Directories pass the name checks above but are skipped here without any
                    // message.
                    if (Directory.Exists(path))
                    {
                        continue;
                    }

                    // A null return, which happens when the icon cannot be read, has already been
                    // reported to the user, so it is ignored here.
                    AddAttachFile(path);
                }
            }
        }

        /// <summary>
        /// 指定された添付ファイルパスを追加する。
        /// </summary>
        /// <param name="path">ファイルパス</param>
        private ListViewItem AddAttachFile(string path)
        {
            //サイズは初期化前に取得しておく
            TccapFexFileProperty fileProperty = new TccapFexFileProperty();
            // The size is taken before the icon is read, so a file that cannot be read fails here
            // rather than in the icon step.
            FileInfo fileInfo = new FileInfo(path);
            fileProperty.Name = Path.GetFileName(path);
            fileProperty.Path = Path.GetDirectoryName(path);
            // Files larger than int can hold are clamped. A 3 GiB file, for example, is stored as
            // 2,147,483,647.
            fileProperty.Size = (int)Math.Min(fileInfo.Length, int.MaxValue);

            //アイコンを取得してImageListに追加
            int iconIndex = -1;

            // If reading the icon fails, the exception is logged, FEMS_10540 names the file, and
            // no row is added.
            try
            {
                //アイコン取得
                Icon icon = TccomIconExtractor.ExtractAssociatedIcon(path, 
                                                    TccomExtractIconSize.Large,
                                                    TccomExtractIconStates.Default,
                                                    false);

                //アイコンをImageListに追加
                attachFileListImageList.Images.Add(icon);
                // The local Icon is disposed once it has been added to the image list.
                icon.Dispose();

                //アイコンのIndexを取得
                iconIndex = attachFileListImageList.Images.Count - 1;
            }
            catch (Exception ex)
            {
                // ここで例外が発生した場合は、添付ファイルをリストに
                // 追加しない。ユーザに対するエラーメッセージを出しながら
                // ログに例外情報を出力する。
                string logInfo = ex.GetType().Name + " 例外発生：" + ex.Message;
                // The log entry names this class and method along with the exception type and
                // message.
                TccomLog.WriteLog(GetType().Name,
                                  MethodInfo.GetCurrentMethod().Name,
                                  logInfo);

                // ユーザ向けメッセージ表示
                CmFEMessage.Show(this,
                                 CmFEMsgId.FEMS_10540,
                                 Path.GetFileName(path));

                // Returning null tells the batch caller that this path produced no row.
                return null;
            }

            //リストビューアイテム作成
            ListViewItem item = new ListViewItem(new string[] { fileProperty.Name, 
                                                               FileSizeFormatter.ToString(fileProperty.Size, FileSizeUnit.KB), 
                                                               fileProperty.Path });
            // The index points at the icon just appended. Removing rows does not remove their
            // images.
            item.ImageIndex = iconIndex;
            // The Tag is read by UpdateAttachFileSize, the double-click handler and SendFile.
            item.Tag = fileProperty;
            // The row key is the file name, which is what the duplicate lookup in
            // AddAttachFile(string[]) matches.
            item.Name = fileProperty.Name;

            //リストビューにアイテム追加
            return attachFileListView.Items.Add(item);
        }

        /// <summary>
        /// 選択されているファイルを削除する。
        /// </summary>
        private void DeleteSelectedAttachFile()
        {
            // Removes every selected row, whether triggered by the button or the Delete key.
            using (new TccomScopedWaitCursor())
            {
                using (new TccomScopedUpdateLock(attachFileListView))
                {
                    // Each item removes itself from the list view.
                    ListViewUtility.ForEach(attachFileListView.SelectedItems, item =>
                    {
                        item.Remove();
                    });

                    //合計ファイルサイズの更新
                    UpdateAttachFileSize();
                }
            }
        }

        /// <summary>
        /// 合計ファイルサイズを更新する。
        /// </summary>
        private void UpdateAttachFileSize()
        {
            // A long accumulator lets the sum go past the int range. For example, two clamped
            // files of 2,147,483,647 bytes each total 4,294,967,294.
            long length = 0;
            ListViewUtility.ForEachTag<TccapFexFileProperty>(
                attachFileListView.Items,
                ((TccapFexFileProperty prop) =>
                {
                    length += prop.Size;
                }));

            // Setting FileLength updates the label text, and ErrorCheck reads the same value.
            fileSizeLabel.FileLength = length;
        }

        /// <summary>
        /// 送信前に入力エラーチェックを行う。
        /// </summary>
        private bool ErrorCheck()
        {
            // Checks run in order: To, subject, attachments, total size, comment. The first
            // failure shows its message, focuses the related control and returns false.
            if (this.toTextBox.Text == string.Empty)
            {
                CmFEMessage.Show(this, CmFEMsgId.FEMS_10010);
                toTextBox.Focus();

                return false;
            }

            if (this.subjectTextBox.Text == string.Empty)
            {
                CmFEMessage.Show(this, CmFEMsgId.FEMS_10020);
                subjectTextBox.Focus();

                return false;
            }

            if (this.attachFileListView.Items.Count == 0)
            {
                CmFEMessage.Show(this, CmFEMsgId.FEMS_10030);
                addAttachFileButton.Focus();

                return false;
            }

            // The long total is clamped to int before validation, so any total above int.MaxValue
            // is checked as int.MaxValue.
            if (!TccapFexUtility.IsValidSendFileSize((int)Math.Min(fileSizeLabel.FileLength, int.MaxValue)))
            {
                CmFEMessage.Show(this, CmFEMsgId.FEMS_10040);
                attachFileListView.Focus();

                return false;
            }

            //コメント確認
            if (this.commentTextBox.Text == string.Empty)
            {
                //メッセージ出力
                if (CmFEMessage.Show(this, CmFEMsgId.FEMS_20010) == DialogResult.Cancel)
                {
                    // An empty comment only asks for confirmation. Cancel stops the send, and any
                    // other answer lets it continue.
                    return false;
                }
            }

            // Reaching here means every check passed or the user confirmed sending without a
            // comment.
            return true;
        }

        /// <summary>
        /// ファイルを送信する。
        /// </summary>
        /// <param name="toUsers">宛先ユーザリスト</param>
        /// <param name="sendMail">メール通知有無</param>
        /// <returns>送信結果</returns>
        private TccapFexSendInfo SendFile(TccapFexUserList toUsers, ref bool sendMail)
        {
            //送信ファイルの更新確認。
            try
            {
                //ファイルサイズ更新
                ListViewUtility.ForEachTag<TccapFexFileProperty>(
                    attachFileListView.Items,
                    ((TccapFexFileProperty prop) =>
                    {

                        // Sizes are re-read from disk so that changes made after the files were
                        // added are sent. Any failure, such as a deleted file, is rethrown below
                        // as TccomFTUploadFileNotFoundException.
                        prop.Size = (int)new FileInfo(Path.Combine(prop.Path, prop.Name)).Length;

                    }));
            }
            catch
            {
                // The original exception is discarded, and the new one reaches the general catch
                // in sendButton_Click.
                throw new TccomFTUploadFileNotFoundException();
            }

            // ユーザ情報を取得
            LoginInfo.TccapLifMiniLoginUserInfo userInfo = CmFELoginManager.Instance.MiniLoginInfo.UserInfo;

            // The sender identity comes from the current login rather than from any field of this
            // form.
            string fromUserDisplayName = userInfo.UserDisplayName;
            // These names, together with the To, subject, comment and signature texts and the list
            // of row Tags, build the exchange property. Send then receives null as its first
            // argument, the recipients, this window handle, and sendMail by ref.
            string fromUserKeyName = userInfo.UserKeyName;

            // 交換情報を初期設定
            TccapFexExchangeProperty exchangeProperty
                = FexFileExchangeUtility.CreateExchangeProperty(
                        fromUserDisplayName,
                        fromUserKeyName,
                        this.toTextBox.Text,
                        this.subjectTextBox.Text,
                        this.commentTextBox.Text,
                        this.signatureTextBox.Text,
                        ListViewUtility.ItemsTagToList<TccapFexFileProperty>(attachFileListView.Items));

            // ファイル送信を実行。
            return TccapFexFileExchange.GetInstance().Send(null, toUsers, exchangeProperty, this.Handle, ref sendMail);
        }

        #endregion

        #region フォームデザイン

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the image list and tooltip, which were created
            // with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面コントロールを初期化します。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.attachFileListImageList = new System.Windows.Forms.ImageList(this.components);
            this.cancelButton = new System.Windows.Forms.Button();
            this.sendButton = new System.Windows.Forms.Button();
            this.attachFileSelectDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.subjectTextBox = new QuanoTec.Common.Forms.TccomNameCodeTextBox();
            this.referToButton = new System.Windows.Forms.Button();
            this.toTextBox = new System.Windows.Forms.TextBox();
            this.commentTextBox = new System.Windows.Forms.TextBox();
            this.attachFileListView = new QuanoTec.Common.Forms.TccomListViewBase();
            this.fileNameColumn = new System.Windows.Forms.ColumnHeader();
            this.fileSizeColumn = new System.Windows.Forms.ColumnHeader();
            this.filePathColumn = new System.Windows.Forms.ColumnHeader();
            this.deleteAttachFileButton = new System.Windows.Forms.Button();
            this.addAttachFileButton = new System.Windows.Forms.Button();
            this.notifyMailCheckBox = new System.Windows.Forms.CheckBox();
            this.signatureTextBox = new System.Windows.Forms.TextBox();
            this.fileSizeLabel = new FileSizeLabel();
            this.addressPanel = new System.Windows.Forms.Panel();
            this.subjectLabel = new System.Windows.Forms.Label();
            this.toMailAddress = new System.Windows.Forms.TextBox();
            this.toLabel = new System.Windows.Forms.Label();
            this.commentPanel = new System.Windows.Forms.Panel();
            this.commentLabel = new System.Windows.Forms.Label();
            this.sendFilePanel = new System.Windows.Forms.Panel();
            this.signatureLabel = new System.Windows.Forms.Label();
            this.attachLabel = new System.Windows.Forms.Label();
            this.notifyMailPanel = new System.Windows.Forms.Panel();
            this.notifyMailLabel = new System.Windows.Forms.Label();
            this.addressPanel.SuspendLayout();
            this.commentPanel.SuspendLayout();
            this.sendFilePanel.SuspendLayout();
            this.notifyMailPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // attachFileListImageList
            // 
            this.attachFileListImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.attachFileListImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.attachFileListImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cancelButton.Location = new System.Drawing.Point(520, 492);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(89, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "キャンセル(&C)";
            this.toolTip.SetToolTip(this.cancelButton, "送信処理をキャンセルし、当画面を閉じます。");
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // sendButton
            // 
            this.sendButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sendButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.sendButton.Location = new System.Drawing.Point(428, 492);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(86, 23);
            this.sendButton.TabIndex = 4;
            this.sendButton.Text = "送信(&S)";
            this.toolTip.SetToolTip(this.sendButton, "入力、設定した内容をファイルを送信します。");
            this.sendButton.UseVisualStyleBackColor = true;
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // attachFileSelectDialog
            // 
            this.attachFileSelectDialog.Filter = "すべてのファイル(*.*)|*.*";
            this.attachFileSelectDialog.Multiselect = true;
            this.attachFileSelectDialog.RestoreDirectory = true;
            this.attachFileSelectDialog.Title = "送信ファイルの選択";
            // 
            // subjectTextBox
            // 
            this.subjectTextBox.HalfCode = false;
            this.subjectTextBox.Location = new System.Drawing.Point(89, 33);
            this.subjectTextBox.MaxLength = 60;
            this.subjectTextBox.Name = "subjectTextBox";
            this.subjectTextBox.Size = new System.Drawing.Size(306, 19);
            this.subjectTextBox.TabIndex = 4;
            this.toolTip.SetToolTip(this.subjectTextBox, "件名を入力します。");
            // 
            // referToButton
            // 
            this.referToButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.referToButton.Location = new System.Drawing.Point(407, 5);
            this.referToButton.Name = "referToButton";
            this.referToButton.Size = new System.Drawing.Size(65, 23);
            this.referToButton.TabIndex = 2;
            this.referToButton.Text = "参照";
            this.toolTip.SetToolTip(this.referToButton, "送信先アドレス帳より、送信先を選択します。");
            this.referToButton.UseVisualStyleBackColor = true;
            this.referToButton.Click += new System.EventHandler(this.referToButton_Click);
            // 
            // toTextBox
            // 
            this.toTextBox.Location = new System.Drawing.Point(89, 7);
            this.toTextBox.MaxLength = 60;
            this.toTextBox.Name = "toTextBox";
            this.toTextBox.ReadOnly = true;
            this.toTextBox.Size = new System.Drawing.Size(306, 19);
            this.toTextBox.TabIndex = 1;
            this.toolTip.SetToolTip(this.toTextBox, "送信先の名称が表示されます。");
            // 
            // commentTextBox
            // 
            this.commentTextBox.AcceptsReturn = true;
            this.commentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.commentTextBox.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.commentTextBox.Location = new System.Drawing.Point(89, 6);
            this.commentTextBox.MaxLength = 1000;
            this.commentTextBox.Multiline = true;
            this.commentTextBox.Name = "commentTextBox";
            this.commentTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.commentTextBox.Size = new System.Drawing.Size(524, 93);
            this.commentTextBox.TabIndex = 0;
            this.toolTip.SetToolTip(this.commentTextBox, "コメントを入力します。");
            // 
            // attachFileListView
            // 
            this.attachFileListView.AllowDrop = true;
            this.attachFileListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.attachFileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.fileNameColumn,
            this.fileSizeColumn,
            this.filePathColumn});
            this.attachFileListView.FullRowSelect = true;
            this.attachFileListView.HideSelection = false;
            this.attachFileListView.Location = new System.Drawing.Point(89, 104);
            this.attachFileListView.Name = "attachFileListView";
            this.attachFileListView.Size = new System.Drawing.Size(524, 162);
            this.attachFileListView.SmallImageList = this.attachFileListImageList;
            this.attachFileListView.TabIndex = 5;
            this.toolTip.SetToolTip(this.attachFileListView, "送信しようとしているファイルが表示されます。");
            this.attachFileListView.UseCompatibleStateImageBehavior = false;
            this.attachFileListView.View = System.Windows.Forms.View.Details;
            this.attachFileListView.SelectedIndexChanged += new System.EventHandler(this.attachFileListView_SelectedIndexChanged);
            this.attachFileListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.attachFileListView_DragDrop);
            this.attachFileListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.attachFileListView_DragEnter);
            this.attachFileListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.attachFileListView_KeyDown);
            this.attachFileListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.attachFileListView_MouseDoubleClick);
            // 
            // fileNameColumn
            // 
            this.fileNameColumn.Text = "ファイル名";
            this.fileNameColumn.Width = 196;
            // 
            // fileSizeColumn
            // 
            this.fileSizeColumn.Text = "ファイルサイズ";
            this.fileSizeColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.fileSizeColumn.Width = 90;
            // 
            // filePathColumn
            // 
            this.filePathColumn.Text = "ファイルパス";
            this.filePathColumn.Width = 215;
            // 
            // deleteAttachFileButton
            // 
            this.deleteAttachFileButton.Enabled = false;
            this.deleteAttachFileButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.deleteAttachFileButton.Location = new System.Drawing.Point(224, 77);
            this.deleteAttachFileButton.Name = "deleteAttachFileButton";
            this.deleteAttachFileButton.Size = new System.Drawing.Size(130, 23);
            this.deleteAttachFileButton.TabIndex = 4;
            this.deleteAttachFileButton.Text = "送信ファイル取消し";
            this.toolTip.SetToolTip(this.deleteAttachFileButton, "送信しようとしたファイルを取り消します。");
            this.deleteAttachFileButton.UseVisualStyleBackColor = true;
            this.deleteAttachFileButton.Click += new System.EventHandler(this.deleteAttachFileButton_Click);
            // 
            // addAttachFileButton
            // 
            this.addAttachFileButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addAttachFileButton.Location = new System.Drawing.Point(88, 77);
            this.addAttachFileButton.Name = "addAttachFileButton";
            this.addAttachFileButton.Size = new System.Drawing.Size(130, 23);
            this.addAttachFileButton.TabIndex = 3;
            this.addAttachFileButton.Text = "ファイル選択";
            this.toolTip.SetToolTip(this.addAttachFileButton, "送信するファイルを選択します。\r\n一度に送信できるファイルサイズは、合計100MBです。100MBまでであれば、何ファイルでも同時に送信することができます。");
            this.addAttachFileButton.UseVisualStyleBackColor = true;
            this.addAttachFileButton.Click += new System.EventHandler(this.addAttachFileButton_Click);
            // 
            // notifyMailCheckBox
            // 
            this.notifyMailCheckBox.AutoSize = true;
            this.notifyMailCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.notifyMailCheckBox.Location = new System.Drawing.Point(90, 3);
            this.notifyMailCheckBox.Name = "notifyMailCheckBox";
            this.notifyMailCheckBox.Size = new System.Drawing.Size(223, 16);
            this.notifyMailCheckBox.TabIndex = 0;
            this.notifyMailCheckBox.Text = "ファイル送信とともにメールによる通知を行う";
            this.toolTip.SetToolTip(this.notifyMailCheckBox, "ファイル送信時に、送信先に対して通知用のメール配信を行うかどうか選択します。\r\n送信者、及び、受信者のメールアドレスが設定されている必要があります。");
            this.notifyMailCheckBox.UseVisualStyleBackColor = true;
            // 
            // signatureTextBox
            // 
            this.signatureTextBox.AcceptsReturn = true;
            this.signatureTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.signatureTextBox.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.signatureTextBox.Location = new System.Drawing.Point(89, 2);
            this.signatureTextBox.MaxLength = 500;
            this.signatureTextBox.Multiline = true;
            this.signatureTextBox.Name = "signatureTextBox";
            this.signatureTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.signatureTextBox.Size = new System.Drawing.Size(524, 68);
            this.signatureTextBox.TabIndex = 1;
            this.toolTip.SetToolTip(this.signatureTextBox, "署名を入力します。");
            // 
            // fileSizeLabel
            // 
            this.fileSizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fileSizeLabel.FileSizeFormat = "合計ファイルサイズ： {0}{1}";
            this.fileSizeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fileSizeLabel.Location = new System.Drawing.Point(409, 88);
            this.fileSizeLabel.Name = "fileSizeLabel";
            this.fileSizeLabel.Size = new System.Drawing.Size(206, 12);
            this.fileSizeLabel.TabIndex = 6;
            this.fileSizeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip.SetToolTip(this.fileSizeLabel, "合計ファイルサイズ");
            // 
            // addressPanel
            // 
            this.addressPanel.Controls.Add(this.subjectTextBox);
            this.addressPanel.Controls.Add(this.subjectLabel);
            this.addressPanel.Controls.Add(this.referToButton);
            this.addressPanel.Controls.Add(this.toMailAddress);
            this.addressPanel.Controls.Add(this.toTextBox);
            this.addressPanel.Controls.Add(this.toLabel);
            this.addressPanel.Location = new System.Drawing.Point(0, 11);
            this.addressPanel.Name = "addressPanel";
            this.addressPanel.Size = new System.Drawing.Size(629, 58);
            this.addressPanel.TabIndex = 0;
            // 
            // subjectLabel
            // 
            this.subjectLabel.AutoSize = true;
            this.subjectLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.subjectLabel.Location = new System.Drawing.Point(7, 36);
            this.subjectLabel.Name = "subjectLabel";
            this.subjectLabel.Size = new System.Drawing.Size(35, 12);
            this.subjectLabel.TabIndex = 3;
            this.subjectLabel.Text = "件名：";
            // 
            // toMailAddress
            // 
            this.toMailAddress.Location = new System.Drawing.Point(89, 7);
            this.toMailAddress.MaxLength = 256;
            this.toMailAddress.Name = "toMailAddress";
            this.toMailAddress.Size = new System.Drawing.Size(306, 19);
            this.toMailAddress.TabIndex = 1;
            this.toMailAddress.Visible = false;
            // 
            // toLabel
            // 
            this.toLabel.AutoSize = true;
            this.toLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.toLabel.Location = new System.Drawing.Point(7, 10);
            this.toLabel.Name = "toLabel";
            this.toLabel.Size = new System.Drawing.Size(47, 12);
            this.toLabel.TabIndex = 0;
            this.toLabel.Text = "送信先：";
            // 
            // commentPanel
            // 
            this.commentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.commentPanel.Controls.Add(this.commentTextBox);
            this.commentPanel.Controls.Add(this.commentLabel);
            this.commentPanel.Location = new System.Drawing.Point(0, 70);
            this.commentPanel.Name = "commentPanel";
            this.commentPanel.Size = new System.Drawing.Size(629, 102);
            this.commentPanel.TabIndex = 1;
            // 
            // commentLabel
            // 
            this.commentLabel.AutoSize = true;
            this.commentLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.commentLabel.Location = new System.Drawing.Point(7, 8);
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.Size = new System.Drawing.Size(44, 12);
            this.commentLabel.TabIndex = 1;
            this.commentLabel.Text = "コメント：";
            // 
            // sendFilePanel
            // 
            this.sendFilePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sendFilePanel.Controls.Add(this.signatureTextBox);
            this.sendFilePanel.Controls.Add(this.signatureLabel);
            this.sendFilePanel.Controls.Add(this.fileSizeLabel);
            this.sendFilePanel.Controls.Add(this.attachFileListView);
            this.sendFilePanel.Controls.Add(this.deleteAttachFileButton);
            this.sendFilePanel.Controls.Add(this.addAttachFileButton);
            this.sendFilePanel.Controls.Add(this.attachLabel);
            this.sendFilePanel.Location = new System.Drawing.Point(0, 173);
            this.sendFilePanel.Name = "sendFilePanel";
            this.sendFilePanel.Size = new System.Drawing.Size(629, 270);
            this.sendFilePanel.TabIndex = 2;
            // 
            // signatureLabel
            // 
            this.signatureLabel.AutoSize = true;
            this.signatureLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.signatureLabel.Location = new System.Drawing.Point(11, 4);
            this.signatureLabel.Name = "signatureLabel";
            this.signatureLabel.Size = new System.Drawing.Size(35, 12);
            this.signatureLabel.TabIndex = 0;
            this.signatureLabel.Text = "署名：";
            // 
            // attachLabel
            // 
            this.attachLabel.AutoSize = true;
            this.attachLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.attachLabel.Location = new System.Drawing.Point(7, 82);
            this.attachLabel.Name = "attachLabel";
            this.attachLabel.Size = new System.Drawing.Size(69, 12);
            this.attachLabel.TabIndex = 2;
            this.attachLabel.Text = "送信ファイル：";
            // 
            // notifyMailPanel
            // 
            this.notifyMailPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.notifyMailPanel.Controls.Add(this.notifyMailLabel);
            this.notifyMailPanel.Controls.Add(this.notifyMailCheckBox);
            this.notifyMailPanel.Location = new System.Drawing.Point(0, 445);
            this.notifyMailPanel.Name = "notifyMailPanel";
            this.notifyMailPanel.Size = new System.Drawing.Size(629, 37);
            this.notifyMailPanel.TabIndex = 3;
            // 
            // notifyMailLabel
            // 
            this.notifyMailLabel.AutoSize = true;
            this.notifyMailLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.notifyMailLabel.Location = new System.Drawing.Point(109, 21);
            this.notifyMailLabel.Name = "notifyMailLabel";
            this.notifyMailLabel.Size = new System.Drawing.Size(320, 12);
            this.notifyMailLabel.TabIndex = 1;
            this.notifyMailLabel.Text = "(メールアドレスが未設定の送信先にはメール通知は行われません。)";
            // 
            // D00010
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 523);
            this.Controls.Add(this.notifyMailPanel);
            this.Controls.Add(this.sendFilePanel);
            this.Controls.Add(this.commentPanel);
            this.Controls.Add(this.addressPanel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.sendButton);
            this.MinimizeBox = false;
            this.Name = "D00010";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ファイル送信";
            this.Load += new System.EventHandler(this.D00010_Load);
            this.addressPanel.ResumeLayout(false);
            this.addressPanel.PerformLayout();
            this.commentPanel.ResumeLayout(false);
            this.commentPanel.PerformLayout();
            this.sendFilePanel.ResumeLayout(false);
            this.sendFilePanel.PerformLayout();
            this.notifyMailPanel.ResumeLayout(false);
            this.notifyMailPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds the image list and tooltip so that Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button sendButton;
        /// <summary>
        /// Holds one icon per added row. Each row's ImageIndex points into this list.
        /// </summary>
        private System.Windows.Forms.ImageList attachFileListImageList;
        private System.Windows.Forms.OpenFileDialog attachFileSelectDialog;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel addressPanel;
        private QuanoTec.Common.Forms.TccomNameCodeTextBox subjectTextBox;
        private System.Windows.Forms.Label subjectLabel;
        private System.Windows.Forms.Button referToButton;
        /// <summary>
        /// A read-only box that shows the recipient's display name, while its Tag holds the
        /// recipient user object.
        /// </summary>
        private System.Windows.Forms.TextBox toTextBox;
        private System.Windows.Forms.Label toLabel;
        private System.Windows.Forms.Panel commentPanel;
        private System.Windows.Forms.TextBox commentTextBox;
        private System.Windows.Forms.Label commentLabel;
        private System.Windows.Forms.Panel sendFilePanel;
        /// <summary>
        /// Its FileLength holds the total attachment size used by both the label and ErrorCheck.
        /// </summary>
        private FileSizeLabel fileSizeLabel;
        /// <summary>
        /// Each row's Tag holds a TccapFexFileProperty and each row's Name holds the file name.
        /// </summary>
        private QuanoTec.Common.Forms.TccomListViewBase attachFileListView;
        private System.Windows.Forms.ColumnHeader fileNameColumn;
        private System.Windows.Forms.ColumnHeader fileSizeColumn;
        private System.Windows.Forms.ColumnHeader filePathColumn;
        private System.Windows.Forms.Button deleteAttachFileButton;
        private System.Windows.Forms.Button addAttachFileButton;
        private System.Windows.Forms.Label attachLabel;
        private System.Windows.Forms.Panel notifyMailPanel;
        public System.Windows.Forms.Label notifyMailLabel;
        /// <summary>
        /// Its state is the initial value of sendMail passed to Send.
        /// </summary>
        private System.Windows.Forms.CheckBox notifyMailCheckBox;
        private System.Windows.Forms.TextBox toMailAddress;
        private System.Windows.Forms.TextBox signatureTextBox;
        private System.Windows.Forms.Label signatureLabel;

        #endregion

    }
}
