/*
 * Tests drive the four extraction tabs of the main window, reaching each form's private controls
 * by reflection through the Ui helpers. Before each test, the program's data folder is deleted and
 * FileOp.Proceed runs so the settings file exists. Each test then calls Open to show the window on
 * one tab and take that tab's user control. TearDown closes the window without a null check, so
 * every test must call Open. Extract resets the control, fills the input and separator, clicks
 * Extract and returns the texts of any message boxes closed during the click. Site serves
 * in-memory pages on loopback for the web and URL tabs and records every path requested.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace MobileExtractorPro.Tests
{
    /// <summary>
    /// The four extraction tabs of the main window: Extract, separator, count, CSV file, copy, reset.
    /// </summary>
    public class ExtractTests
    {
        /// <summary>
        /// Set by Open and used by Extract, Output and TearDown.
        /// </summary>
        frmMobileExtractorPro window;
        ucFromRow control;

        [SetUp]
        public void SetUp()
        {
            Ui.FirstRun();
            new FileOp().Proceed();
        }

        [TearDown]
        public void TearDown()
        {
            window.Close();
        }

        /// <summary>
        /// The tab name is both the TabPage field to select and the page whose Controls collection
        /// holds the user control under the given key.
        /// </summary>
        void Open(string tab, string name)
        {
            window = Ui.MainWindow(tab);
            control = (ucFromRow)Ui.Get<TabPage>(window, tab).Controls[name];
        }

        /// <summary>
        /// Types the input, picks the separator, clicks Extract; returns the messages shown.
        /// </summary>
        List<string> Extract(string input, int separator = 1)
        {
            // Resetting first makes each call start from cleared input and output, whatever an
            // earlier call left behind.
            Ui.Click(control, "mBtnReset");
            Ui.Get<TextBox>(control, "txtInput").Text = input;
            // The index picks from the list shown in Separators_JoinAsNamed, so the default 1
            // joins with a comma.
            Ui.Get<ComboBox>(control, "cmbSeprator").SelectedIndex = separator;
            return Ui.Click(control, "mBtnStart");
        }

        string Output
        {
            get { return Ui.Get<TextBox>(control, "txtMobileNoOutput").Text; }
        }

        [Test]
        public void FromText_ExtractsExportsAndSays()
        {
            Open("tpFromText", "ucFromRow");

            // The test expects these results: "+91 98765-43210" and "9876543210" give one number,
            // which is kept once. The leading 0 of 07654321098 is dropped. "(812) 345-6789" loses
            // its punctuation.
            List<string> messages = Extract("Ravi +91 98765-43210\nShop: 07654321098, office (812) 345-6789\nRavi again 9876543210");

            Assert.That(Output, Is.EqualTo("9876543210,7654321098,8123456789"));
            Assert.That(Ui.Get<Label>(control, "lblMobileCount").Text, Is.EqualTo("Mobile Nos: 3"));
            Assert.That(messages, Is.EqualTo(new[] { "Data exported successfully." }));
            // Every MobileNo*.csv in the output folder must contain exactly the output text, and
            // the input box stays disabled after a successful export.
            string[] files = Directory.GetFiles(Ui.OutputFolder, "MobileNo*.csv");
            Assert.That(files.Select(File.ReadAllText), Is.EqualTo(new[] { Output }));
            Assert.That(Ui.Get<TextBox>(control, "txtInput").Enabled, Is.False);
        }

        [Test]
        public void Separators_JoinAsNamed()
        {
            Open("tpFromText", "ucFromRow");
            // Combo index i must join with separators[i]; index 0 is the line break.
            string[] separators = { Environment.NewLine, ",", " ", ";", "|", "\t", ":", "\\", "/", "#" };

            for (int i = 0; i < separators.Length; i++)
            {
                Extract("9876543210\n8123456789", i);
                Assert.That(Output, Is.EqualTo("9876543210" + separators[i] + "8123456789"), "separator " + i);
            }
        }

        [Test]
        public void NumberForms_AcceptedAndRefused()
        {
            Open("tpFromText", "ucFromRow");

            // Expected to be accepted: ten digits starting 6–9, alone or behind 91 or 0. Expected
            // to be refused: a start of 5 (also after 91 or 0), the prefixes 92 and 1, nine
            // digits, and fourteen digits.
            Extract("accepted 9876543210 | 6123456789 | 919812345678 | 08123456789\n" +
                "refused 5123456789 | 929812345678 | 915123456789 | 18123456789 | 05123456789 | 987654321 | 98765432101234");

            Assert.That(Output, Is.EqualTo("9876543210,6123456789,9812345678,8123456789"));
        }

        [Test]
        public void RemoveDuplicate_OnAndOff()
        {
            Open("tpFromText", "ucFromRow");
            // After the 91 prefix is removed, 919876543210 repeats 9876543210, so deduplication
            // leaves two numbers. With the checkbox off, all four are kept, and the prefixed one
            // is still shortened.
            string input = "9876543210\n8123456789\n919876543210\n8123456789";

            Extract(input);
            Assert.That(Output, Is.EqualTo("9876543210,8123456789"));

            // These steps are done by hand instead of through Extract so the checkbox is cleared
            // after the reset and before the click.
            Ui.Click(control, "mBtnReset");
            Ui.Get<CheckBox>(control, "chkRemoveDuplicate").Checked = false;
            Ui.Get<TextBox>(control, "txtInput").Text = input;
            Ui.Get<ComboBox>(control, "cmbSeprator").SelectedIndex = 1;
            Ui.Click(control, "mBtnStart");
            Assert.That(Output, Is.EqualTo("9876543210,8123456789,9876543210,8123456789"));
        }

        [Test]
        public void EmptyInput_AsksForText()
        {
            Open("tpFromText", "ucFromRow");

            // Empty input must give only the prompt, keep the input editable and write nothing.
            // The folder may not exist yet, so it is checked before listing.
            Assert.That(Extract(""), Is.EqualTo(new[] { "Please enter the row text, which contain email ids or mobile nos." }));
            Assert.That(Ui.Get<TextBox>(control, "txtInput").Enabled, Is.True);
            Assert.That(Directory.Exists(Ui.OutputFolder) ? Directory.GetFiles(Ui.OutputFolder) : new string[0], Is.Empty);
        }

        [Test]
        public void ExportFailure_IsShown()
        {
            Open("tpFromText", "ucFromRow");
            // A plain file placed at the output folder's path stops that folder from being
            // created, so the export has to fail. Its parent is created first so the file can be
            // written.
            Directory.CreateDirectory(Path.GetDirectoryName(Ui.OutputFolder));
            File.WriteAllText(Ui.OutputFolder, "a file where the output folder goes");

            List<string> messages = Extract("9876543210");

            Assert.That(messages, Has.Count.EqualTo(1).And.None.EqualTo("Data exported successfully."));
            Assert.That(messages[0], Does.StartWith("Data could not be exported."));
        }

        [Test]
        public void CopyThenReset()
        {
            Open("tpFromText", "ucFromRow");
            Extract("9876543210, 8123456789");

            // Clipboard access needs the STA apartment that the assembly attribute sets for every
            // test.
            Ui.Click(control, "btnCopyMobile");
            Assert.That(Clipboard.GetText(), Is.EqualTo("9876543210,8123456789"));

            // After a reset, both boxes are empty, input and Extract are enabled again, the
            // separator returns to index 0 and the label reads "Mobile No: 0", worded differently
            // from "Mobile Nos: 3".
            Ui.Click(control, "mBtnReset");
            Assert.That(new[] { "txtInput", "txtMobileNoOutput" }.Select(t => Ui.Get<TextBox>(control, t).Text), Is.All.Empty);
            Assert.That(Ui.Get<TextBox>(control, "txtInput").Enabled && Ui.Get<Button>(control, "mBtnStart").Enabled);
            Assert.That(Ui.Get<ComboBox>(control, "cmbSeprator").SelectedIndex, Is.EqualTo(0));
            Assert.That(Ui.Get<Label>(control, "lblMobileCount").Text, Is.EqualTo("Mobile No: 0"));
        }

        [Test]
        public void FromFiles_ReadsEachFile()
        {
            Open("tpFromFile", "ucFromFiles");
            // Each input line is a path. The missing middle path must be skipped without losing
            // the numbers from the files on either side.
            string first = Path.GetTempFileName(), second = Path.GetTempFileName();
            File.WriteAllText(first, "Ravi 9876543210");
            File.WriteAllText(second, "Asha 08123456789");

            Extract(first + Environment.NewLine + "/no/such/file.txt" + Environment.NewLine + second);

            Assert.That(Output, Is.EqualTo("9876543210,8123456789"));
        }

        [Test]
        public void FromWeb_ReadsThePageAndItsSiteLinks()
        {
            // Only the start page and the same-site links it contains are fetched. /contact is
            // fetched once even though it is linked with both quote styles. /gone is fetched and
            // answers 404. The localhost link and /contact's own link to /deeper are never
            // requested.
            Open("tpFromWeb", "ucFromWebEmail");
            using (Site site = new Site())
            {
                // The listener answers on both host names, so a request made through the localhost
                // link would show up in Requests.
                site.Pages["/"] = "Home 9876543210 <a href=\"/contact\">c</a> <a href='/contact'>again</a> <a href=\"/gone\">x</a>" +
                    " <a href=\"" + site.Address.Replace("127.0.0.1", "localhost") + "other\">another host</a>";
                site.Pages["/contact"] = "Contact 8123456789 <a href=\"/\">home</a> <a href=\"/deeper\">deeper</a>";
                site.Pages["/deeper"] = "Deeper 7012345678";
                site.Pages["/other"] = "Other 6012345678";

                Extract(site.Address);

                Assert.That(Output, Is.EqualTo("9876543210,8123456789"));
                Assert.That(site.Requests, Is.EquivalentTo(new[] { "/", "/contact", "/gone" }));
            }
        }

        [Test]
        public void FromUrls_ReadsEachPage()
        {
            // Each line is fetched on its own. The 404 for "gone" must not stop the page after it,
            // and /b's number comes from its own line.
            Open("tpFromUrl", "ucFromURLEmail");
            using (Site site = new Site())
            {
                site.Pages["/a"] = "A 9876543210 <a href=\"/b\">b</a>";
                site.Pages["/b"] = "B 8123456789";

                Extract(site.Address + "a" + Environment.NewLine + site.Address + "gone" + Environment.NewLine + site.Address + "b");

                Assert.That(Output, Is.EqualTo("9876543210,8123456789"));
            }
        }

        /// <summary>
        /// Web pages on a free loopback port; an unknown path answers 404.
        /// </summary>
        class Site : IDisposable
        {
            /// <summary>
            /// Pages is read by the serving thread without a lock, so tests fill it before Extract
            /// starts fetching.
            /// </summary>
            readonly HttpListener listener = new HttpListener();
            public readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
            public readonly List<string> Requests = new List<string>();
            public readonly string Address;

            public Site()
            {
                // Binding port 0 lets the system choose a free port. The port is then released so
                // HttpListener can take it.
                System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                probe.Stop();
                listener.Prefixes.Add(Address);
                // A second prefix lets requests to localhost reach the same pages.
                listener.Prefixes.Add(Address.Replace("127.0.0.1", "localhost"));
                listener.Start();
                // As a background thread, it cannot keep the test process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            void Serve()
            {
                try
                {
                    while (true)
                    {
                        // GetContext blocks until the next request arrives. Dispose closes the
                        // listener, which makes this call throw, and the empty catch ends the
                        // thread.
                        HttpListenerContext context = listener.GetContext();
                        string path = context.Request.Url.AbsolutePath, page;
                        lock (Requests)
                            Requests.Add(path);
                        // page stays null for an unknown path, so the body becomes "not found"
                        // with status 404.
                        context.Response.StatusCode = Pages.TryGetValue(path, out page) ? 200 : 404;
                        byte[] body = Encoding.UTF8.GetBytes(page ?? "not found");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
