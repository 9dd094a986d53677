/*
 * Tests open the main window directly, after Ui.FirstRun and FileOp.Proceed have created the
 * settings file. Load is checked for how it reads settings, and the Assistance tab tiles for what
 * they change and save. Values written with Ui.SetSettings before the window is built are expected
 * on screen after Load. Tile clicks are read back from the XML through Saved and, where they
 * matter on load, by closing and reopening the window.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using MetroFramework;
using NUnit.Framework;

namespace MobileExtractorPro.Tests
{
    /// <summary>
    /// The main window, opened by the tests themselves (behind the licence check), and its tiles.
    /// </summary>
    public class MainWindowTests
    {
        frmMobileExtractorPro window;

        [SetUp]
        public void SetUp()
        {
            Ui.FirstRun();
            new FileOp().Proceed();
        }

        [TearDown]
        public void TearDown()
        {
            if (window != null)
                window.Close();
        }

        /// <summary>
        /// The raw element text is returned without decryption, since Theme and Style are stored
        /// unencrypted.
        /// </summary>
        static string Saved(string element)
        {
            return XElement.Load(Ui.SettingsFile).Element(element).Value;
        }

        [Test]
        public void Load_DocksTabsAndAppliesSettings()
        {
            // Theme "1" must give Dark, and Style 3 must give MetroColorStyle 3. The six encrypted
            // columns, from ColG to ColL, must appear decrypted on the reseller labels, then the
            // owner labels.
            Ui.SetSettings("Theme", "1", "Style", "3", "ColG", Ui.Dal.Encrypt("Reseller Ltd"), "ColH", Ui.Dal.Encrypt("98450 11111"),
                "ColI", Ui.Dal.Encrypt("reseller@example.com"), "ColJ", Ui.Dal.Encrypt("Owner Ltd"), "ColK", Ui.Dal.Encrypt("98450 22222"),
                "ColL", Ui.Dal.Encrypt("owner@example.com"));

            window = new frmMobileExtractorPro();
            window.Show();
            // Pumping lets Load and any queued messages run before the assertions.
            Ui.Pump();

            Assert.That(window.MetroTab.SelectedTab.Name, Is.EqualTo("tpFromText"));
            Assert.That(Ui.Get<TabPage>(window, "tpFromText").Controls["ucFromRow"], Is.InstanceOf<ucFromRow>());
            Assert.That(Ui.Get<TabPage>(window, "tpFromFile").Controls["ucFromFiles"], Is.InstanceOf<ucFromFiles>());
            Assert.That(Ui.Get<TabPage>(window, "tpFromWeb").Controls["ucFromWebEmail"], Is.InstanceOf<ucFromWebEmail>());
            Assert.That(Ui.Get<TabPage>(window, "tpFromUrl").Controls["ucFromURLEmail"], Is.InstanceOf<ucFromURLEmail>());
            Assert.That(window.metroStyleManager1.Theme, Is.EqualTo(MetroThemeStyle.Dark));
            Assert.That(window.metroStyleManager1.Style, Is.EqualTo((MetroColorStyle)3));
            string[] labels = { "lblReseller", "lblContactNoRes", "lblEmailIdRes", "lblOwener", "lblContactNoOw", "lblEmailIdOw" };
            Assert.That(System.Array.ConvertAll(labels, l => Ui.Get<Label>(window, l).Text),
                Is.EqualTo(new[] { "Reseller Ltd", "98450 11111", "reseller@example.com", "Owner Ltd", "98450 22222", "owner@example.com" }));
        }

        [Test]
        public void ThemeTile_TogglesSavesAndIsRestored()
        {
            window = Ui.MainWindow("tpAssistance");
            // The light colour is captured before the first toggle so both directions can be
            // compared against it.
            Color light = window.BackColor;

            Ui.Click(window, "mtTheme");
            Assert.That(Saved("Theme"), Is.EqualTo("1"));
            Assert.That(window.BackColor, Is.Not.EqualTo(light));
            // Reopening proves the saved theme is read at load, not just held by the open window.
            window.Close();
            window = Ui.MainWindow("tpAssistance");
            Assert.That(window.metroStyleManager1.Theme, Is.EqualTo(MetroThemeStyle.Dark));

            Ui.Click(window, "mtTheme");
            Assert.That(Saved("Theme"), Is.EqualTo("0"));
            Assert.That(window.BackColor, Is.EqualTo(light));
        }

        [Test]
        public void StyleTile_SavesStyleAndIsRestored()
        {
            window = Ui.MainWindow("tpAssistance");

            Ui.Click(window, "mtStyle");
            // The style that the click picks is read back rather than predicted. The tile's colour
            // must match the colour with the same name.
            MetroColorStyle style = window.metroStyleManager1.Style;
            Assert.That(Saved("Style"), Is.EqualTo(((int)style).ToString()));
            Assert.That(Ui.Get<Button>(window, "mtStyle").BackColor, Is.EqualTo(Color.FromName(style.ToString())));
            window.Close();
            window = Ui.MainWindow("tpAssistance");
            Assert.That(window.metroStyleManager1.Style, Is.EqualTo(style));
        }

        [Test]
        public void OutputFolderTile_CreatesTheFolder()
        {
            window = Ui.MainWindow("tpAssistance");

            // The folder is gone after FirstRun, so the click must create it.
            Ui.Click(window, "mtOutputFolder");
            Assert.That(Directory.Exists(Ui.OutputFolder));
        }
    }
}
