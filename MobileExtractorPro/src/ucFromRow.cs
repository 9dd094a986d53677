/*
 * Pulls Indian-style mobile numbers out of pasted text and shows them joined by a chosen
 * separator. A click on Extract locks the input controls, has ExtractMobile fill the shared
 * lstMobiles list, then has Seprator format that list, show the count, write it to a CSV file and
 * open the output folder. Reset clears the list and turns the input controls back on, so each
 * extraction starts from an empty list. The output can then be copied to the clipboard.
 */
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace MobileExtractorPro
{
    public partial class ucFromRow : MetroUserControl
    {
        #region Global Variable
        FileOp fo = new FileOp();
        List<string> lstSeprator = new List<string>();
        /// <summary>
        /// Filled by ExtractMobile and read by Seprator; it is emptied only by Reset. Numbers are
        /// kept in input order; with Remove Duplicate checked, each only once, at its first place.
        /// </summary>
        List<string> lstMobiles = new List<string>();
        #endregion
        #region Constructor
        public ucFromRow()
        {
            InitializeComponent();
        }
        //On Load Event
        private void ucFromRow_Load(object sender, EventArgs e)
        {
            // Reset fills the separator combo before any click, so Seprator always finds a
            // selected name.
            Reset();
            txtInput.Focus();
            frmMobileExtractorPro frm = new frmMobileExtractorPro();
            this.metroStyleManager1 = frm.metroStyleManager1;
        }
        #endregion

        #region Function
        private void ExtractMobile()
        {
            try
            {
                // Strips plus, space, dash and brackets first so "+91 98765-43210" becomes the
                // single run "919876543210". Splitting on non-digits then gives the digit runs;
                // empty runs at either end have length 0 and match no case below.
                string[] values = System.Text.RegularExpressions.Regex.Split(GetInputText().Replace(" ", "").Replace("&nbsp;", "").Replace("+", "").Replace(" ", "").Replace("-", "").Replace("(", "").Replace(")", ""), @"\D+");
                if (values.Length > 0)
                {
                    foreach (var s in values)
                    {
                        try
                        {
                            if (s.Length == 10)
                            {
                                // A bare ten-digit run is kept only if it starts with 6, 7, 8 or
                                // 9.
                                if (Convert.ToInt32(s.Substring(0, 1)) > 5)
                                    lstMobiles.Add(s);
                            }
                            else if (s.Length == 12)
                            {
                                // Twelve digits must start with "91" and then a digit above 5;
                                // "919876543210" adds "9876543210".
                                if (s.StartsWith("9") && s.Remove(0, 1).StartsWith("1") && Convert.ToInt32(s.Remove(0, 2).Substring(0, 1)) > 5)
                                    lstMobiles.Add(s.Remove(0, 2));
                            }
                            else if (s.Length == 11)
                            {
                                // Eleven digits must start with "0" and then a digit above 5;
                                // "09876543210" adds "9876543210".
                                if (Convert.ToInt32(s.Remove(0, 1).Substring(0, 1)) > 5 && s.StartsWith("0"))
                                    lstMobiles.Add(s.Remove(0, 1));
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (chkRemoveDuplicate.Checked)
                        lstMobiles = lstMobiles.Distinct().ToList();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// The text that ExtractMobile searches: here the input box itself.
        /// </summary>
        protected virtual string GetInputText()
        {
            return txtInput.Text;
        }
        //Create the output as per seprator
        private void Seprator()
        {
            string strSeprator = Convert.ToString(cmbSeprator.SelectedValue);
            try
            {
                lblMobileCount.Text = "Mobile Nos: " + Convert.ToString(lstMobiles.Count);
            }
            catch
            {
            }
            // The names compared here come from GetSep. A name with no case leaves the output text
            // as it was.
            switch (strSeprator)
            {
                case "New Line":
                    this.txtMobileNoOutput.Text = string.Join(Environment.NewLine, lstMobiles);
                    break;
                case "Comma":
                    this.txtMobileNoOutput.Text = string.Join(",", lstMobiles);
                    break;
                case "Space":
                    this.txtMobileNoOutput.Text = string.Join(" ", lstMobiles);
                    break;
                case "Semi Colon":
                    this.txtMobileNoOutput.Text = string.Join(";", lstMobiles);
                    break;
                case "Pipe":
                    this.txtMobileNoOutput.Text = string.Join("|", lstMobiles);
                    break;
                case "Tab":
                    this.txtMobileNoOutput.Text = string.Join("\t", lstMobiles);
                    break;
                case "Colon":
                    this.txtMobileNoOutput.Text = string.Join(":", lstMobiles);
                    break;
                case "Back Slash":
                    this.txtMobileNoOutput.Text = string.Join("\\", lstMobiles);
                    break;
                case "Forward Slash":
                    this.txtMobileNoOutput.Text = string.Join("/", lstMobiles);
                    break;
                case "Hash":
                    this.txtMobileNoOutput.Text = string.Join("#", lstMobiles);
                    break;
            }
            try
            {
                string strPath = fo.GetFilePath("ExcelFolderPath");
                if (!string.IsNullOrEmpty(txtMobileNoOutput.Text))
                {
                    // The folder path is joined to the file name with no separator added, so it
                    // must already end in one. The name adds day, short month name, year and
                    // 24-hour time down to the second.
                    System.IO.File.WriteAllText(strPath + "MobileNo" + DateTime.Now.ToString("ddMMMyyyy_HHmmss") + ".csv", txtMobileNoOutput.Text);
                    MetroMessageBox.Show(this, "Data exported successfully.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The folder opens only when the output holds more than whitespace.
                    if (!string.IsNullOrEmpty(txtMobileNoOutput.Text.Trim()))
                        Process.Start(fo.GetFilePath("ExcelFolderPath"));
                }
            }
            catch (Exception ex) when (ex is System.IO.IOException || ex is UnauthorizedAccessException)
            {
                MetroMessageBox.Show(this, "Data could not be exported. " + ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch
            {
            }
        }
        //On Reset Events all control (Clear & disable buttons)
        private void Reset()
        {
            ResetCtrl(true);
            // Binding a fresh list and selecting index 0 makes "New Line" the default separator.
            cmbSeprator.DataSource = GetSep();
            cmbSeprator.SelectedIndex = 0;
            chkRemoveDuplicate.Checked = true;
            lblMobileCount.Text = "Mobile No: 0";
            txtInput.Text = string.Empty;
            txtMobileNoOutput.Text = string.Empty;
            try
            {
                lstMobiles.Clear();
            }
            catch
            {
            }
        }
        //On Row Data Extractor reset
        private void ResetCtrl(bool flg)
        {
            // true means input mode: output and copy are disabled and input, options and Extract
            // are enabled. false flips every control.
            txtMobileNoOutput.Enabled = !flg;
            txtMobileNoOutput.Enabled = !flg;
            btnCopyMobile.Enabled = !flg;

            txtInput.Enabled = flg;
            chkRemoveDuplicate.Enabled = flg;
            cmbSeprator.Enabled = flg;
            mBtnStart.Enabled = flg;
        }
        #endregion

        #region Async Function
        /// <summary>
        /// Each call builds a new list. Its strings must match the case labels in Seprator exactly.
        /// </summary>
        private List<string> GetSep()
        {
            lstSeprator = new List<string>();
            lstSeprator.Add("New Line");
            lstSeprator.Add("Comma");
            lstSeprator.Add("Space");
            lstSeprator.Add("Semi Colon");
            lstSeprator.Add("Pipe");
            lstSeprator.Add("Tab");
            lstSeprator.Add("Colon");
            lstSeprator.Add("Back Slash");
            lstSeprator.Add("Forward Slash");
            lstSeprator.Add("Hash");
            return lstSeprator;
        }
        #endregion

        #region Events
        //Copy extracted mobile Nos to clipboard
        private void btnCopyMobile_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText throws on an empty string, so nothing is copied when there is no
            // output.
            if (!string.IsNullOrEmpty(txtMobileNoOutput.Text))
                Clipboard.SetText(txtMobileNoOutput.Text);
        }
        //On Start Button Click
        private void mBtnStart_Click(object sender, EventArgs e)
        {
            // Only empty text is refused. Text made only of spaces passes, finds no numbers and
            // shows a count of 0, and no file is written.
            if (string.IsNullOrEmpty(txtInput.Text))
            {
                MetroMessageBox.Show(this, "Please enter the row text, which contain email ids or mobile nos.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtInput.Focus();
                return;
            }
            // Disables Extract until Reset, so numbers from a second run can't pile onto the first
            // run's list.
            ResetCtrl(false);
            lblMobileCount.Text = "Processing, please wait";
            ExtractMobile();
            Seprator();
        }
        //On Reset Button Click
        private void mBtnReset_Click(object sender, EventArgs e)
        {
            Reset();
        }
        #endregion
    }
}
