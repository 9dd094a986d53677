/*
 * The From Files tab: the input box holds file paths, one a line, and Browse adds the chosen
 * files to it. Extract searches the text of those files; everything else is ucFromRow's.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MobileExtractorPro
{
    public partial class ucFromFiles : ucFromRow
    {
        #region Constructor
        public ucFromFiles()
        {
            InitializeComponent();
        }
        #endregion

        #region Function
        /// <summary>
        /// The contents of the files named in the input box; a file that can't be read is passed
        /// over.
        /// </summary>
        protected override string GetInputText()
        {
            return string.Join(Environment.NewLine, txtInput.Lines.Select(ReadFile));
        }

        private static string ReadFile(string path)
        {
            try
            {
                return File.ReadAllText(path.Trim());
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region Events
        //Add the chosen files to the input box
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtInput.Lines = txtInput.Lines.Concat(dialog.FileNames).ToArray();
            }
        }
        #endregion
    }
}
