using MetroFramework.Controls;

namespace MobileExtractorPro
{
    partial class Registration
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.metroPanel1 = new MetroFramework.Controls.MetroPanel();
            this.mBtnActivate = new MetroFramework.Controls.MetroButton();
            this.mBtnReset = new MetroFramework.Controls.MetroButton();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.mTxtEmail = new MetroFramework.Controls.MetroTextBox();
            this.metroPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // metroPanel1
            // 
            this.metroPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.metroPanel1.Controls.Add(this.mBtnActivate);
            this.metroPanel1.Controls.Add(this.mBtnReset);
            this.metroPanel1.Controls.Add(this.metroLabel1);
            this.metroPanel1.Controls.Add(this.mTxtEmail);
            this.metroPanel1.HorizontalScrollbarBarColor = true;
            this.metroPanel1.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel1.HorizontalScrollbarSize = 10;
            this.metroPanel1.Location = new System.Drawing.Point(23, 63);
            this.metroPanel1.Name = "metroPanel1";
            this.metroPanel1.Size = new System.Drawing.Size(394, 102);
            this.metroPanel1.TabIndex = 15;
            this.metroPanel1.VerticalScrollbarBarColor = true;
            this.metroPanel1.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel1.VerticalScrollbarSize = 10;
            // 
            // mBtnActivate
            // 
            this.mBtnActivate.Location = new System.Drawing.Point(81, 59);
            this.mBtnActivate.Name = "mBtnActivate";
            this.mBtnActivate.Size = new System.Drawing.Size(75, 28);
            this.mBtnActivate.TabIndex = 9;
            this.mBtnActivate.Text = "&Activate";
            this.mBtnActivate.UseSelectable = true;
            this.mBtnActivate.UseStyleColors = true;
            this.mBtnActivate.Click += new System.EventHandler(this.mBtnActivate_Click);
            // 
            // mBtnReset
            // 
            this.mBtnReset.Location = new System.Drawing.Point(162, 59);
            this.mBtnReset.Name = "mBtnReset";
            this.mBtnReset.Size = new System.Drawing.Size(75, 28);
            this.mBtnReset.TabIndex = 10;
            this.mBtnReset.Text = "&Reset";
            this.mBtnReset.UseSelectable = true;
            this.mBtnReset.UseStyleColors = true;
            this.mBtnReset.Click += new System.EventHandler(this.mBtnReset_Click);
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.Location = new System.Drawing.Point(19, 22);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(56, 19);
            this.metroLabel1.TabIndex = 12;
            this.metroLabel1.Text = "Email Id";
            this.metroLabel1.UseStyleColors = true;
            // 
            // mTxtEmail
            // 
            // 
            // mTxtEmail.CustomButton
            // 
            this.mTxtEmail.CustomButton.Image = null;
            this.mTxtEmail.CustomButton.Location = new System.Drawing.Point(209, 1);
            this.mTxtEmail.CustomButton.Name = "";
            this.mTxtEmail.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.mTxtEmail.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.mTxtEmail.CustomButton.TabIndex = 1;
            this.mTxtEmail.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.mTxtEmail.CustomButton.UseSelectable = true;
            this.mTxtEmail.CustomButton.Visible = false;
            this.mTxtEmail.Lines = new string[0];
            this.mTxtEmail.Location = new System.Drawing.Point(81, 22);
            this.mTxtEmail.MaxLength = 32767;
            this.mTxtEmail.Name = "mTxtEmail";
            this.mTxtEmail.PasswordChar = '\0';
            this.mTxtEmail.PromptText = "Registered Email Id";
            this.mTxtEmail.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.mTxtEmail.SelectedText = "";
            this.mTxtEmail.SelectionLength = 0;
            this.mTxtEmail.SelectionStart = 0;
            this.mTxtEmail.ShortcutsEnabled = true;
            this.mTxtEmail.Size = new System.Drawing.Size(231, 23);
            this.mTxtEmail.TabIndex = 7;
            this.mTxtEmail.UseSelectable = true;
            this.mTxtEmail.UseStyleColors = true;
            this.mTxtEmail.WaterMark = "Registered Email Id";
            this.mTxtEmail.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.mTxtEmail.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // Registration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 188);
            this.Controls.Add(this.metroPanel1);
            this.Name = "Registration";
            this.Text = "Registration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Registration_FormClosing);
            this.metroPanel1.ResumeLayout(false);
            this.metroPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MetroPanel metroPanel1;
  
        private MetroButton mBtnActivate;
        private MetroButton mBtnReset;
        private MetroLabel metroLabel1;
        private MetroTextBox mTxtEmail;
    }
}
