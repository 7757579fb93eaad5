/*
 * Changes the login password. The current, new and confirmation entries are checked locally first,
 * then passed to CmFELoginManager.Instance.ChangePassword. If that call throws, the error code is
 * read from the exception and picks the message and which fields to clear. The dialog stays open
 * on any failure and closes with OK only after a successful change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QuanoTec.Common;
using QuanoTec.Mini.FileExchange.CommonControl;

namespace QuanoTec.Mini.FileExchange.Forms
{
    public class D10030 : Form
    {
        public D10030()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ＯＫクリック時の処理
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // 入力チェック
            if (IsError()) return;

            try{
                // Every exception from the change is caught here, so a failure never escapes the
                // click handler.
                CmFELoginManager.Instance.ChangePassword(passwordTextBox.Text,
                                                          newPasswordTextBox.Text);
            }
            catch (Exception err){

                // SetErrorMessage fills ErrorCode from the exception, and the branches below
                // compare against it.
                TccomErrorInfo errInfo = new TccomErrorInfo();
                errInfo.SetErrorMessage(err);

                // サーバーからの応答がパスワード不正
                if (errInfo.ErrorCode == "ETWCC_INVALID_PASSWORD"){
                    // The current password was wrong, so all three entries are cleared and input
                    // starts again from the top.
                    MessageShow(CmFEMsgId.FEMS_10510);
                    passwordTextBox.Text = string.Empty;
                    newPasswordTextBox.Text = string.Empty;
                    repeatedPasswordTextBox.Text = string.Empty;
                    passwordTextBox.Focus();
                }
                // サーバーからの応答が新しいパスワードが変更前のパスワードと同じ
                else if (errInfo.ErrorCode == "ETWCC_PASSWORD_NOT_CHANGED"){
                    // Only the new password was rejected, so the current password is kept and only
                    // the two new entries are cleared.
                    MessageShow(CmFEMsgId.FEMS_10520);
                    newPasswordTextBox.Text = string.Empty;
                    repeatedPasswordTextBox.Text = string.Empty;
                    newPasswordTextBox.Focus();
                }
                // サーバーからの応答がその他のエラー
                else{
                    // For any other error code the entries are left as typed so that the user can
                    // retry.
                    MessageShow(CmFEMsgId.FEMS_10530);
                }
                // Skips setting DialogResult, which keeps the dialog open.
                return;
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <returns>入力チェックエラー発生時に<c>true</c>を返します。
        /// 正常時は<c>false</c>を返します。</returns>
        private bool IsError()
        {
            // The checks run top to bottom and stop at the first failure. For example, with every
            // field empty, only the current-password message appears and focus goes to that box.
            if (string.IsNullOrEmpty(passwordTextBox.Text)){
                MessageShow(CmFEMsgId.FEMS_10470);
                passwordTextBox.Focus();
                return true;
            }

            if (string.IsNullOrEmpty(newPasswordTextBox.Text)){
                MessageShow(CmFEMsgId.FEMS_10480);
                newPasswordTextBox.Focus();
                return true;
            }

            if (string.IsNullOrEmpty(repeatedPasswordTextBox.Text)){
                MessageShow(CmFEMsgId.FEMS_10490);
                repeatedPasswordTextBox.Focus();
                return true;
            }

            // The comparison is ordinal and case-sensitive, so "Abc" and "abc" count as a mismatch
            // and both new entries are cleared.
            if (newPasswordTextBox.Text != repeatedPasswordTextBox.Text){
                MessageShow(CmFEMsgId.FEMS_10500);
                newPasswordTextBox.Text = string.Empty;
                repeatedPasswordTextBox.Text = string.Empty;
                newPasswordTextBox.Focus();
                return true;
            }

            return false;
        }

        /// <summary>
        /// メッセージを表示します。
        /// </summary>
        protected DialogResult MessageShow(CmFEMsgId id)
        {
            // Passing this makes the form the owner of the message box.
            return CmFEMessage.Show(this, id);
        }

        private IContainer components;
        private Panel bottomPanel;
        private Button cancelButton;
        private Button okButton;
        private Label passwordLabel;
        private CmFETextBox passwordTextBox;
        private CmFETextBox newPasswordTextBox;
        private Label newPasswordLabel;
        private CmFETextBox repeatedPasswordTextBox;
        private Label repeatedPasswordLabel;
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
            this.bottomPanel = new Panel();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.passwordLabel = new Label();
            this.newPasswordLabel = new Label();
            this.repeatedPasswordLabel = new Label();
            this.repeatedPasswordTextBox = new CmFETextBox();
            this.newPasswordTextBox = new CmFETextBox();
            this.passwordTextBox = new CmFETextBox();
            this.toolTip = new ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Location = new Point(0, 97);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new Size(426, 38);
            this.bottomPanel.TabIndex = 6;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.okButton.Location = new Point(228, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(90, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "確定(&K)";
            this.toolTip.SetToolTip(this.okButton, "設定した内容で確定します。");
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(324, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(90, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル(&C)";
            this.toolTip.SetToolTip(this.cancelButton, "設定した内容をキャンセルし、当画面を閉じます。");
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new Point(12, 15);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new Size(92, 12);
            this.passwordLabel.TabIndex = 0;
            this.passwordLabel.Text = "現在のパスワード：";
            // 
            // newPasswordLabel
            // 
            this.newPasswordLabel.AutoSize = true;
            this.newPasswordLabel.Location = new Point(12, 40);
            this.newPasswordLabel.Name = "newPasswordLabel";
            this.newPasswordLabel.Size = new Size(89, 12);
            this.newPasswordLabel.TabIndex = 2;
            this.newPasswordLabel.Text = "新しいパスワード：";
            // 
            // repeatedPasswordLabel
            // 
            this.repeatedPasswordLabel.AutoSize = true;
            this.repeatedPasswordLabel.Location = new Point(12, 65);
            this.repeatedPasswordLabel.Name = "repeatedPasswordLabel";
            this.repeatedPasswordLabel.Size = new Size(121, 12);
            this.repeatedPasswordLabel.TabIndex = 4;
            this.repeatedPasswordLabel.Text = "新しいパスワード(確認)：";
            // 
            // repeatedPasswordTextBox
            // 
            this.repeatedPasswordTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.repeatedPasswordTextBox.InputLimit = "";
            this.repeatedPasswordTextBox.Location = new Point(145, 62);
            this.repeatedPasswordTextBox.MaxLength = 50;
            this.repeatedPasswordTextBox.Name = "repeatedPasswordTextBox";
            this.repeatedPasswordTextBox.PasswordChar = '*';
            this.repeatedPasswordTextBox.Size = new Size(218, 19);
            this.repeatedPasswordTextBox.TabIndex = 5;
            this.toolTip.SetToolTip(this.repeatedPasswordTextBox, "確認用に新しいパスワードをもう一度入力します。");
            // 
            // newPasswordTextBox
            // 
            this.newPasswordTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.newPasswordTextBox.InputLimit = "";
            this.newPasswordTextBox.Location = new Point(145, 37);
            this.newPasswordTextBox.MaxLength = 50;
            this.newPasswordTextBox.Name = "newPasswordTextBox";
            this.newPasswordTextBox.PasswordChar = '*';
            this.newPasswordTextBox.Size = new Size(218, 19);
            this.newPasswordTextBox.TabIndex = 3;
            this.toolTip.SetToolTip(this.newPasswordTextBox, "新しいパスワードを入力します。");
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.passwordTextBox.InputLimit = "";
            this.passwordTextBox.Location = new Point(145, 12);
            this.passwordTextBox.MaxLength = 50;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new Size(218, 19);
            this.passwordTextBox.TabIndex = 1;
            this.toolTip.SetToolTip(this.passwordTextBox, "現在のログインパスワードを入力します。");
            // 
            // D10030
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(426, 135);
            this.Controls.Add(this.repeatedPasswordTextBox);
            this.Controls.Add(this.repeatedPasswordLabel);
            this.Controls.Add(this.newPasswordTextBox);
            this.Controls.Add(this.newPasswordLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.bottomPanel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "D10030";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "パスワード変更";
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
