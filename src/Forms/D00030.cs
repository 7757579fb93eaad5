/*
 * Address book dialog whose constructor fills the list with every user from GetUserAddress and
 * keeps each user in its item's Tag; any failure there propagates out of the constructor. OK,
 * Enter and double-click all go through SelectUser, which sets SelectedUser and closes with OK
 * only when a row is selected. Cancel closes with Cancel and leaves SelectedUser null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuanoTec.Club.FileExchange;
using QuanoTec.Club.FileExchange.Data;

namespace QuanoTec.Mini.FileExchange.Forms
{
    /// <summary>
    /// アドレス帳画面。送信先を一人選択します。
    /// </summary>
    public class D00030 : Form
    {
        public D00030()
        {
            InitializeComponent();

            // アドレス帳を表示
            foreach (TccapFexUser user in TccapFexFileExchange.GetInstance().GetUserAddress())
            {
                ListViewItem item = new ListViewItem(new string[] { user.DisplayName, user.MailAddress });
                item.Tag = user;
                userListView.Items.Add(item);
            }
        }

        /// <summary>
        /// 選択された送信先
        /// </summary>
        public TccapFexUser SelectedUser { get; private set; }

        /// <summary>
        /// ＯＫクリック処理
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            SelectUser();
        }

        /// <summary>
        /// ダブルクリック処理
        /// </summary>
        private void userListView_DoubleClick(object sender, EventArgs e)
        {
            SelectUser();
        }

        /// <summary>
        /// 選択している送信先で確定します。未選択のときは画面を閉じません。
        /// </summary>
        private void SelectUser()
        {
            // With no selection the dialog stays open and SelectedUser keeps its previous value.
            if (userListView.SelectedItems.Count == 0)
            {
                return;
            }
            SelectedUser = (TccapFexUser)userListView.SelectedItems[0].Tag;
            // Setting DialogResult on a modal form closes it. SelectedUser is set first, so it is
            // ready when ShowDialog returns.
            DialogResult = DialogResult.OK;
        }

        private IContainer components;
        private ListView userListView;
        private ColumnHeader nameColumn;
        private ColumnHeader mailAddressColumn;
        private Button okButton;
        private Button cancelButton;
        private ToolTip toolTip;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.userListView = new ListView();
            this.nameColumn = new ColumnHeader();
            this.mailAddressColumn = new ColumnHeader();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.toolTip = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // userListView
            // 
            this.userListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.userListView.Columns.AddRange(new ColumnHeader[] { this.nameColumn, this.mailAddressColumn });
            this.userListView.FullRowSelect = true;
            this.userListView.HideSelection = false;
            this.userListView.Location = new Point(12, 12);
            this.userListView.MultiSelect = false;
            this.userListView.Name = "userListView";
            this.userListView.Size = new Size(402, 200);
            this.userListView.TabIndex = 0;
            this.toolTip.SetToolTip(this.userListView, "送信先を選択します。");
            this.userListView.UseCompatibleStateImageBehavior = false;
            this.userListView.View = View.Details;
            this.userListView.DoubleClick += new EventHandler(this.userListView_DoubleClick);
            // 
            // nameColumn
            // 
            this.nameColumn.Text = "名前";
            this.nameColumn.Width = 180;
            // 
            // mailAddressColumn
            // 
            this.mailAddressColumn.Text = "メールアドレス";
            this.mailAddressColumn.Width = 200;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new Point(228, 222);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(90, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "確定(&K)";
            this.toolTip.SetToolTip(this.okButton, "選択した送信先で確定します。");
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(324, 222);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(90, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "キャンセル(&C)";
            this.toolTip.SetToolTip(this.cancelButton, "選択をキャンセルし、当画面を閉じます。");
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // D00030
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(426, 257);
            this.Controls.Add(this.userListView);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "D00030";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "アドレス帳";
            this.ResumeLayout(false);
        }
    }
}
