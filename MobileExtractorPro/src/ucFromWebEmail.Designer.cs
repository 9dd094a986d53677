namespace MobileExtractorPro
{
    partial class ucFromWebEmail
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // metroLabel4
            // 
            this.metroLabel4.Text = "Web Address";
            // 
            // ucFromWebEmail
            // 
            this.Name = "ucFromWebEmail";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
