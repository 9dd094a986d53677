namespace MobileExtractorPro
{
    partial class frmMobileExtractorPro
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMobileExtractorPro));
            this.metroStyleManager1 = new MetroFramework.Components.MetroStyleManager(this.components);
            this.metroTabControl1 = new MetroFramework.Controls.MetroTabControl();
            this.tpFromText = new MetroFramework.Controls.MetroTabPage();
            this.tpFromFile = new MetroFramework.Controls.MetroTabPage();
            this.tpFromWeb = new MetroFramework.Controls.MetroTabPage();
            this.tpFromUrl = new MetroFramework.Controls.MetroTabPage();
            this.tpAssistance = new MetroFramework.Controls.MetroTabPage();
            this.mtOutputFolder = new MetroFramework.Controls.MetroTile();
            this.mtTheme = new MetroFramework.Controls.MetroTile();
            this.mtStyle = new MetroFramework.Controls.MetroTile();
            this.metroPanel2 = new MetroFramework.Controls.MetroPanel();
            this.metroPanel4 = new MetroFramework.Controls.MetroPanel();
            this.lblOwener = new MetroFramework.Controls.MetroLabel();
            this.lblContactNoOw = new MetroFramework.Controls.MetroLabel();
            this.lblEmailIdOw = new MetroFramework.Controls.MetroLabel();
            this.metroLabel6 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel5 = new MetroFramework.Controls.MetroLabel();
            this.metroPanel1 = new MetroFramework.Controls.MetroPanel();
            this.metroPanel3 = new MetroFramework.Controls.MetroPanel();
            this.lblReseller = new MetroFramework.Controls.MetroLabel();
            this.lblContactNoRes = new MetroFramework.Controls.MetroLabel();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.lblEmailIdRes = new MetroFramework.Controls.MetroLabel();
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager1)).BeginInit();
            this.metroTabControl1.SuspendLayout();
            this.tpAssistance.SuspendLayout();
            this.metroPanel2.SuspendLayout();
            this.metroPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // metroStyleManager1
            // 
            this.metroStyleManager1.Owner = this;
            // 
            // metroTabControl1
            // 
            this.metroTabControl1.Controls.Add(this.tpFromText);
            this.metroTabControl1.Controls.Add(this.tpFromFile);
            this.metroTabControl1.Controls.Add(this.tpFromWeb);
            this.metroTabControl1.Controls.Add(this.tpFromUrl);
            this.metroTabControl1.Controls.Add(this.tpAssistance);
            this.metroTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.metroTabControl1.Location = new System.Drawing.Point(10, 60);
            this.metroTabControl1.Name = "metroTabControl1";
            this.metroTabControl1.SelectedIndex = 4;
            this.metroTabControl1.Size = new System.Drawing.Size(846, 496);
            this.metroTabControl1.TabIndex = 4;
            this.metroTabControl1.UseSelectable = true;
            this.metroTabControl1.UseStyleColors = true;
            // 
            // tpFromText
            // 
            this.tpFromText.AutoScroll = true;
            this.tpFromText.HorizontalScrollbar = true;
            this.tpFromText.HorizontalScrollbarBarColor = true;
            this.tpFromText.HorizontalScrollbarHighlightOnWheel = false;
            this.tpFromText.HorizontalScrollbarSize = 10;
            this.tpFromText.Location = new System.Drawing.Point(4, 38);
            this.tpFromText.Name = "tpFromText";
            this.tpFromText.Size = new System.Drawing.Size(838, 454);
            this.tpFromText.TabIndex = 0;
            this.tpFromText.Text = "From Text";
            this.tpFromText.VerticalScrollbar = true;
            this.tpFromText.VerticalScrollbarBarColor = true;
            this.tpFromText.VerticalScrollbarHighlightOnWheel = false;
            this.tpFromText.VerticalScrollbarSize = 10;
            // 
            // tpFromFile
            // 
            this.tpFromFile.HorizontalScrollbarBarColor = true;
            this.tpFromFile.HorizontalScrollbarHighlightOnWheel = false;
            this.tpFromFile.HorizontalScrollbarSize = 10;
            this.tpFromFile.Location = new System.Drawing.Point(4, 38);
            this.tpFromFile.Name = "tpFromFile";
            this.tpFromFile.Size = new System.Drawing.Size(838, 454);
            this.tpFromFile.TabIndex = 9;
            this.tpFromFile.Text = "From Files";
            this.tpFromFile.VerticalScrollbarBarColor = true;
            this.tpFromFile.VerticalScrollbarHighlightOnWheel = false;
            this.tpFromFile.VerticalScrollbarSize = 10;
            // 
            // tpFromWeb
            // 
            this.tpFromWeb.HorizontalScrollbarBarColor = true;
            this.tpFromWeb.HorizontalScrollbarHighlightOnWheel = false;
            this.tpFromWeb.HorizontalScrollbarSize = 10;
            this.tpFromWeb.Location = new System.Drawing.Point(4, 38);
            this.tpFromWeb.Name = "tpFromWeb";
            this.tpFromWeb.Size = new System.Drawing.Size(838, 454);
            this.tpFromWeb.TabIndex = 10;
            this.tpFromWeb.Text = "From Web";
            this.tpFromWeb.VerticalScrollbarBarColor = true;
            this.tpFromWeb.VerticalScrollbarHighlightOnWheel = false;
            this.tpFromWeb.VerticalScrollbarSize = 10;
            // 
            // tpFromUrl
            // 
            this.tpFromUrl.HorizontalScrollbarBarColor = true;
            this.tpFromUrl.HorizontalScrollbarHighlightOnWheel = false;
            this.tpFromUrl.HorizontalScrollbarSize = 10;
            this.tpFromUrl.Location = new System.Drawing.Point(4, 38);
            this.tpFromUrl.Name = "tpFromUrl";
            this.tpFromUrl.Size = new System.Drawing.Size(838, 454);
            this.tpFromUrl.TabIndex = 11;
            this.tpFromUrl.Text = "From URLs";
            this.tpFromUrl.VerticalScrollbarBarColor = true;
            this.tpFromUrl.VerticalScrollbarHighlightOnWheel = false;
            this.tpFromUrl.VerticalScrollbarSize = 10;
            // 
            // tpAssistance
            // 
            this.tpAssistance.Controls.Add(this.mtOutputFolder);
            this.tpAssistance.Controls.Add(this.mtTheme);
            this.tpAssistance.Controls.Add(this.mtStyle);
            this.tpAssistance.Controls.Add(this.metroPanel2);
            this.tpAssistance.Controls.Add(this.metroPanel1);
            this.tpAssistance.HorizontalScrollbarBarColor = true;
            this.tpAssistance.HorizontalScrollbarHighlightOnWheel = false;
            this.tpAssistance.HorizontalScrollbarSize = 10;
            this.tpAssistance.Location = new System.Drawing.Point(4, 38);
            this.tpAssistance.Name = "tpAssistance";
            this.tpAssistance.Size = new System.Drawing.Size(838, 454);
            this.tpAssistance.TabIndex = 8;
            this.tpAssistance.Text = "Assistance";
            this.tpAssistance.VerticalScrollbarBarColor = true;
            this.tpAssistance.VerticalScrollbarHighlightOnWheel = false;
            this.tpAssistance.VerticalScrollbarSize = 10;
            // 
            // mtOutputFolder
            // 
            this.mtOutputFolder.ActiveControl = null;
            this.mtOutputFolder.Location = new System.Drawing.Point(372, 303);
            this.mtOutputFolder.Name = "mtOutputFolder";
            this.mtOutputFolder.Size = new System.Drawing.Size(178, 148);
            this.mtOutputFolder.TabIndex = 56;
            this.mtOutputFolder.Text = "Open Output Folder";
            this.mtOutputFolder.UseSelectable = true;
            this.mtOutputFolder.Click += new System.EventHandler(this.mtOutputFolder_Click);
            // 
            // mtTheme
            // 
            this.mtTheme.ActiveControl = null;
            this.mtTheme.Location = new System.Drawing.Point(188, 303);
            this.mtTheme.Name = "mtTheme";
            this.mtTheme.Size = new System.Drawing.Size(178, 148);
            this.mtTheme.TabIndex = 55;
            this.mtTheme.Text = "Theme";
            this.mtTheme.UseSelectable = true;
            this.mtTheme.Click += new System.EventHandler(this.mtTheme_Click);
            // 
            // mtStyle
            // 
            this.mtStyle.ActiveControl = null;
            this.mtStyle.Location = new System.Drawing.Point(4, 303);
            this.mtStyle.Name = "mtStyle";
            this.mtStyle.Size = new System.Drawing.Size(178, 148);
            this.mtStyle.TabIndex = 54;
            this.mtStyle.Text = "Style";
            this.mtStyle.UseSelectable = true;
            this.mtStyle.Click += new System.EventHandler(this.mtStyle_Click);
            // 
            // metroPanel2
            // 
            this.metroPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.metroPanel2.Controls.Add(this.metroPanel4);
            this.metroPanel2.Controls.Add(this.lblOwener);
            this.metroPanel2.Controls.Add(this.lblContactNoOw);
            this.metroPanel2.Controls.Add(this.lblEmailIdOw);
            this.metroPanel2.Controls.Add(this.metroLabel6);
            this.metroPanel2.Controls.Add(this.metroLabel5);
            this.metroPanel2.HorizontalScrollbarBarColor = true;
            this.metroPanel2.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel2.HorizontalScrollbarSize = 10;
            this.metroPanel2.Location = new System.Drawing.Point(3, 160);
            this.metroPanel2.Name = "metroPanel2";
            this.metroPanel2.Size = new System.Drawing.Size(547, 137);
            this.metroPanel2.TabIndex = 52;
            this.metroPanel2.UseStyleColors = true;
            this.metroPanel2.VerticalScrollbarBarColor = true;
            this.metroPanel2.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel2.VerticalScrollbarSize = 10;
            // 
            // metroPanel4
            // 
            this.metroPanel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.metroPanel4.HorizontalScrollbarBarColor = true;
            this.metroPanel4.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel4.HorizontalScrollbarSize = 10;
            this.metroPanel4.Location = new System.Drawing.Point(26, 40);
            this.metroPanel4.Name = "metroPanel4";
            this.metroPanel4.Size = new System.Drawing.Size(362, 1);
            this.metroPanel4.TabIndex = 55;
            this.metroPanel4.UseStyleColors = true;
            this.metroPanel4.VerticalScrollbarBarColor = true;
            this.metroPanel4.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel4.VerticalScrollbarSize = 10;
            // 
            // lblOwener
            // 
            this.lblOwener.AutoSize = true;
            this.lblOwener.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lblOwener.Location = new System.Drawing.Point(26, 12);
            this.lblOwener.Name = "lblOwener";
            this.lblOwener.Size = new System.Drawing.Size(90, 25);
            this.lblOwener.TabIndex = 48;
            this.lblOwener.Text = "lblOwener";
            this.lblOwener.UseStyleColors = true;
            // 
            // lblContactNoOw
            // 
            this.lblContactNoOw.AutoSize = true;
            this.lblContactNoOw.Location = new System.Drawing.Point(111, 56);
            this.lblContactNoOw.Name = "lblContactNoOw";
            this.lblContactNoOw.Size = new System.Drawing.Size(106, 19);
            this.lblContactNoOw.TabIndex = 49;
            this.lblContactNoOw.Text = "lblContactNoOw";
            this.lblContactNoOw.UseStyleColors = true;
            // 
            // lblEmailIdOw
            // 
            this.lblEmailIdOw.AutoSize = true;
            this.lblEmailIdOw.Location = new System.Drawing.Point(91, 86);
            this.lblEmailIdOw.Name = "lblEmailIdOw";
            this.lblEmailIdOw.Size = new System.Drawing.Size(86, 19);
            this.lblEmailIdOw.TabIndex = 50;
            this.lblEmailIdOw.Text = "lblEmailIdOw";
            this.lblEmailIdOw.UseStyleColors = true;
            // 
            // metroLabel6
            // 
            this.metroLabel6.AutoSize = true;
            this.metroLabel6.Location = new System.Drawing.Point(26, 56);
            this.metroLabel6.Name = "metroLabel6";
            this.metroLabel6.Size = new System.Drawing.Size(79, 19);
            this.metroLabel6.TabIndex = 47;
            this.metroLabel6.Text = "Contact No:";
            this.metroLabel6.UseStyleColors = true;
            // 
            // metroLabel5
            // 
            this.metroLabel5.AutoSize = true;
            this.metroLabel5.Location = new System.Drawing.Point(26, 86);
            this.metroLabel5.Name = "metroLabel5";
            this.metroLabel5.Size = new System.Drawing.Size(59, 19);
            this.metroLabel5.TabIndex = 48;
            this.metroLabel5.Text = "Email Id:";
            this.metroLabel5.UseStyleColors = true;
            // 
            // metroPanel1
            // 
            this.metroPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.metroPanel1.Controls.Add(this.metroPanel3);
            this.metroPanel1.Controls.Add(this.lblReseller);
            this.metroPanel1.Controls.Add(this.lblContactNoRes);
            this.metroPanel1.Controls.Add(this.metroLabel1);
            this.metroPanel1.Controls.Add(this.metroLabel2);
            this.metroPanel1.Controls.Add(this.lblEmailIdRes);
            this.metroPanel1.HorizontalScrollbarBarColor = true;
            this.metroPanel1.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel1.HorizontalScrollbarSize = 10;
            this.metroPanel1.Location = new System.Drawing.Point(3, 17);
            this.metroPanel1.Name = "metroPanel1";
            this.metroPanel1.Size = new System.Drawing.Size(547, 137);
            this.metroPanel1.TabIndex = 51;
            this.metroPanel1.UseStyleColors = true;
            this.metroPanel1.VerticalScrollbarBarColor = true;
            this.metroPanel1.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel1.VerticalScrollbarSize = 10;
            // 
            // metroPanel3
            // 
            this.metroPanel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.metroPanel3.HorizontalScrollbarBarColor = true;
            this.metroPanel3.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel3.HorizontalScrollbarSize = 10;
            this.metroPanel3.Location = new System.Drawing.Point(26, 42);
            this.metroPanel3.Name = "metroPanel3";
            this.metroPanel3.Size = new System.Drawing.Size(362, 1);
            this.metroPanel3.TabIndex = 54;
            this.metroPanel3.UseStyleColors = true;
            this.metroPanel3.VerticalScrollbarBarColor = true;
            this.metroPanel3.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel3.VerticalScrollbarSize = 10;
            // 
            // lblReseller
            // 
            this.lblReseller.AutoSize = true;
            this.lblReseller.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lblReseller.Location = new System.Drawing.Point(26, 14);
            this.lblReseller.Name = "lblReseller";
            this.lblReseller.Size = new System.Drawing.Size(88, 25);
            this.lblReseller.TabIndex = 47;
            this.lblReseller.Text = "lblReseller";
            this.lblReseller.UseStyleColors = true;
            // 
            // lblContactNoRes
            // 
            this.lblContactNoRes.AutoSize = true;
            this.lblContactNoRes.Location = new System.Drawing.Point(111, 56);
            this.lblContactNoRes.Name = "lblContactNoRes";
            this.lblContactNoRes.Size = new System.Drawing.Size(106, 19);
            this.lblContactNoRes.TabIndex = 45;
            this.lblContactNoRes.Text = "lblContactNoRes";
            this.lblContactNoRes.UseStyleColors = true;
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.Location = new System.Drawing.Point(26, 56);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(79, 19);
            this.metroLabel1.TabIndex = 43;
            this.metroLabel1.Text = "Contact No:";
            this.metroLabel1.UseStyleColors = true;
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.Location = new System.Drawing.Point(26, 85);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(59, 19);
            this.metroLabel2.TabIndex = 44;
            this.metroLabel2.Text = "Email Id:";
            this.metroLabel2.UseStyleColors = true;
            // 
            // lblEmailIdRes
            // 
            this.lblEmailIdRes.AutoSize = true;
            this.lblEmailIdRes.Location = new System.Drawing.Point(91, 85);
            this.lblEmailIdRes.Name = "lblEmailIdRes";
            this.lblEmailIdRes.Size = new System.Drawing.Size(86, 19);
            this.lblEmailIdRes.TabIndex = 46;
            this.lblEmailIdRes.Text = "lblEmailIdRes";
            this.lblEmailIdRes.UseStyleColors = true;
            // 
            // frmMobileExtractorPro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(866, 566);
            this.Controls.Add(this.metroTabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMobileExtractorPro";
            this.Padding = new System.Windows.Forms.Padding(10, 60, 10, 10);
            this.Text = "Mobile No. Extractor Pro";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMobileExtractorPro_FormClosing);
            this.Load += new System.EventHandler(this.frmMobileExtractorPro_Load);
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager1)).EndInit();
            this.metroTabControl1.ResumeLayout(false);
            this.tpAssistance.ResumeLayout(false);
            this.metroPanel2.ResumeLayout(false);
            this.metroPanel2.PerformLayout();
            this.metroPanel1.ResumeLayout(false);
            this.metroPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public MetroFramework.Components.MetroStyleManager metroStyleManager1;
        private MetroFramework.Controls.MetroTabControl metroTabControl1;
        private MetroFramework.Controls.MetroTabPage tpFromText;
        private MetroFramework.Controls.MetroTabPage tpFromFile;
        private MetroFramework.Controls.MetroTabPage tpFromWeb;
        private MetroFramework.Controls.MetroTabPage tpAssistance;
        private MetroFramework.Controls.MetroTile mtOutputFolder;
        private MetroFramework.Controls.MetroTile mtTheme;
        private MetroFramework.Controls.MetroTile mtStyle;
        private MetroFramework.Controls.MetroPanel metroPanel2;
        private MetroFramework.Controls.MetroPanel metroPanel4;
        private MetroFramework.Controls.MetroLabel lblOwener;
        private MetroFramework.Controls.MetroLabel lblContactNoOw;
        private MetroFramework.Controls.MetroLabel lblEmailIdOw;
        private MetroFramework.Controls.MetroLabel metroLabel6;
        private MetroFramework.Controls.MetroLabel metroLabel5;
        private MetroFramework.Controls.MetroPanel metroPanel1;
        private MetroFramework.Controls.MetroPanel metroPanel3;
        private MetroFramework.Controls.MetroLabel lblReseller;
        private MetroFramework.Controls.MetroLabel lblContactNoRes;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private MetroFramework.Controls.MetroLabel lblEmailIdRes;
        private MetroFramework.Controls.MetroTabPage tpFromUrl;
    }
}
