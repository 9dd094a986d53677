/*
 * Builds the main window. On load it docks one user control into each of the four extraction tabs,
 * opens on the text tab, and applies the colour theme and style saved in an XML settings file
 * whose path FileOp returns for the key XMLFilePath. The same file supplies contact details,
 * passed through DALDataAccess.Decrypt, for the assistance tab labels. The Theme and Style tiles
 * change the shared metroStyleManager1 and write the new value back to that file, so the next load
 * restores it.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;
using MetroFramework.Forms;
using DAL;
using System.Diagnostics;


namespace MobileExtractorPro
{
    public partial class frmMobileExtractorPro : MetroForm
    {
        #region static variable
        /// <summary>
        /// Shared form returned by Instance, set either by its getter or by the Load handler.
        /// </summary>
        private static frmMobileExtractorPro _instance;
        #endregion

        #region Property
        public static frmMobileExtractorPro Instance
        {
            get
            {
                // Builds a form only when none exists yet; once another form's Load event runs,
                // that form replaces this value.
                if (_instance == null)
                {
                    _instance = new frmMobileExtractorPro();
                }
                return _instance;
            }
        }

        public MetroFramework.Controls.MetroTabControl MetroTab
        {
            get { return this.metroTabControl1; }
            set { this.metroTabControl1 = value; }
        }

        #endregion

        #region constructor

        public frmMobileExtractorPro()
        {
            InitializeComponent();
        }
        #endregion

        #region event
        private void frmMobileExtractorPro_Load(object sender, EventArgs e)
        {
            // Registers the form that is actually shown, so Instance returns it instead of
            // building a second window.
            _instance = this;
            //an instance of the UserControl
            ucFromRow _ucFromRow = new ucFromRow();
            //with the DockStyle set to Fill, this makes it fit the control
            _ucFromRow.Dock = DockStyle.Fill;
            //add the user control to Controls in the form to add it at runtime
            tpFromText.Controls.Add(_ucFromRow);
            //bring it to the front so it isn't hidden
            tpFromText.Controls["ucFromRow"].BringToFront();

            ucFromFiles _ucFromFiles = new ucFromFiles();
            _ucFromFiles.Dock = DockStyle.Fill;
            tpFromFile.Controls.Add(_ucFromFiles);
            // Each lookup by name needs the user control's Name to match the key, since the
            // Controls indexer returns null for an unknown name.
            tpFromFile.Controls["ucFromFiles"].BringToFront();

            ucFromWebEmail ucFromWeb = new ucFromWebEmail();
            ucFromWeb.Dock = DockStyle.Fill;
            tpFromWeb.Controls.Add(ucFromWeb);
            tpFromWeb.Controls["ucFromWebEmail"].BringToFront();

            ucFromURLEmail ucFromURL = new ucFromURLEmail();
            ucFromURL.Dock = DockStyle.Fill;
            tpFromUrl.Controls.Add(ucFromURL);
            tpFromUrl.Controls["ucFromURLEmail"].BringToFront();
            
            // Overrides the designer's SelectedIndex of 4, the assistance tab, so the window opens
            // on From Text.
            metroTabControl1.SelectedTab = tpFromText;

            // Binds the form to the style manager before the saved theme and style are applied
            // through it.
            this.StyleManager = metroStyleManager1;
            // If the settings file cannot be loaded or read, the theme and style keep their
            // defaults and no label text is replaced.
            try
            {
                DAL.DALDataAccess obj_DAL_DataAccess = new DAL.DALDataAccess();
                FileOp f = new FileOp();
                XElement xelement = XElement.Load(f.GetFilePath("XMLFilePath"));
                // A Theme value of 1 means Dark and anything else means Light, matching what
                // mtTheme_Click writes.
                metroStyleManager1.Theme = xelement.Element("Theme").Value == "1" ? MetroFramework.MetroThemeStyle.Dark : MetroFramework.MetroThemeStyle.Light;
                // Style holds the MetroColorStyle value as an integer, as written by
                // mtStyle_Click.
                metroStyleManager1.Style = (MetroFramework.MetroColorStyle)(Convert.ToInt32(xelement.Element("Style").Value));
                // Each label has its own try, so a missing element or failed decrypt leaves only
                // that label with its designer text.
                try
                {
                    lblContactNoRes.Text = obj_DAL_DataAccess.Decrypt(xelement.Element("ColH").Value);
                }
                catch { }
                try
                {
                    lblContactNoOw.Text = obj_DAL_DataAccess.Decrypt(xelement.Element("ColK").Value);
                }
                catch { }
                try
                {
                    lblEmailIdOw.Text = obj_DAL_DataAccess.Decrypt(xelement.Element("ColL").Value);
                }
                catch { }
                try
                {
                    lblEmailIdRes.Text = obj_DAL_DataAccess.Decrypt(xelement.Element("ColI").Value);
                }
                catch { }
                try
                {
                    lblOwener.Text = obj_DAL_DataAccess.Decrypt(xelement.Element("ColJ").Value);
                }
                catch { }
                try
                {
                    lblReseller.Text = obj_DAL_DataAccess.Decrypt(xelement.Element("ColG").Value);
                }
                catch { }
            }
            catch { }
        }

        private void frmMobileExtractorPro_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing this form ends the whole application.
            // Application.Exit raises FormClosing again; Mono has no guard against that, so the
            // second, ApplicationExitCall, round does not call it again.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                Application.Exit();
        }

        private void mtOutputFolder_Click(object sender, EventArgs e)
        {
            try
            {
                FileOp fp = new FileOp();
                // Hands the path stored under ExcelFolderPath to the shell; any failure is
                // ignored.
                Process.Start(fp.GetFilePath("ExcelFolderPath"));
            }
            catch { }
        }
        private void mtStyle_Click(object sender, EventArgs e)
        {
            // The upper bound of Next is exclusive, so rd is 0 to 12. The style is applied before
            // saving, so if the save fails it lasts only for this session.
            int rd = new Random().Next(0, 13);
            metroStyleManager1.Style = (MetroFramework.MetroColorStyle)rd;
            try
            {
                FileOp op = new FileOp();
                string FilePath = op.GetFilePath("XMLFilePath");
                XElement xelement = XElement.Load(FilePath);
                xelement.Element("Style").SetValue(rd.ToString());
                xelement.Save(FilePath);
            }
            catch { }
        }

        private void mtTheme_Click(object sender, EventArgs e)
        {
            int style;
            // Toggles between the two themes. The style variable holds the value the Load handler
            // reads back: 1 for Dark, 0 for Light.
            if (metroStyleManager1.Theme == MetroFramework.MetroThemeStyle.Light)
            {
                style = 1;
                metroStyleManager1.Theme = MetroFramework.MetroThemeStyle.Dark;
            }
            else
            {
                style = 0;
                metroStyleManager1.Theme = MetroFramework.MetroThemeStyle.Light;
            }
            try
            {
                FileOp op = new FileOp();
                string FilePath = op.GetFilePath("XMLFilePath");
                XElement xelement = XElement.Load(FilePath);
                xelement.Element("Theme").SetValue(style.ToString());
                xelement.Save(FilePath);
            }
            catch { }
        }
        #endregion

        #region method
        #endregion

    }
}
