namespace MobileExtractorPro
{
    partial class ucFromRow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.metroStyleManager1 = new MetroFramework.Components.MetroStyleManager(this.components);
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.chkRemoveDuplicate = new MetroFramework.Controls.MetroCheckBox();
            this.cmbSeprator = new MetroFramework.Controls.MetroComboBox();
            this.mBtnReset = new MetroFramework.Controls.MetroButton();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.mBtnStart = new MetroFramework.Controls.MetroButton();
            this.btnCopyMobile = new MetroFramework.Controls.MetroButton();
            this.metroPanel1 = new MetroFramework.Controls.MetroPanel();
            this.txtMobileNoOutput = new MetroFramework.Controls.MetroTextBox();
            this.txtInput = new MetroFramework.Controls.MetroTextBox();
            this.lblMobileCount = new MetroFramework.Controls.MetroLabel();
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager1)).BeginInit();
            this.metroPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // metroStyleManager1
            // 
            this.metroStyleManager1.Owner = null;
            // 
            // metroLabel4
            // 
            this.metroLabel4.AutoSize = true;
            this.metroLabel4.Location = new System.Drawing.Point(13, 13);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(66, 19);
            this.metroLabel4.TabIndex = 58;
            this.metroLabel4.Text = "Input Text";
            this.metroLabel4.UseStyleColors = true;
            // 
            // chkRemoveDuplicate
            // 
            this.chkRemoveDuplicate.AutoSize = true;
            this.chkRemoveDuplicate.Checked = true;
            this.chkRemoveDuplicate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRemoveDuplicate.Location = new System.Drawing.Point(126, 16);
            this.chkRemoveDuplicate.Name = "chkRemoveDuplicate";
            this.chkRemoveDuplicate.Size = new System.Drawing.Size(119, 15);
            this.chkRemoveDuplicate.TabIndex = 0;
            this.chkRemoveDuplicate.Text = "Remove Duplicate";
            this.chkRemoveDuplicate.UseSelectable = true;
            this.chkRemoveDuplicate.UseStyleColors = true;
            // 
            // cmbSeprator
            // 
            this.cmbSeprator.FormattingEnabled = true;
            this.cmbSeprator.ItemHeight = 23;
            this.cmbSeprator.Location = new System.Drawing.Point(317, 9);
            this.cmbSeprator.Name = "cmbSeprator";
            this.cmbSeprator.Size = new System.Drawing.Size(185, 29);
            this.cmbSeprator.TabIndex = 1;
            this.cmbSeprator.UseSelectable = true;
            // 
            // mBtnReset
            // 
            this.mBtnReset.Location = new System.Drawing.Point(589, 9);
            this.mBtnReset.Name = "mBtnReset";
            this.mBtnReset.Size = new System.Drawing.Size(75, 28);
            this.mBtnReset.TabIndex = 3;
            this.mBtnReset.Text = "&Reset";
            this.mBtnReset.UseSelectable = true;
            this.mBtnReset.UseStyleColors = true;
            this.mBtnReset.Click += new System.EventHandler(this.mBtnReset_Click);
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.Location = new System.Drawing.Point(251, 14);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(60, 19);
            this.metroLabel3.TabIndex = 0;
            this.metroLabel3.Text = "Seprator";
            this.metroLabel3.UseStyleColors = true;
            // 
            // mBtnStart
            // 
            this.mBtnStart.Location = new System.Drawing.Point(508, 9);
            this.mBtnStart.Name = "mBtnStart";
            this.mBtnStart.Size = new System.Drawing.Size(75, 28);
            this.mBtnStart.TabIndex = 2;
            this.mBtnStart.Text = "&Extract";
            this.mBtnStart.UseSelectable = true;
            this.mBtnStart.UseStyleColors = true;
            this.mBtnStart.Click += new System.EventHandler(this.mBtnStart_Click);
            // 
            // btnCopyMobile
            // 
            this.btnCopyMobile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCopyMobile.Location = new System.Drawing.Point(413, 345);
            this.btnCopyMobile.Name = "btnCopyMobile";
            this.btnCopyMobile.Size = new System.Drawing.Size(103, 28);
            this.btnCopyMobile.TabIndex = 3;
            this.btnCopyMobile.Text = "&Copy Mobile Nos";
            this.btnCopyMobile.UseSelectable = true;
            this.btnCopyMobile.UseStyleColors = true;
            this.btnCopyMobile.Click += new System.EventHandler(this.btnCopyMobile_Click);
            // 
            // metroPanel1
            // 
            this.metroPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.metroPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.metroPanel1.Controls.Add(this.chkRemoveDuplicate);
            this.metroPanel1.Controls.Add(this.cmbSeprator);
            this.metroPanel1.Controls.Add(this.mBtnReset);
            this.metroPanel1.Controls.Add(this.metroLabel3);
            this.metroPanel1.Controls.Add(this.mBtnStart);
            this.metroPanel1.HorizontalScrollbarBarColor = true;
            this.metroPanel1.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel1.HorizontalScrollbarSize = 10;
            this.metroPanel1.Location = new System.Drawing.Point(13, 379);
            this.metroPanel1.Name = "metroPanel1";
            this.metroPanel1.Size = new System.Drawing.Size(792, 48);
            this.metroPanel1.TabIndex = 1;
            this.metroPanel1.UseStyleColors = true;
            this.metroPanel1.VerticalScrollbarBarColor = true;
            this.metroPanel1.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel1.VerticalScrollbarSize = 10;
            // 
            // txtMobileNoOutput
            // 
            this.txtMobileNoOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // 
            // 
            this.txtMobileNoOutput.CustomButton.Image = null;
            this.txtMobileNoOutput.CustomButton.Location = new System.Drawing.Point(90, 2);
            this.txtMobileNoOutput.CustomButton.Name = "";
            this.txtMobileNoOutput.CustomButton.Size = new System.Drawing.Size(299, 299);
            this.txtMobileNoOutput.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txtMobileNoOutput.CustomButton.TabIndex = 1;
            this.txtMobileNoOutput.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txtMobileNoOutput.CustomButton.UseSelectable = true;
            this.txtMobileNoOutput.CustomButton.Visible = false;
            this.txtMobileNoOutput.Lines = new string[0];
            this.txtMobileNoOutput.Location = new System.Drawing.Point(413, 35);
            this.txtMobileNoOutput.MaxLength = 32767;
            this.txtMobileNoOutput.Multiline = true;
            this.txtMobileNoOutput.Name = "txtMobileNoOutput";
            this.txtMobileNoOutput.PasswordChar = '\0';
            this.txtMobileNoOutput.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtMobileNoOutput.SelectedText = "";
            this.txtMobileNoOutput.SelectionLength = 0;
            this.txtMobileNoOutput.SelectionStart = 0;
            this.txtMobileNoOutput.ShortcutsEnabled = true;
            this.txtMobileNoOutput.Size = new System.Drawing.Size(392, 304);
            this.txtMobileNoOutput.TabIndex = 2;
            this.txtMobileNoOutput.UseSelectable = true;
            this.txtMobileNoOutput.UseStyleColors = true;
            this.txtMobileNoOutput.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txtMobileNoOutput.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // txtInput
            // 
            this.txtInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // 
            // 
            this.txtInput.CustomButton.Image = null;
            this.txtInput.CustomButton.Location = new System.Drawing.Point(56, 2);
            this.txtInput.CustomButton.Name = "";
            this.txtInput.CustomButton.Size = new System.Drawing.Size(333, 333);
            this.txtInput.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txtInput.CustomButton.TabIndex = 1;
            this.txtInput.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txtInput.CustomButton.UseSelectable = true;
            this.txtInput.CustomButton.Visible = false;
            this.txtInput.Lines = new string[0];
            this.txtInput.Location = new System.Drawing.Point(13, 35);
            this.txtInput.MaxLength = 0;
            this.txtInput.Multiline = true;
            this.txtInput.Name = "txtInput";
            this.txtInput.PasswordChar = '\0';
            this.txtInput.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtInput.SelectedText = "";
            this.txtInput.SelectionLength = 0;
            this.txtInput.SelectionStart = 0;
            this.txtInput.ShortcutsEnabled = true;
            this.txtInput.Size = new System.Drawing.Size(392, 338);
            this.txtInput.TabIndex = 0;
            this.txtInput.UseSelectable = true;
            this.txtInput.UseStyleColors = true;
            this.txtInput.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txtInput.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblMobileCount
            // 
            this.lblMobileCount.AutoSize = true;
            this.lblMobileCount.Location = new System.Drawing.Point(413, 13);
            this.lblMobileCount.Name = "lblMobileCount";
            this.lblMobileCount.Size = new System.Drawing.Size(72, 19);
            this.lblMobileCount.TabIndex = 57;
            this.lblMobileCount.Text = "Mobile No";
            this.lblMobileCount.UseStyleColors = true;
            // 
            // ucFromRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.metroLabel4);
            this.Controls.Add(this.btnCopyMobile);
            this.Controls.Add(this.metroPanel1);
            this.Controls.Add(this.txtMobileNoOutput);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.lblMobileCount);
            this.Name = "ucFromRow";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(818, 439);
            this.Load += new System.EventHandler(this.ucFromRow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager1)).EndInit();
            this.metroPanel1.ResumeLayout(false);
            this.metroPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public MetroFramework.Components.MetroStyleManager metroStyleManager1;
        protected MetroFramework.Controls.MetroLabel metroLabel4;
        private MetroFramework.Controls.MetroCheckBox chkRemoveDuplicate;
        private MetroFramework.Controls.MetroComboBox cmbSeprator;
        private MetroFramework.Controls.MetroButton mBtnReset;
        private MetroFramework.Controls.MetroLabel metroLabel3;
        private MetroFramework.Controls.MetroButton mBtnStart;
        private MetroFramework.Controls.MetroButton btnCopyMobile;
        private MetroFramework.Controls.MetroPanel metroPanel1;
        private MetroFramework.Controls.MetroTextBox txtMobileNoOutput;
        protected MetroFramework.Controls.MetroTextBox txtInput;
        private MetroFramework.Controls.MetroLabel lblMobileCount;
    }
}
