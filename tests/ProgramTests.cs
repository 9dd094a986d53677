/*
 * Tests cover start-up and the licence paths: Program.Main invoked by reflection, the
 * single-instance mutex, activation on the Registration form, and what FileOp.Proceed returns for
 * new, stale and moved settings. RunMain closes any Registration window from a timer so Main can
 * return to the test. Order attributes run Start before SecondCopy. Each test begins with no data
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace MobileExtractorPro.Tests
{
    /// <summary>
    /// Start, single instance, registration and the licence check.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// Builds the thirteen setting element names, ColA through ColM.
        /// </summary>
        static readonly string[] columns = "ABCDEFGHIJKLM".Select(c => "Col" + c).ToArray();

        [SetUp]
        public void SetUp()
        {
            Ui.FirstRun();
        }

        /// <summary>
        /// Runs Program.Main; each window it opens is noted and closed.
        /// </summary>
        static List<string> RunMain()
        {
            List<string> shown = new List<string>();
            // This timer ticks inside Main's message loop. Each Registration form it finds is
            // recorded by Name and closed.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.OfType<Registration>().ToList())
                    {
                        shown.Add(form.Name);
                        form.Close();
                    }
                };
                timer.Start();
                // Takes up the quit that an earlier test's Application.Exit left for this thread.
                Ui.Pump();
                // Main is static and non-public, so it is found by name and invoked with no
                // arguments.
                typeof(FileOp).Assembly.GetType("MobileExtractorPro.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            }
            return shown;
        }

        [Test, Order(1)]
        public void Start_WritesSettingsAndOpensRegistration()
        {
            // A first start must show exactly one Registration window, leave all thirteen columns
            // empty and write Style "0" and Theme "4" unencrypted.
            Assert.That(RunMain(), Is.EqualTo(new[] { "Registration" }));

            Assert.That(columns.Select(Ui.Setting), Is.All.Empty);
            System.Xml.Linq.XElement settings = System.Xml.Linq.XElement.Load(Ui.SettingsFile);
            Assert.That(settings.Element("Style").Value, Is.EqualTo("0"));
            Assert.That(settings.Element("Theme").Value, Is.EqualTo("4"));
        }

        /// <summary>
        /// After Start: this process already holds the mutex, as a first copy would.
        /// </summary>
        [Test, Order(2)]
        public void SecondCopy_LeavesAtOnce()
        {
            bool created;
            using (Mutex firstCopy = new Mutex(true, "Mobile No Extractor Pro", out created))
            {
                Assert.That(RunMain(), Is.Empty);
            }
        }

        [Test]
        public void Activate_IsRefusedByTheLicenceServer()
        {
            // Proceed creates the settings file before Registration uses it.
            new FileOp().Proceed();
            Registration registration = new Registration();
            registration.Show();
            Ui.Pump();
            Ui.Get<TextBox>(registration, "mTxtEmail").Text = " user@example.com ";

            List<string> messages = Ui.Click(registration, "mBtnActivate");

            // After a refusal, ColA and ColB must hold this computer's identity, ColD must be "1",
            // ColE today's date as dd-MM-yyyy and ColM "NOTFOUND", while ColF through ColL stay
            // empty.
            Assert.That(messages, Is.EqualTo(new[] { "Please buy Email Id Extractor Pro. If you bought already, please call to your vendor for activation." }));
            string[] computer = Ui.Dal.GetIdQu();
            Assert.That(new[] { "ColA", "ColB", "ColC", "ColD", "ColE", "ColM" }.Select(Ui.Setting),
                Is.EqualTo(new[] { computer[0], computer[1], "APP_ID_PLACEHOLDER", "1", DateTime.Now.ToString("dd-MM-yyyy"), "NOTFOUND" }));
            Assert.That(new[] { "ColF", "ColG", "ColH", "ColI", "ColJ", "ColK", "ColL" }.Select(Ui.Setting), Is.All.Empty);

            Ui.Click(registration, "mBtnReset");
            Assert.That(Ui.Get<TextBox>(registration, "mTxtEmail").Text, Is.Empty);
            // Closing the form ends the program: Application.Exit, once.
            registration.Close();
            Assert.That(registration.Visible, Is.False);
        }

        [Test]
        public void Activate_WithoutEmail_AsksForIt()
        {
            new FileOp().Proceed();
            Registration registration = new Registration();
            registration.Show();
            Ui.Pump();

            // Without an email, only the prompt appears and ColM is never written.
            Assert.That(Ui.Click(registration, "mBtnActivate"), Is.EqualTo(new[] { "Please enter the registered email id." }));
            Assert.That(Ui.Setting("ColM"), Is.Empty);
            registration.Close();
        }

        [Test]
        public void StaleLicence_IsCheckedAgainAndRefused()
        {
            string[] computer = Ui.Dal.GetIdQu();
            // The stored identity matches this computer with ColM "GREEN", but ColE is four days
            // old. Proceed is expected to check again, return "NOTFOUND", and save that result
            // with today's date.
            Ui.SetSettings("ColA", Ui.Dal.Encrypt(computer[0]), "ColB", Ui.Dal.Encrypt(computer[1]), "ColM", Ui.Dal.Encrypt("GREEN"),
                "ColE", Ui.Dal.Encrypt(DateTime.Now.AddDays(-4).ToString("dd-MM-yyyy", CultureInfo.InvariantCulture)), "ColL", Ui.Dal.Encrypt("user@example.com"));

            Assert.That(new FileOp().Proceed(), Is.EqualTo("NOTFOUND"));
            Assert.That(Ui.Setting("ColM"), Is.EqualTo("NOTFOUND"));
            Assert.That(Ui.Setting("ColE"), Is.EqualTo(DateTime.Now.ToString("dd-MM-yyyy")));
        }

        [Test]
        public void CheckInfo_NewThenChangedComputer()
        {
            // A fresh settings file gives "NEW". A different stored identity gives "error" even
            // with "GREEN" and today's date.
            Assert.That(new FileOp().Proceed(), Is.EqualTo("NEW"));

            Ui.SetSettings("ColA", Ui.Dal.Encrypt("000000000000"), "ColB", Ui.Dal.Encrypt("another-computer"), "ColM", Ui.Dal.Encrypt("GREEN"),
                "ColE", Ui.Dal.Encrypt(DateTime.Now.ToString("dd-MM-yyyy")));
            Assert.That(new FileOp().Proceed(), Is.EqualTo("error"));
        }
    }
}
