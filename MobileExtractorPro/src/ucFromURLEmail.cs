/*
 * The From URLs tab: the input box holds web addresses, one a line. Extract searches each page;
 * everything else is ucFromRow's.
 */
using System;
using System.Linq;
using System.Net;

namespace MobileExtractorPro
{
    public partial class ucFromURLEmail : ucFromRow
    {
        #region Constructor
        public ucFromURLEmail()
        {
            InitializeComponent();
        }
        #endregion

        #region Function
        /// <summary>
        /// The pages at the addresses in the input box; a page that can't be read is passed over.
        /// </summary>
        protected override string GetInputText()
        {
            return string.Join(Environment.NewLine, txtInput.Lines.Select(ReadPage));
        }

        /// <summary>
        /// The page at the address, or "" when it can't be read.
        /// </summary>
        internal static string ReadPage(string address)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    return client.DownloadString(address.Trim());
                }
            }
            catch
            {
                return "";
            }
        }
        #endregion
    }
}
