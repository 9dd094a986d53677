namespace MobileExtractorPro
{
    partial class ucFromURLEmail
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // metroLabel4
            // 
            this.metroLabel4.Text = "Web Addresses (one a line)";
            // 
            // ucFromURLEmail
            // 
            this.Name = "ucFromURLEmail";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
