/*
 * A modal search dialog that edits a CmFEFilterCondition for a subject mode and text and a date
 * mode and two dates. The constructors copy the condition into the controls through Initialize.
 * UpdateUIState then enables only the inputs that the checked radio buttons use. The find button
 * validates the input, writes every control value back into the condition and closes with OK. The
 * cancel button closes with Cancel without writing anything. IsMatch and Reset act on the held
 * condition, not on what the controls currently show.
 */
using System;
using System.Windows.Forms;

namespace QuanoTec.Mini.FileExchange.Forms
{
    /// <summary>
    /// XpN§ó
    /// </summary>
    public class D00050 : Form
    {
        /// <summary>
        /// õðóó
        /// </summary>
        public CmFEFilterCondition Condition => condition;
        
        #region «o[
        /// <summary>
        /// õðê
        /// </summary>
        private CmFEFilterCondition    condition;


        /// <summary>
        /// Owns the tooltip created in InitializeComponent, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Oid
        /// </summary>
        private System.Windows.Forms.GroupBox    subjectGroupBox;
        /// <summary>
        /// Qid
        /// </summary>
        private System.Windows.Forms.TextBox    subjectTextBox;
        /// <summary>
        /// úRid
        /// </summary>
        private System.Windows.Forms.GroupBox    dateGroupBox;
        /// <summary>
        /// Ãú
        /// </summary>
        private System.Windows.Forms.DateTimePicker    toDateTimePicker;
        /// <summary>
        /// label1id
        /// </summary>
        private System.Windows.Forms.Label    dateSeparatorLabel;
        /// <summary>
        /// ú
        /// </summary>
        private System.Windows.Forms.DateTimePicker    fromDateTimePicker;
        /// <summary>
        /// õ{^id
        /// </summary>
        private System.Windows.Forms.Button    findButton;
        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private System.Windows.Forms.Button    cancelButton;
        /// <summary>
        /// Ço[id
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel    subjectPanel;
        /// <summary>
        /// Só­id
        /// </summary>
        private System.Windows.Forms.RadioButton    subjectAllRadioButton;
        /// <summary>
        /// wèð¶®νàÜÞid
        /// </summary>
        private System.Windows.Forms.RadioButton    subjectContainRadioButton;
        /// <summary>
        /// æid
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel    datePanel;
        /// <summary>
        /// ú»id
        /// </summary>
        private System.Windows.Forms.RadioButton    dateSpecificRadioButton;
        /// <summary>
        /// úRw èid
        /// </summary>
        private System.Windows.Forms.RadioButton    dateRangeRadioButton;
        /// <summary>
        /// úRÅrªÍ¶RŠ·id
        /// </summary>
        private System.Windows.Forms.RadioButton    dateAllRadioButton;
        /// <summary>
        /// Ü¢ðid
        /// </summary>
        private System.Windows.Forms.ToolTip        toolTip;
        #endregion

        #region RXgN^
        /// <summary>
        /// úRXgN^
        /// </summary>
        public D00050()
        {
            // Must run before Initialize, because Initialize reads and writes controls that only
            // exist after this call.
            InitializeComponent();
            
            condition = new CmFEFilterCondition();
            
            // úÝèð sÈ¤
            Initialize();
        }
        /// <summary>
        /// úRXgN^
        /// </summary>
        /// <param name="cond">õðÎÛ</param>
        public D00050( CmFEFilterCondition cond )
        {
             InitializeComponent();

             // The form keeps the given condition and writes into it when the find button is
             // clicked.
             condition = cond;

             //úÝèð sÈ¤
             Initialize();
        }
        #endregion

        #region êÊC xg
        private void D00050_Load(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region õ{^
        /// <summary>
        /// õ{^úR
        /// </summary>
        private void findButton_Click(object sender, System.EventArgs e)
        {
            // Validation runs before any field is written, so a rejected click leaves the
            // condition unchanged. Only the date parts are compared, so a from of 10:00 and a to
            // of 09:00 on the same day passes, while a from of 2 March and a to of 1 March is
            // rejected.
            if( dateRangeRadioButton.Checked == true )
            {
                if( toDateTimePicker.Value.Date < fromDateTimePicker.Value.Date )
                {
                    CmFEMessage.Show( this, CmFEMsgId.FEMS_10170 );
                    // DialogResult is left unset here, so the dialog stays open for correction.
                    return;
                }
            }

            // If neither subject button is checked, SubjectType keeps its previous value.
            if( subjectAllRadioButton.Checked == true )
            {
                condition.SubjectType = FindSubjectType.All;
            }
            else if( subjectContainRadioButton.Checked == true )
            {
                condition.SubjectType = FindSubjectType.Contain;
            }
            
            // The text is stored even in All mode, where the box is disabled, so it reappears the
            // next time Initialize runs.
            condition.Subject = subjectTextBox.Text;
            
            if( dateAllRadioButton.Checked == true )
            {
                condition.DateType = FindDateType.All;
            }
            else if( dateRangeRadioButton.Checked == true )
            {
                condition.DateType = FindDateType.Range;
            }
            else if( dateSpecificRadioButton.Checked == true )
            {
                condition.DateType = FindDateType.Specific;
            }
            
            // Both dates are stored whatever the date mode is. In Specific mode, the disabled to
            // picker still contributes its value.
            condition.FromDate = fromDateTimePicker.Value;
            condition.ToDate = toDateTimePicker.Value;
            
            // Setting DialogResult on a modal form closes it and returns OK to the caller of
            // ShowDialog.
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region óC
        /// <summary>
        /// All five radio buttons share this handler. A switch fires it for both the newly
        /// unchecked and the newly checked button, and running it twice is harmless because it only
        /// reads the current state.
        /// </summary>
        private void RadioButtons_CheckedChanged(object sender, System.EventArgs e)
        {
            // ÔVÊðÝ·é
            UpdateUIState();
        }
        #endregion

        #region ÔXVÅuWbN
        /// <summary>
        /// Ô°ÊðÔXVA
        /// </summary>
        private void UpdateUIState()
        {
            // õð©ÌðÊðXV·é
            if( subjectAllRadioButton.Checked == true  )
            {
                // The text box is used only in Contain mode.
                subjectTextBox.Enabled = false;
            }
            else if( subjectContainRadioButton.Checked == true )
            {
                subjectTextBox.Enabled = true;
            }

            // úRðÊðXV·é
            if( dateAllRadioButton.Checked == true )
            {
                fromDateTimePicker.Enabled = false;
                toDateTimePicker.Enabled = false;
            }
            else if( dateRangeRadioButton.Checked == true )
            {
                fromDateTimePicker.Enabled = true;
                toDateTimePicker.Enabled = true;
            }
            else if( dateSpecificRadioButton.Checked == true )
            {
                // Specific mode uses only the from picker as the target date.
                fromDateTimePicker.Enabled = true;
                toDateTimePicker.Enabled = false;
            }

        }
        #endregion

        #region úR¨êÊÖÌÒ
        /// <summary>
        /// úR¨êÊÖÌÒ
        /// </summary>
        private void Initialize()
        {
            // A value that matches no case leaves the designer default checked, which is All for
            // both groups.
            switch( condition.SubjectType )
            {
                case FindSubjectType.All:
                    // Changing Checked raises CheckedChanged, which already calls UpdateUIState.
                    subjectAllRadioButton.Checked = true;
                    break;
                case FindSubjectType.Contain:
                    subjectContainRadioButton.Checked = true;
                    break;
            }
            // Copied regardless of SubjectType, mirroring findButton_Click.
            subjectTextBox.Text = condition.Subject;

            switch( condition.DateType )
            {
                case FindDateType.All:
                    dateAllRadioButton.Checked = true;
                    break;
                case FindDateType.Range:
                    dateRangeRadioButton.Checked = true;
                    break;
                case FindDateType.Specific:
                    dateSpecificRadioButton.Checked = true;
                    break;
            }
            // A date outside the picker's MinDate..MaxDate range makes this assignment throw
            // ArgumentOutOfRangeException.
            fromDateTimePicker.Value = condition.FromDate;
            toDateTimePicker.Value = condition.ToDate;
            
            // ÔðXV·é
            UpdateUIState();
        }
        #endregion

        #region Åµªv·é©IéÌð
        /// <summary>
        /// Eæªwè³êÄ¢éàÞð©H
        /// </summary>
        /// <param name="subject">Oªêv·é©H</param>
        /// <param name="date">útªêv·é©H</param>
        /// <returns>True:v Flase:sv</returns>
        public bool IsMatch( string subject, DateTime date )
        {
            // Matches against the values last saved by the find button, not against unsaved edits
            // in the controls.
            return condition.IsMatch( subject, date );
        }
        #endregion

        #region õðÌÊðZbg·é
        /// <summary>
        /// õðÌÊðZbg·é
        /// </summary>
        public void Reset()
        {
            // Only the condition is reset, and the controls are not refreshed to show the new
            // values.
            condition.Reset();
        }
        #endregion

        /// <summary>
        /// modbgª³êéB
        /// </summary>
        /// <param name="disposing">}l[ErXfBXvbVog³êéê true
        ///   }l[Edf[^¾¯ðµoµ½ê falseB</param>
        protected override void Dispose( bool disposing )
        {
            // The container is only released on an explicit dispose, not from a finalizer.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows tH[ furC^ Ågê³ê½R[h 
        /// <summary>
        /// foCihğİè - ùÉ±ÌğíW[ª³Ü¯ñ .
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.subjectGroupBox = new System.Windows.Forms.GroupBox();
            this.subjectPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.subjectAllRadioButton = new System.Windows.Forms.RadioButton();
            this.subjectContainRadioButton = new System.Windows.Forms.RadioButton();
            this.subjectTextBox = new System.Windows.Forms.TextBox();
            this.dateGroupBox = new System.Windows.Forms.GroupBox();
            this.datePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.dateAllRadioButton = new System.Windows.Forms.RadioButton();
            this.dateRangeRadioButton = new System.Windows.Forms.RadioButton();
            this.dateSpecificRadioButton = new System.Windows.Forms.RadioButton();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.dateSeparatorLabel = new System.Windows.Forms.Label();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.findButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.subjectGroupBox.SuspendLayout();
            this.subjectPanel.SuspendLayout();
            this.dateGroupBox.SuspendLayout();
            this.datePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // subjectGroupBox
            // 
            this.subjectGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.subjectGroupBox.Controls.Add(this.subjectPanel);
            this.subjectGroupBox.Controls.Add(this.subjectTextBox);
            this.subjectGroupBox.Location = new System.Drawing.Point(12, 12);
            this.subjectGroupBox.Name = "subjectGroupBox";
            this.subjectGroupBox.Size = new System.Drawing.Size(405, 74);
            this.subjectGroupBox.TabIndex = 0;
            this.subjectGroupBox.TabStop = false;
            this.subjectGroupBox.Text = "件名指定";
            // 
            // subjectPanel
            // 
            this.subjectPanel.AutoSize = true;
            this.subjectPanel.Controls.Add(this.subjectAllRadioButton);
            this.subjectPanel.Controls.Add(this.subjectContainRadioButton);
            this.subjectPanel.Location = new System.Drawing.Point(7, 14);
            this.subjectPanel.Name = "subjectPanel";
            this.subjectPanel.Size = new System.Drawing.Size(392, 22);
            this.subjectPanel.TabIndex = 0;
            // 
            // subjectAllRadioButton
            // 
            this.subjectAllRadioButton.AutoSize = true;
            this.subjectAllRadioButton.Checked = true;
            this.subjectAllRadioButton.Location = new System.Drawing.Point(3, 3);
            this.subjectAllRadioButton.Name = "subjectAllRadioButton";
            this.subjectAllRadioButton.Size = new System.Drawing.Size(52, 16);
            this.subjectAllRadioButton.TabIndex = 0;
            this.subjectAllRadioButton.TabStop = true;
            this.subjectAllRadioButton.Text = "すべて";
            this.toolTip.SetToolTip(this.subjectAllRadioButton, "件名での検索の条件を指定します。");
            this.subjectAllRadioButton.UseVisualStyleBackColor = true;
            this.subjectAllRadioButton.CheckedChanged += new System.EventHandler(this.RadioButtons_CheckedChanged);
            // 
            // subjectContainRadioButton
            // 
            this.subjectContainRadioButton.AutoSize = true;
            this.subjectContainRadioButton.Location = new System.Drawing.Point(61, 3);
            this.subjectContainRadioButton.Name = "subjectContainRadioButton";
            this.subjectContainRadioButton.Size = new System.Drawing.Size(124, 16);
            this.subjectContainRadioButton.TabIndex = 1;
            this.subjectContainRadioButton.Text = "以下の文字列を含む";
            this.toolTip.SetToolTip(this.subjectContainRadioButton, "件名での検索の条件を指定します。");
            this.subjectContainRadioButton.UseVisualStyleBackColor = true;
            this.subjectContainRadioButton.CheckedChanged += new System.EventHandler(this.RadioButtons_CheckedChanged);
            // 
            // subjectTextBox
            // 
            this.subjectTextBox.Location = new System.Drawing.Point(7, 41);
            this.subjectTextBox.Name = "subjectTextBox";
            this.subjectTextBox.Size = new System.Drawing.Size(391, 19);
            this.subjectTextBox.TabIndex = 1;
            this.toolTip.SetToolTip(this.subjectTextBox, "検索する文字列を入力します。");
            // 
            // dateGroupBox
            // 
            this.dateGroupBox.Controls.Add(this.datePanel);
            this.dateGroupBox.Controls.Add(this.toDateTimePicker);
            this.dateGroupBox.Controls.Add(this.dateSeparatorLabel);
            this.dateGroupBox.Controls.Add(this.fromDateTimePicker);
            this.dateGroupBox.Location = new System.Drawing.Point(12, 92);
            this.dateGroupBox.Name = "dateGroupBox";
            this.dateGroupBox.Size = new System.Drawing.Size(404, 73);
            this.dateGroupBox.TabIndex = 1;
            this.dateGroupBox.TabStop = false;
            this.dateGroupBox.Text = "日付指定";
            // 
            // datePanel
            // 
            this.datePanel.AutoSize = true;
            this.datePanel.Controls.Add(this.dateAllRadioButton);
            this.datePanel.Controls.Add(this.dateRangeRadioButton);
            this.datePanel.Controls.Add(this.dateSpecificRadioButton);
            this.datePanel.Location = new System.Drawing.Point(7, 14);
            this.datePanel.Name = "datePanel";
            this.datePanel.Size = new System.Drawing.Size(391, 22);
            this.datePanel.TabIndex = 0;
            // 
            // dateAllRadioButton
            // 
            this.dateAllRadioButton.AutoSize = true;
            this.dateAllRadioButton.Checked = true;
            this.dateAllRadioButton.Location = new System.Drawing.Point(3, 3);
            this.dateAllRadioButton.Name = "dateAllRadioButton";
            this.dateAllRadioButton.Size = new System.Drawing.Size(52, 16);
            this.dateAllRadioButton.TabIndex = 0;
            this.dateAllRadioButton.TabStop = true;
            this.dateAllRadioButton.Text = "すべて";
            this.toolTip.SetToolTip(this.dateAllRadioButton, "日付での検索の条件を指定します。");
            this.dateAllRadioButton.UseVisualStyleBackColor = true;
            this.dateAllRadioButton.CheckedChanged += new System.EventHandler(this.RadioButtons_CheckedChanged);
            // 
            // dateRangeRadioButton
            // 
            this.dateRangeRadioButton.AutoSize = true;
            this.dateRangeRadioButton.Location = new System.Drawing.Point(61, 3);
            this.dateRangeRadioButton.Name = "dateRangeRadioButton";
            this.dateRangeRadioButton.Size = new System.Drawing.Size(71, 16);
            this.dateRangeRadioButton.TabIndex = 1;
            this.dateRangeRadioButton.Text = "期間指定";
            this.toolTip.SetToolTip(this.dateRangeRadioButton, "日付での検索の条件を指定します。");
            this.dateRangeRadioButton.UseVisualStyleBackColor = true;
            this.dateRangeRadioButton.CheckedChanged += new System.EventHandler(this.RadioButtons_CheckedChanged);
            // 
            // dateSpecificRadioButton
            // 
            this.dateSpecificRadioButton.AutoSize = true;
            this.dateSpecificRadioButton.Location = new System.Drawing.Point(138, 3);
            this.dateSpecificRadioButton.Name = "dateSpecificRadioButton";
            this.dateSpecificRadioButton.Size = new System.Drawing.Size(71, 16);
            this.dateSpecificRadioButton.TabIndex = 2;
            this.dateSpecificRadioButton.Text = "日付指定";
            this.toolTip.SetToolTip(this.dateSpecificRadioButton, "日付での検索の条件を指定します。");
            this.dateSpecificRadioButton.UseVisualStyleBackColor = true;
            this.dateSpecificRadioButton.CheckedChanged += new System.EventHandler(this.RadioButtons_CheckedChanged);
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.CustomFormat = "yyyy年M月d日";
            this.toDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.toDateTimePicker.Location = new System.Drawing.Point(178, 40);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size(139, 19);
            this.toDateTimePicker.TabIndex = 3;
            this.toolTip.SetToolTip(this.toDateTimePicker, "検索する日付の終了日を指定します。");
            // 
            // dateSeparatorLabel
            // 
            this.dateSeparatorLabel.AutoSize = true;
            this.dateSeparatorLabel.Location = new System.Drawing.Point(154, 43);
            this.dateSeparatorLabel.Name = "dateSeparatorLabel";
            this.dateSeparatorLabel.Size = new System.Drawing.Size(17, 12);
            this.dateSeparatorLabel.TabIndex = 2;
            this.dateSeparatorLabel.Text = "～";
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.CustomFormat = "yyyy年M月d日";
            this.fromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.fromDateTimePicker.Location = new System.Drawing.Point(7, 40);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(139, 19);
            this.fromDateTimePicker.TabIndex = 1;
            this.toolTip.SetToolTip(this.fromDateTimePicker, "検索する日付の開始日(日付指定の場合には、対象日)を指定します。");
            // 
            // findButton
            // 
            this.findButton.Location = new System.Drawing.Point(249, 174);
            this.findButton.Name = "findButton";
            this.findButton.Size = new System.Drawing.Size(81, 23);
            this.findButton.TabIndex = 2;
            this.findButton.Text = "検索(&F)";
            this.toolTip.SetToolTip(this.findButton, "指定した条件で検索処理を実行します。");
            this.findButton.UseVisualStyleBackColor = true;
            this.findButton.Click += new System.EventHandler(this.findButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(336, 174);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(81, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "キャンセル(&C)";
            this.toolTip.SetToolTip(this.cancelButton, "検索処理をキャンセルし、当画面を閉じます。");
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // D00050
            // 
            this.AcceptButton = this.findButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(429, 206);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.findButton);
            this.Controls.Add(this.dateGroupBox);
            this.Controls.Add(this.subjectGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "D00050";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "検索";
            this.Load += new System.EventHandler(this.D00050_Load);
            this.subjectGroupBox.ResumeLayout(false);
            this.subjectGroupBox.PerformLayout();
            this.subjectPanel.ResumeLayout(false);
            this.subjectPanel.PerformLayout();
            this.dateGroupBox.ResumeLayout(false);
            this.dateGroupBox.PerformLayout();
            this.datePanel.ResumeLayout(false);
            this.datePanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
