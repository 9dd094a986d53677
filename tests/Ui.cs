using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DAL;
using NUnit.Framework;

[assembly: Apartment(ApartmentState.STA)]

namespace MobileExtractorPro.Tests
{
    [SetUpFixture]
    public class Home
    {
        /// <summary>
        /// The program writes under the home folder: tests/run points HOME at a temporary one.
        /// </summary>
        [OneTimeSetUp]
        public void HomeIsTemporary()
        {
            Assert.That(Ui.HomeFolder, Does.StartWith(Path.GetTempPath()), "run the tests through tests/run");
        }
    }

    /// <summary>
    /// What a person does with the windows: clicks, answers message boxes, reads the settings file.
    /// </summary>
    static class Ui
    {
        public static readonly DALDataAccess Dal = new DALDataAccess();

        public static string HomeFolder
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile); }
        }

        public static string SettingsFile
        {
            get { return new FileOp().GetFilePath("XMLFilePath"); }
        }

        public static string OutputFolder
        {
            get { return Path.Combine(HomeFolder, "ExtractedData", "MobileExtractor"); }
        }

        /// <summary>
        /// Removes the program's files, so each test starts as on a first run.
        /// </summary>
        public static void FirstRun()
        {
            if (Directory.Exists(Path.Combine(HomeFolder, "ExtractedData")))
                Directory.Delete(Path.Combine(HomeFolder, "ExtractedData"), true);
        }

        public static T Get<T>(object owner, string field)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                    return (T)info.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        /// <summary>
        /// Clicks the button, closing each message box that the click shows; returns their texts.
        /// </summary>
        public static List<string> Click(object owner, string button)
        {
            List<string> texts = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                Get<Button>(owner, button).PerformClick();
            }
            Pump();
            return texts;
        }

        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// A settings element, decrypted; "" when it is empty.
        /// </summary>
        public static string Setting(string name)
        {
            string value = XElement.Load(SettingsFile).Element(name).Value;
            return value.Length == 0 ? "" : Dal.Decrypt(value);
        }

        public static void SetSettings(params string[] nameValues)
        {
            if (!File.Exists(SettingsFile))
                new FileOp().CreateFile();
            XElement settings = XElement.Load(SettingsFile);
            for (int i = 0; i < nameValues.Length; i += 2)
                settings.Element(nameValues[i]).SetValue(nameValues[i + 1]);
            settings.Save(SettingsFile);
        }

        /// <summary>
        /// The main window, shown, with the tab selected as a person would.
        /// </summary>
        public static frmMobileExtractorPro MainWindow(string tab)
        {
            frmMobileExtractorPro window = new frmMobileExtractorPro();
            window.Show();
            Pump();
            window.MetroTab.SelectedTab = Get<TabPage>(window, tab);
            Pump();
            return window;
        }
    }
}
