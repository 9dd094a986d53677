/*
 * Lets the user activate with a registered email. Activate trims the text, passes it to
 * FileOp.Registration and, on "GREEN", shows the main form and hides this one. Every other status
 * maps to a message, and most of them append a value read from the ColK element of the XML file
 * named by GetFilePath("XMLFilePath") and passed through Decrypt. Closing this form exits the
 * whole application.
 */
using System;
using System.Windows.Forms;
using DAL;
using MetroFramework;
using MetroFramework.Forms;
using System.Xml.Linq;

namespace MobileExtractorPro
{
    public partial class Registration : MetroForm
    {
        public Registration()
        {
            InitializeComponent();
        }

        private void mBtnReset_Click(object sender, EventArgs e)
        {
            mTxtEmail.Text = string.Empty;
        }

        private void mBtnActivate_Click(object sender, EventArgs e)
        {
            try
            {
                // IsNullOrEmpty is checked on the untrimmed text, so an entry of only spaces
                // passes this check and is sent as an empty string after Trim.
                if (string.IsNullOrEmpty(mTxtEmail.Text))
                {
                    MetroMessageBox.Show(this,"Please enter the registered email id.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    mTxtEmail.Focus();
                    return;
                }
                FileOp fo = new FileOp();
                String status = fo.Registration(mTxtEmail.Text.Trim());
                GC.Collect();
                if (status == "GREEN")
                {
                    MetroMessageBox.Show(this,"Activated successfully!", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    frmMobileExtractorPro main = new frmMobileExtractorPro();
                    main.Show();
                    // Hide rather than Close: closing would raise FormClosing, whose handler calls
                    // Application.Exit and would also end the main form just shown.
                    Hide();
                    return;
                }
                // The XML file is loaded only for non-GREEN outcomes; if it cannot be loaded or
                // ColK is absent, the exception lands in the catch below, which shows a message
                // without a number.
                DALDataAccess da = new DALDataAccess();
                XElement bal = XElement.Load(fo.GetFilePath("XMLFilePath"));
                string num = "";
                // Each status string from FileOp.Registration picks one message; any unrecognised
                // value, such as an empty string, falls to default.
                switch (status)
                {
                    case "ERROR":
                        num = Convert.ToString(da.Decrypt(Convert.ToString(bal.Element("ColK").Value)));
                        MetroMessageBox.Show(this,"Please try again. Any help or assistance please call on " + num, "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Every failure branch sets Enabled back to true so the user can try
                        // again.
                        mBtnActivate.Enabled = true;
                        break;
                    case "PCCHANGED":
                        num = Convert.ToString(da.Decrypt(Convert.ToString(bal.Element("ColK").Value)));
                        MetroMessageBox.Show(this,
                            "You changed your computer. Any help or assistance please call on " + num, "Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        mBtnActivate.Enabled = true;
                        break;
                    case "INACTIVE":
                        num = Convert.ToString(da.Decrypt(Convert.ToString(bal.Element("ColK").Value)));
                        MetroMessageBox.Show(this,"Please call on " + num + " for activation.", "Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        mBtnActivate.Enabled = true;
                        break;
                    case "EXPIRED":
                        num = Convert.ToString(da.Decrypt(Convert.ToString(bal.Element("ColK").Value)));
                        MetroMessageBox.Show(this,
                            "Please renew your software. Any help or assistance please call on " + num, "Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        mBtnActivate.Enabled = true;
                        break;
                    // The only case that never reads ColK, so its message appears even when that
                    // element is absent.
                    case "NOTFOUND":
                        MetroMessageBox.Show(this,
                            "Please buy Email Id Extractor Pro. If you bought already, please call to your vendor for activation.",
                            "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        mBtnActivate.Enabled = true;
                        break;
                    case "VERSION":
                        num = Convert.ToString(da.Decrypt(Convert.ToString(bal.Element("ColK").Value)));
                        MetroMessageBox.Show(this,
                            "You are using older version. Please update to newer version. Any help or assistance please call on " +
                            num, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        mBtnActivate.Enabled = true;
                        break;
                    default:
                        num = Convert.ToString(da.Decrypt(Convert.ToString(bal.Element("ColK").Value)));
                        MetroMessageBox.Show(this,"Something wrong. Any help or assistance please call on " + num, "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mBtnActivate.Enabled = true;
                        break;
                }
            }
            catch (Exception)
            {
                // Reached on any exception from the lookup, the file load or Decrypt; the email
                // box is also cleared so the next try starts blank.
                MetroMessageBox.Show(this,"Something wrong. Any help or assistance please call to software vendor.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                mBtnActivate.Enabled = true;
                mTxtEmail.Text = "";
            }
        }

        /// <summary>
        /// Ends the whole application whenever this form closes, including when the user closes it
        /// without activating.
        /// </summary>
        private void Registration_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Application.Exit raises FormClosing again; Mono has no guard against that, so the
            // second, ApplicationExitCall, round does not call it again.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                Application.Exit();
        }
    }
}
