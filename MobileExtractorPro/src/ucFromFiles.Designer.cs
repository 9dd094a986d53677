namespace MobileExtractorPro
{
    partial class ucFromFiles
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.btnBrowse = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(330, 4);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 28);
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.UseSelectable = true;
            this.btnBrowse.UseStyleColors = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // metroLabel4
            // 
            this.metroLabel4.Text = "Input Files (one path a line)";
            // 
            // ucFromFiles
            // 
            this.Controls.Add(this.btnBrowse);
            this.Name = "ucFromFiles";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MetroFramework.Controls.MetroButton btnBrowse;
    }
}
