namespace MobileExtractorPro
{
    partial class ucFromFiles
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.btnBrowse = new MetroFramework.Controls.MetroButton();
            this.metroPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(670, 9);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 28);
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.UseSelectable = true;
            this.btnBrowse.UseStyleColors = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // metroPanel1
            // 
            this.metroPanel1.Controls.Add(this.btnBrowse);
            // 
            // metroLabel4
            // 
            this.metroLabel4.Text = "Input Files (one path a line)";
            // 
            // ucFromFiles
            // 
            this.Name = "ucFromFiles";
            this.metroPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MetroFramework.Controls.MetroButton btnBrowse;
    }
}
