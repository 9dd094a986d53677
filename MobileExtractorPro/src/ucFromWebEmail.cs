/*
 * The From Web tab: the input box holds one web address. Extract searches that page and every
 * page of the same host that it links to; everything else is ucFromRow's.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace MobileExtractorPro
{
    public partial class ucFromWebEmail : ucFromRow
    {
        #region Constructor
        public ucFromWebEmail()
        {
            InitializeComponent();
        }
        #endregion

        #region Function
        /// <summary>
        /// The page and its linked pages of the same host, each fetched once; a page that can't be
        /// read is passed over.
        /// </summary>
        protected override string GetInputText()
        {
            Uri start;
            if (!Uri.TryCreate(txtInput.Text.Trim(), UriKind.Absolute, out start))
                return "";
            string page = ucFromURLEmail.ReadPage(start.AbsoluteUri);
            StringBuilder text = new StringBuilder(page);
            HashSet<Uri> fetched = new HashSet<Uri> { start };
            foreach (Match link in Regex.Matches(page, @"href\s*=\s*[""']?([^""'\s>#]+)", RegexOptions.IgnoreCase))
            {
                Uri uri;
                if (Uri.TryCreate(start, WebUtility.HtmlDecode(link.Groups[1].Value), out uri) && uri.Host == start.Host && fetched.Add(uri))
                    text.AppendLine().Append(ucFromURLEmail.ReadPage(uri.AbsoluteUri));
            }
            return text.ToString();
        }
        #endregion
    }
}
