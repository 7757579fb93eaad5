/*
 * Main window that lists received exchanges, filtered through a search dialog. Load restores the
 * saved window state and fills the list, and FormClosing writes the state back to the same config
 * object. Each refresh fetches the whole received list again and keeps only the items that the
 * search dialog's IsMatch accepts. Each kept item carries its received info in its Tag, so the
 * reply command can hand that info to the send dialog. One search dialog instance lives as long as
 * the window: Find shows it again, Show All resets it, and Dispose frees it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuanoTec.Club.FileExchange;
using QuanoTec.Club.FileExchange.Data;
using QuanoTec.Common;
using QuanoTec.Mini.FileExchange.Config;

namespace QuanoTec.Mini.FileExchange.Forms
{
    /// <summary>
    /// メイン画面。受信したファイル交換の一覧を、検索条件で絞り込んで表示します。
    /// </summary>
    public class D00000 : Form
    {
        /// <summary>
        /// 検索画面。検索条件を保持するため、使い回します。
        /// </summary>
        private D00050 findDialog = new D00050();

        public D00000()
        {
            InitializeComponent();

            // 体験版のときはタイトルに表示
            if (CmFELoginManager.Instance.IsTrial)
            {
                Text += " 体験版";
            }
        }

        /// <summary>
        /// 画面ロード処理。前回のウィンドウ状態を復元し、受信一覧を表示します。
        /// </summary>
        private void D00000_Load(object sender, EventArgs e)
        {
            int state = CmFEConfigManager.Instance.Config.MainFrame.State;
            // -1 means no state was saved. Otherwise the stored integer is cast back, so a window
            // closed while minimized reopens minimized.
            if (state != -1)
            {
                WindowState = (FormWindowState)state;
            }
            UpdateReceiveList();
        }

        /// <summary>
        /// 画面を閉じるときにウィンドウ状態を保存します。
        /// </summary>
        private void D00000_FormClosing(object sender, FormClosingEventArgs e)
        {
            CmFEConfigManager.Instance.Config.MainFrame.State = (int)WindowState;
        }

        /// <summary>
        /// 受信一覧を取得し、検索条件に一致するものを表示します。
        /// </summary>
        private void UpdateReceiveList()
        {
            try
            {
                // Both scoped objects are disposed when the block ends, in reverse order of
                // creation, also when the fetch throws.
                using (new TccomScopedWaitCursor())
                using (new TccomScopedUpdateLock(receiveListView))
                {
                    // The list is cleared before fetching. If GetReceiveList or a later item
                    // throws, the list is left empty or partly filled and the error is only shown.
                    receiveListView.Items.Clear();
                    foreach (TccapFexReceiveInfo info in TccapFexFileExchange.GetInstance().GetReceiveList())
                    {
                        if (findDialog.IsMatch(info.Subject, info.SendDate))
                        {
                            // The columns are subject, sender and send date. The date uses a
                            // 24-hour clock, so 2:05 PM shows as 14:05 after the year, month and
                            // day.
                            ListViewItem item = new ListViewItem(new string[] { info.Subject, info.FromUserDisplayName, info.SendDate.ToString("yyyy/MM/dd HH:mm") });
                            // replyMenuItem_Click casts this Tag back to TccapFexReceiveInfo, so
                            // it must stay that type.
                            item.Tag = info;
                            receiveListView.Items.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CmFEExceptionMessage.Show(this, ex);
            }
        }

        /// <summary>
        /// ファイル送信、または選択している受信への返信を行います。
        /// </summary>
        private void ShowSendDialog(TccapFexReceiveInfo replyInfo)
        {
            try
            {
                // A null replyInfo opens a new send. The dialog's result is ignored, and the list
                // is not refreshed afterwards.
                using (D00010 dialog = new D00010(replyInfo))
                {
                    dialog.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                CmFEExceptionMessage.Show(this, ex);
            }
        }

        private void sendMenuItem_Click(object sender, EventArgs e)
        {
            ShowSendDialog(null);
        }

        private void replyMenuItem_Click(object sender, EventArgs e)
        {
            if (receiveListView.SelectedItems.Count > 0)
            {
                ShowSendDialog((TccapFexReceiveInfo)receiveListView.SelectedItems[0].Tag);
            }
        }

        private void findMenuItem_Click(object sender, EventArgs e)
        {
            // The list is rebuilt only on OK; Cancel leaves the list as it was.
            if (findDialog.ShowDialog(this) == DialogResult.OK)
            {
                UpdateReceiveList();
            }
        }

        private void showAllMenuItem_Click(object sender, EventArgs e)
        {
            findDialog.Reset();
            UpdateReceiveList();
        }

        private void passwordMenuItem_Click(object sender, EventArgs e)
        {
            using (D10030 dialog = new D10030())
            {
                dialog.ShowDialog(this);
            }
        }

        private void versionMenuItem_Click(object sender, EventArgs e)
        {
            using (D09010 dialog = new D09010())
            {
                dialog.ShowDialog(this);
            }
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private IContainer components;
        private MenuStrip menuStrip;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem sendMenuItem;
        private ToolStripMenuItem replyMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem viewMenuItem;
        private ToolStripMenuItem findMenuItem;
        private ToolStripMenuItem showAllMenuItem;
        private ToolStripMenuItem toolMenuItem;
        private ToolStripMenuItem passwordMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem versionMenuItem;
        private ListView receiveListView;
        private ColumnHeader subjectColumn;
        private ColumnHeader fromColumn;
        private ColumnHeader dateColumn;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // findDialog is in neither components nor Controls, so it has to be disposed here
                // explicitly.
                findDialog.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the list before the menu strip, so the strip docks first at the top and the list
        /// fills the rest. It also wires Load and FormClosing, which the window-state handling
        /// depends on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.menuStrip = new MenuStrip();
            this.fileMenuItem = new ToolStripMenuItem();
            this.sendMenuItem = new ToolStripMenuItem();
            this.replyMenuItem = new ToolStripMenuItem();
            this.exitMenuItem = new ToolStripMenuItem();
            this.viewMenuItem = new ToolStripMenuItem();
            this.findMenuItem = new ToolStripMenuItem();
            this.showAllMenuItem = new ToolStripMenuItem();
            this.toolMenuItem = new ToolStripMenuItem();
            this.passwordMenuItem = new ToolStripMenuItem();
            this.helpMenuItem = new ToolStripMenuItem();
            this.versionMenuItem = new ToolStripMenuItem();
            this.receiveListView = new ListView();
            this.subjectColumn = new ColumnHeader();
            this.fromColumn = new ColumnHeader();
            this.dateColumn = new ColumnHeader();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] { this.fileMenuItem, this.viewMenuItem, this.toolMenuItem, this.helpMenuItem });
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.TabIndex = 0;
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.sendMenuItem, this.replyMenuItem, this.exitMenuItem });
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Text = "ファイル(&F)";
            // 
            // sendMenuItem
            // 
            this.sendMenuItem.Name = "sendMenuItem";
            this.sendMenuItem.Text = "ファイル送信(&S)";
            this.sendMenuItem.ToolTipText = "ファイルを送信します。";
            this.sendMenuItem.Click += new EventHandler(this.sendMenuItem_Click);
            // 
            // replyMenuItem
            // 
            this.replyMenuItem.Name = "replyMenuItem";
            this.replyMenuItem.Text = "返信(&R)";
            this.replyMenuItem.ToolTipText = "選択している受信ファイルの送信者に返信します。";
            this.replyMenuItem.Click += new EventHandler(this.replyMenuItem_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "終了(&X)";
            this.exitMenuItem.Click += new EventHandler(this.exitMenuItem_Click);
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.findMenuItem, this.showAllMenuItem });
            this.viewMenuItem.Name = "viewMenuItem";
            this.viewMenuItem.Text = "表示(&V)";
            // 
            // findMenuItem
            // 
            this.findMenuItem.Name = "findMenuItem";
            this.findMenuItem.Text = "検索(&F)";
            this.findMenuItem.ToolTipText = "条件を指定して受信一覧を絞り込みます。";
            this.findMenuItem.Click += new EventHandler(this.findMenuItem_Click);
            // 
            // showAllMenuItem
            // 
            this.showAllMenuItem.Name = "showAllMenuItem";
            this.showAllMenuItem.Text = "すべて表示(&A)";
            this.showAllMenuItem.ToolTipText = "受信一覧をすべて表示します。";
            this.showAllMenuItem.Click += new EventHandler(this.showAllMenuItem_Click);
            // 
            // toolMenuItem
            // 
            this.toolMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.passwordMenuItem });
            this.toolMenuItem.Name = "toolMenuItem";
            this.toolMenuItem.Text = "ツール(&T)";
            // 
            // passwordMenuItem
            // 
            this.passwordMenuItem.Name = "passwordMenuItem";
            this.passwordMenuItem.Text = "パスワード変更(&P)";
            this.passwordMenuItem.ToolTipText = "ログインパスワードを変更します。";
            this.passwordMenuItem.Click += new EventHandler(this.passwordMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.versionMenuItem });
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Text = "ヘルプ(&H)";
            // 
            // versionMenuItem
            // 
            this.versionMenuItem.Name = "versionMenuItem";
            this.versionMenuItem.Text = "バージョン情報(&A)";
            this.versionMenuItem.Click += new EventHandler(this.versionMenuItem_Click);
            // 
            // receiveListView
            // 
            this.receiveListView.Columns.AddRange(new ColumnHeader[] { this.subjectColumn, this.fromColumn, this.dateColumn });
            this.receiveListView.Dock = DockStyle.Fill;
            this.receiveListView.FullRowSelect = true;
            this.receiveListView.HideSelection = false;
            this.receiveListView.MultiSelect = false;
            this.receiveListView.Name = "receiveListView";
            this.receiveListView.TabIndex = 1;
            this.receiveListView.UseCompatibleStateImageBehavior = false;
            this.receiveListView.View = View.Details;
            // 
            // subjectColumn
            // 
            this.subjectColumn.Text = "件名";
            this.subjectColumn.Width = 300;
            // 
            // fromColumn
            // 
            this.fromColumn.Text = "送信者";
            this.fromColumn.Width = 150;
            // 
            // dateColumn
            // 
            this.dateColumn.Text = "日時";
            this.dateColumn.Width = 120;
            // 
            // D00000
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(600, 400);
            this.Controls.Add(this.receiveListView);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "D00000";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CmFE";
            this.Load += new EventHandler(this.D00000_Load);
            this.FormClosing += new FormClosingEventHandler(this.D00000_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
