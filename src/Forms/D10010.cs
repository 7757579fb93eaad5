/*
 * Login dialog. Load fills the product code and login ID from the config's login info and leaves
 * the password empty. Login, also reached by Enter, calls LoginExecute with the three fields. Only
 * if that returns without throwing does it write the two values back and close with OK; on an
 * exception it shows the message and stays open. The network button opens D10020 modally from
 * here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuanoTec.Common;
using QuanoTec.Mini.FileExchange.Config;

namespace QuanoTec.Mini.FileExchange.Forms
{
    /// <summary>
    /// ログイン画面。ログインに失敗したときはエラーを表示して開いたままにします。
    /// </summary>
    public class D10010 : Form
    {
        public D10010()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 前回のプロダクトコードとログインIDを表示
        /// </summary>
        private void D10010_Load(object sender, EventArgs e)
        {
            CmFEConfigDataLoginInfo loginInfo = CmFEConfigManager.Instance.Config.LoginInfo;
            txtProductCode.Text = loginInfo.ProductCd;
            txtLoginId.Text = loginInfo.LoginId;
        }

        /// <summary>
        /// ログインクリック処理
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                using (new TccomScopedWaitCursor())
                {
                    CmFELoginManager.Instance.LoginExecute(txtProductCode.Text, txtLoginId.Text, txtPassword.Text);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the login, of whatever type, counts as a failed login and is
                // shown with its message.
                CmFEExceptionMessage.Show(this, ex);
                return;
            }

            // ログインできたプロダクトコードとログインIDを保存
            CmFEConfigDataLoginInfo loginInfo = CmFEConfigManager.Instance.Config.LoginInfo;
            // Stored only after a successful login, so a failed attempt does not replace the
            // previous values; the password is not stored here.
            loginInfo.ProductCd = txtProductCode.Text;
            loginInfo.LoginId = txtLoginId.Text;

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// ネットワーク設定クリック処理
        /// </summary>
        private void btnNetwork_Click(object sender, EventArgs e)
        {
            using (D10020 dialog = new D10020())
            {
                // Its result is ignored, and the login fields are left as they are.
                dialog.ShowDialog(this);
            }
        }

        private IContainer components;
        private Label lblProductCode;
        private Label lblLoginId;
        private Label lblPassword;
        private TextBox txtProductCode;
        private TextBox txtLoginId;
        private TextBox txtPassword;
        private Button btnNetwork;
        private Button btnLogin;
        private Button btnCancel;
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
            this.lblProductCode = new Label();
            this.lblLoginId = new Label();
            this.lblPassword = new Label();
            this.txtProductCode = new TextBox();
            this.txtLoginId = new TextBox();
            this.txtPassword = new TextBox();
            this.btnNetwork = new Button();
            this.btnLogin = new Button();
            this.btnCancel = new Button();
            this.toolTip = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lblProductCode
            // 
            this.lblProductCode.AutoSize = true;
            this.lblProductCode.Location = new Point(12, 15);
            this.lblProductCode.Name = "lblProductCode";
            this.lblProductCode.TabIndex = 0;
            this.lblProductCode.Text = "プロダクトコード：";
            // 
            // txtProductCode
            // 
            this.txtProductCode.ImeMode = ImeMode.Off;
            this.txtProductCode.Location = new Point(110, 12);
            this.txtProductCode.MaxLength = 50;
            this.txtProductCode.Name = "txtProductCode";
            this.txtProductCode.Size = new Size(200, 19);
            this.txtProductCode.TabIndex = 1;
            this.toolTip.SetToolTip(this.txtProductCode, "プロダクトコードを入力します。");
            // 
            // lblLoginId
            // 
            this.lblLoginId.AutoSize = true;
            this.lblLoginId.Location = new Point(12, 40);
            this.lblLoginId.Name = "lblLoginId";
            this.lblLoginId.TabIndex = 2;
            this.lblLoginId.Text = "ログインID：";
            // 
            // txtLoginId
            // 
            this.txtLoginId.ImeMode = ImeMode.Off;
            this.txtLoginId.Location = new Point(110, 37);
            this.txtLoginId.MaxLength = 50;
            this.txtLoginId.Name = "txtLoginId";
            this.txtLoginId.Size = new Size(200, 19);
            this.txtLoginId.TabIndex = 3;
            this.toolTip.SetToolTip(this.txtLoginId, "ログインIDを入力します。");
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(12, 65);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "パスワード：";
            // 
            // txtPassword
            // 
            this.txtPassword.ImeMode = ImeMode.Off;
            this.txtPassword.Location = new Point(110, 62);
            this.txtPassword.MaxLength = 50;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(200, 19);
            this.txtPassword.TabIndex = 5;
            this.toolTip.SetToolTip(this.txtPassword, "パスワードを入力します。");
            // 
            // btnNetwork
            // 
            this.btnNetwork.Location = new Point(12, 95);
            this.btnNetwork.Name = "btnNetwork";
            this.btnNetwork.Size = new Size(100, 24);
            this.btnNetwork.TabIndex = 8;
            this.btnNetwork.Text = "ネットワーク設定";
            this.toolTip.SetToolTip(this.btnNetwork, "プロキシサーバを設定します。");
            this.btnNetwork.UseVisualStyleBackColor = true;
            this.btnNetwork.Click += new EventHandler(this.btnNetwork_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new Point(140, 95);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(83, 24);
            this.btnLogin.TabIndex = 6;
            this.btnLogin.Text = "ログイン";
            this.toolTip.SetToolTip(this.btnLogin, "入力した内容でログインします。");
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(227, 95);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(83, 24);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "キャンセル";
            this.toolTip.SetToolTip(this.btnCancel, "ログインせずに終了します。");
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // D10010
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(324, 131);
            this.Controls.Add(this.lblProductCode);
            this.Controls.Add(this.txtProductCode);
            this.Controls.Add(this.lblLoginId);
            this.Controls.Add(this.txtLoginId);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNetwork);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "D10010";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CmFE ログイン";
            this.Load += new EventHandler(this.D10010_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
