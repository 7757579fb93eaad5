/*
 * Edits the proxy settings held in CmFEConfigManager.Instance.Config.NetworkInfo. On load, the
 * stored values are copied into the controls, and the proxy fields are enabled or disabled to
 * match the checkbox. On OK, the address and port are checked only when the proxy is in use, and
 * then all five values are written back into that same object. The dialog closes only once
 * DialogResult is set, so a failed check leaves it open for correction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuanoTec.Common.Forms;
using QuanoTec.Mini.FileExchange.Config;

namespace QuanoTec.Mini.FileExchange.Forms
{
    public class D10020 : Form
    {
        public D10020()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ネットワーク設定初期化
        /// </summary>
        private void D10020_Load(object sender, EventArgs e)
        {
            // ネットワーク設定情報を取得
            CmFEConfigDataNetworkInfo networkInfo = CmFEConfigManager.Instance.Config.NetworkInfo;

            // Setting Checked fires CheckedChanged only when the value actually changes. The
            // explicit NetworkProxyEnableSetting call at the end of Load covers the case where it
            // stays false and the fields would otherwise remain enabled.
            chkNetworkProxy.Checked = networkInfo.Division;
            txtNetworkProxy.Text = networkInfo.Proxy;
            txtNetworkPort.Text = networkInfo.Port;
            txtNetworkUserId.Text = networkInfo.UserId;
            txtNetworkPassword.Text = networkInfo.Password;

            // プロキシ対応処理
            NetworkProxyEnableSetting();
        }

        /// <summary>
        /// ＯＫクリック処理
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // When the proxy is unused, no check runs at all, and whatever text sits in the
            // disabled fields is saved unvalidated.
            if (chkNetworkProxy.Checked)
            {
                // プロキシサーバ確認
                CmFEProxyInfo proxyInfo = new CmFEProxyInfo(txtNetworkProxy.Text, txtNetworkPort.Text);

                // ＩＰアドレスまたはドメイン名をチェックする
                if (!proxyInfo.CheckAddress())
                {
                    // btnOk has no DialogResult of its own, so returning here keeps the dialog
                    // open with focus on the faulty field.
                    CmFEMessage.Show(CmFEMsgId.FEMS_10420);
                    txtNetworkProxy.Focus();
                    return;
                }

                // プロキシポートの入力チェック
                bool isProxyPortErr = false;
                // The port is rejected if it is not an integer or lies outside 0 to
                // PROXY_PORT_NO_MAX. For example, "" and "80a" fail TryParse, "70000" exceeds the
                // bound even though MaxLength 5 allows it, "-1" is below zero, and "8080" passes.
                int proxyPort;

                // ポート番号が数値で無い場合は設定エラー
                if (int.TryParse(txtNetworkPort.Text, out proxyPort))
                {
                    // プロキシポート番号最大値チェック（65535より大きいか、マイナスの場合はエラー）
                    if (proxyPort > PROXY_PORT_NO_MAX || proxyPort < 0)
                    {
                        isProxyPortErr = true;
                    }
                }
                else
                {
                    isProxyPortErr = true;
                }
                // Both failure paths share a single message and focus target.
                if (isProxyPortErr)
                {
                    CmFEMessage.Show(CmFEMsgId.FEMS_10430);
                    txtNetworkPort.Focus();
                    return;
                }
            }

            // ネットワーク設定情報を取得
            CmFEConfigDataNetworkInfo networkInfo = CmFEConfigManager.Instance.Config.NetworkInfo;
            // Division is the stored flag for proxy use and mirrors the checkbox.
            if (chkNetworkProxy.Checked)
            {
                networkInfo.Division = true;
            }
            else
            {
                networkInfo.Division = false;
            }
            // These fields are saved even when the proxy is off, so the values survive until the
            // proxy is turned back on.
            networkInfo.Proxy = txtNetworkProxy.Text;
            networkInfo.Port = txtNetworkPort.Text;
            networkInfo.UserId = txtNetworkUserId.Text;
            networkInfo.Password = txtNetworkPassword.Text;

            // Closes the modal dialog and reports success only after every check has passed and
            // the config has been updated.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// キャンセルクリック処理
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// プロキシサーバ使用チェック処理
        /// </summary>
        private void chkNetworkProxy_CheckedChanged(object sender, EventArgs e)
        {
            // プロキシ対応処理
            NetworkProxyEnableSetting();
        }

        /// <summary>
        /// プロキシ対応処理
        /// </summary>
        private void NetworkProxyEnableSetting()
        {
            // Labels and text boxes are switched together so that the whole proxy group reads as
            // inactive when the checkbox is clear.
            if (chkNetworkProxy.Checked)
            {
                lblNetworkProxy.Enabled = true;
                lblNetworkPort.Enabled = true;
                lblNetworkUserId.Enabled = true;
                lblNetworkPassword.Enabled = true;
                txtNetworkProxy.Enabled = true;
                txtNetworkPort.Enabled = true;
                txtNetworkUserId.Enabled = true;
                txtNetworkPassword.Enabled = true;
            }
            else
            {
                lblNetworkProxy.Enabled = false;
                lblNetworkPort.Enabled = false;
                lblNetworkUserId.Enabled = false;
                lblNetworkPassword.Enabled = false;
                txtNetworkProxy.Enabled = false;
                txtNetworkPort.Enabled = false;
                txtNetworkUserId.Enabled = false;
                txtNetworkPassword.Enabled = false;
            }
        }

        /// <summary>
        /// Upper bound for the port check.
        /// </summary>
        const int PROXY_PORT_NO_MAX = 65535;

        private IContainer components;
        private GroupBox grpNetworkProxy;
        private TccomNumberTextBox txtNetworkPort;
        private Label lblNetworkPassword;
        private Label lblNetworkUserId;
        private Label lblNetworkPort;
        private Label lblNetworkProxy;
        private TextBox txtNetworkPassword;
        private TextBox txtNetworkUserId;
        private TextBox txtNetworkProxy;
        private CheckBox chkNetworkProxy;
        private Button btnCancel;
        private Button btnOk;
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
            this.grpNetworkProxy = new GroupBox();
            this.txtNetworkPort = new TccomNumberTextBox();
            this.lblNetworkPassword = new Label();
            this.lblNetworkUserId = new Label();
            this.lblNetworkPort = new Label();
            this.lblNetworkProxy = new Label();
            this.txtNetworkPassword = new TextBox();
            this.txtNetworkUserId = new TextBox();
            this.txtNetworkProxy = new TextBox();
            this.chkNetworkProxy = new CheckBox();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.toolTip = new ToolTip(this.components);
            this.grpNetworkProxy.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpNetworkProxy
            // 
            this.grpNetworkProxy.Controls.Add(this.txtNetworkPort);
            this.grpNetworkProxy.Controls.Add(this.lblNetworkPassword);
            this.grpNetworkProxy.Controls.Add(this.lblNetworkUserId);
            this.grpNetworkProxy.Controls.Add(this.lblNetworkPort);
            this.grpNetworkProxy.Controls.Add(this.lblNetworkProxy);
            this.grpNetworkProxy.Controls.Add(this.txtNetworkPassword);
            this.grpNetworkProxy.Controls.Add(this.txtNetworkUserId);
            this.grpNetworkProxy.Controls.Add(this.txtNetworkProxy);
            this.grpNetworkProxy.Controls.Add(this.chkNetworkProxy);
            this.grpNetworkProxy.Location = new Point(6, 13);
            this.grpNetworkProxy.Name = "grpNetworkProxy";
            this.grpNetworkProxy.Size = new Size(431, 82);
            this.grpNetworkProxy.TabIndex = 1;
            this.grpNetworkProxy.TabStop = false;
            this.grpNetworkProxy.Text = "                                    ";
            // 
            // txtNetworkPort
            // 
            this.txtNetworkPort.ImeMode = ImeMode.Off;
            this.txtNetworkPort.Location = new Point(277, 21);
            this.txtNetworkPort.MaxLength = 5;
            this.txtNetworkPort.Name = "txtNetworkPort";
            this.txtNetworkPort.Size = new Size(121, 19);
            this.txtNetworkPort.TabIndex = 4;
            this.toolTip.SetToolTip(this.txtNetworkPort, "プロキシサーバに接続するポート番号を入力します。");
            // 
            // lblNetworkPassword
            // 
            this.lblNetworkPassword.AutoSize = true;
            this.lblNetworkPassword.ImeMode = ImeMode.NoControl;
            this.lblNetworkPassword.Location = new Point(214, 52);
            this.lblNetworkPassword.Name = "lblNetworkPassword";
            this.lblNetworkPassword.Size = new Size(58, 12);
            this.lblNetworkPassword.TabIndex = 7;
            this.lblNetworkPassword.Text = "パスワード：";
            // 
            // lblNetworkUserId
            // 
            this.lblNetworkUserId.AutoSize = true;
            this.lblNetworkUserId.ImeMode = ImeMode.NoControl;
            this.lblNetworkUserId.Location = new Point(21, 51);
            this.lblNetworkUserId.Name = "lblNetworkUserId";
            this.lblNetworkUserId.Size = new Size(52, 12);
            this.lblNetworkUserId.TabIndex = 5;
            this.lblNetworkUserId.Text = "ユーザID：";
            // 
            // lblNetworkPort
            // 
            this.lblNetworkPort.AutoSize = true;
            this.lblNetworkPort.ImeMode = ImeMode.NoControl;
            this.lblNetworkPort.Location = new Point(214, 24);
            this.lblNetworkPort.Name = "lblNetworkPort";
            this.lblNetworkPort.Size = new Size(39, 12);
            this.lblNetworkPort.TabIndex = 3;
            this.lblNetworkPort.Text = "ポート：";
            // 
            // lblNetworkProxy
            // 
            this.lblNetworkProxy.AutoSize = true;
            this.lblNetworkProxy.ImeMode = ImeMode.NoControl;
            this.lblNetworkProxy.Location = new Point(21, 24);
            this.lblNetworkProxy.Name = "lblNetworkProxy";
            this.lblNetworkProxy.Size = new Size(41, 12);
            this.lblNetworkProxy.TabIndex = 1;
            this.lblNetworkProxy.Text = "サーバ：";
            // 
            // txtNetworkPassword
            // 
            this.txtNetworkPassword.ImeMode = ImeMode.Off;
            this.txtNetworkPassword.Location = new Point(277, 48);
            this.txtNetworkPassword.MaxLength = 256;
            this.txtNetworkPassword.Name = "txtNetworkPassword";
            this.txtNetworkPassword.PasswordChar = '*';
            this.txtNetworkPassword.Size = new Size(121, 19);
            this.txtNetworkPassword.TabIndex = 8;
            this.toolTip.SetToolTip(this.txtNetworkPassword, "プロキシサーバにアクセスする際に、認証が必要な場合は、アクセスするユーザIDのパスワードを入力します。");
            // 
            // txtNetworkUserId
            // 
            this.txtNetworkUserId.ImeMode = ImeMode.Off;
            this.txtNetworkUserId.Location = new Point(79, 48);
            this.txtNetworkUserId.MaxLength = 256;
            this.txtNetworkUserId.Name = "txtNetworkUserId";
            this.txtNetworkUserId.Size = new Size(121, 19);
            this.txtNetworkUserId.TabIndex = 6;
            this.toolTip.SetToolTip(this.txtNetworkUserId, "プロキシサーバにアクセスする際に、認証が必要な場合は、アクセスするユーザIDを入力します。");
            // 
            // txtNetworkProxy
            // 
            this.txtNetworkProxy.ImeMode = ImeMode.Off;
            this.txtNetworkProxy.Location = new Point(79, 21);
            this.txtNetworkProxy.MaxLength = 256;
            this.txtNetworkProxy.Name = "txtNetworkProxy";
            this.txtNetworkProxy.Size = new Size(121, 19);
            this.txtNetworkProxy.TabIndex = 2;
            this.toolTip.SetToolTip(this.txtNetworkProxy, "プロキシサーバのアドレスを入力します。");
            // 
            // chkNetworkProxy
            // 
            this.chkNetworkProxy.AutoSize = true;
            this.chkNetworkProxy.BackColor = Color.Transparent;
            this.chkNetworkProxy.ImeMode = ImeMode.NoControl;
            this.chkNetworkProxy.Location = new Point(12, 0);
            this.chkNetworkProxy.Name = "chkNetworkProxy";
            this.chkNetworkProxy.Size = new Size(144, 16);
            this.chkNetworkProxy.TabIndex = 0;
            this.chkNetworkProxy.Text = "プロキシサーバを使用する";
            this.toolTip.SetToolTip(this.chkNetworkProxy, "プロキシサーバを使用している場合は、チェックします。");
            this.chkNetworkProxy.UseVisualStyleBackColor = false;
            this.chkNetworkProxy.CheckedChanged += new EventHandler(this.chkNetworkProxy_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ImeMode = ImeMode.NoControl;
            this.btnCancel.Location = new Point(346, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(93, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル";
            this.toolTip.SetToolTip(this.btnCancel, "設定した内容をキャンセルし、当画面を閉じます。");
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.ImeMode = ImeMode.NoControl;
            this.btnOk.Location = new Point(249, 110);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(93, 24);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "確定";
            this.toolTip.SetToolTip(this.btnOk, "設定した内容で確定します。");
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // D10020
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(457, 149);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpNetworkProxy);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "D10020";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ネットワーク設定";
            this.Load += new EventHandler(this.D10020_Load);
            this.grpNetworkProxy.ResumeLayout(false);
            this.grpNetworkProxy.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
