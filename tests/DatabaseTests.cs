using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DAL;
using NUnit.Framework;

namespace MobileExtractorPro.Tests
{
    /// <summary>
    /// DBOperation and DALDataAccess.ExecuteDML against the SQL Server stand-in, which this
    /// fixture starts on a free loopback port and stops.
    /// </summary>
    public class DatabaseTests
    {
        Process server;
        string state;
        AppDomain domain;
        DalSide dal;
        /// <summary>
        /// The tests expect CreateDatabase to put JDExtractor.mdf in this folder, and FirstRun
        /// deletes the folder.
        /// </summary>
        readonly string folder = Path.Combine(Ui.HomeFolder, "DataExtractor", "JD", "JDExtractorDB");

        string DatabaseFile
        {
            get { return Path.Combine(folder, "JDExtractor.mdf"); }
        }

        [OneTimeSetUp]
        public void StartServer()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            state = Path.Combine(Ui.HomeFolder, "sqlserver");
            server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(TestContext.CurrentContext.TestDirectory, "SqlServer.exe"), port, state))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            Assert.That(server.StandardOutput.ReadLine(), Does.StartWith("listening"));

            // Mono reads a domain's settings once, so the DAL runs in a domain whose configuration
            // file names this port, as a program's App.config would.
            string config = Path.Combine(state, "tests.config");
            File.WriteAllText(config, "<configuration><appSettings><add key=\"DBConnection\" value=\"Data Source=127.0.0.1," + port +
                ";Initial Catalog={0};User ID=tests;Password=tests\" /></appSettings></configuration>");
            // ApplicationBase is the test directory so that the new domain can load the DAL and
            // this assembly, and ConfigurationFile supplies the DBConnection setting written
            // above.
            domain = AppDomain.CreateDomain("DAL", null, new AppDomainSetup { ApplicationBase = TestContext.CurrentContext.TestDirectory, ConfigurationFile = config });
            dal = (DalSide)domain.CreateInstanceAndUnwrap(typeof(DalSide).Assembly.FullName, typeof(DalSide).FullName);
        }

        [OneTimeTearDown]
        public void StopServer()
        {
            AppDomain.Unload(domain);
            server.Kill();
            server.WaitForExit();
        }

        /// <summary>
        /// No database registered and no database file: a first run.
        /// </summary>
        [SetUp]
        public void FirstRun()
        {
            dal.ClearAllPools();
            File.Delete(Path.Combine(state, "databases.txt"));
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Test]
        public void CreateDatabase_CreatedThenReady()
        {

            Assert.That(dal.CreateDatabase(), Is.EqualTo("created"));
            Assert.That(File.Exists(DatabaseFile));
            Assert.That(dal.CreateDatabase(), Is.EqualTo("ready"));
        }

        [Test]
        public void CreateDatabase_FileThereButNotRegistered_Error()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(DatabaseFile, "");

            Assert.That(dal.CreateDatabase(), Is.EqualTo("error"));
        }

        [Test]
        public void CreateDatabase_SeedsAppIdAndSetupDate()
        {
            dal.CreateDatabase();

            string content = File.ReadAllText(DatabaseFile);
            Assert.That(content, Does.Contain(Ui.Dal.Encrypt("1")));
            Assert.That(content, Does.Contain(Ui.Dal.Encrypt(DateTime.Now.ToString("dd-MM-yyyy"))));
        }

        [Test]
        public void GetLocalDBList_HoldsTheRegisteredDatabase()
        {
            Assert.That(dal.GetLocalDBList(), Is.Empty);

            dal.CreateDatabase();

            Assert.That(dal.GetLocalDBList(), Is.EqualTo(new[] { "JDExtractor" }));
        }

        [Test]
        public void ExecuteDML_ReturnsRowsAffected()
        {
            dal.CreateDatabase();
            string before = File.ReadAllText(DatabaseFile);

            Assert.That(dal.ExecuteDML("INSERT INTO JDStyle(Style,Theme) VALUES (7, 1)"), Is.EqualTo(1));
            Assert.That(File.ReadAllText(DatabaseFile), Is.Not.EqualTo(before));
        }

        [Test]
        public void TakeBAKup_WritesTheBakFile()
        {
            dal.CreateDatabase();
            // A fresh folder per test means GetFiles sees only this backup. The trailing separator
            // matches how the example program passes its folder to TakeBAKup.
            string backups = Path.Combine(Ui.HomeFolder, "backups-" + Guid.NewGuid()) + Path.DirectorySeparatorChar;

            Assert.That(dal.TakeBAKup(backups), Is.True);
            string[] files = Directory.GetFiles(backups);
            Assert.That(files, Has.Length.EqualTo(1));
            Assert.That(Path.GetFileName(files[0]), Does.Match(@"^JDDB_\d{6}_\d{6}\.bak$"));
            Assert.That(File.ReadAllText(files[0]), Is.EqualTo(File.ReadAllText(DatabaseFile)));
        }

        [Test]
        public void RestoreDatabase_BringsTheBackupBack()
        {
            dal.CreateDatabase();
            string backups = Path.Combine(Ui.HomeFolder, "backups-" + Guid.NewGuid()) + Path.DirectorySeparatorChar;
            dal.TakeBAKup(backups);
            string backup = Directory.GetFiles(backups)[0];
            // The row is inserted after the backup so that the file differs from the backup, which
            // makes the restore observable.
            dal.ExecuteDML("INSERT INTO JDStyle(Style,Theme) VALUES (9, 1)");
            Assert.That(File.ReadAllText(DatabaseFile), Is.Not.EqualTo(File.ReadAllText(backup)));

            Assert.That(dal.RestoreDatabase(backup), Is.True);
            Assert.That(File.ReadAllText(DatabaseFile), Is.EqualTo(File.ReadAllText(backup)));
            Assert.That(dal.RestoreDatabase(Path.Combine(backups, "missing.bak")), Is.False);
        }
    }

    /// <summary>
    /// DBOperation and DALDataAccess, called in the domain that DatabaseTests sets up.
    /// </summary>
    public class DalSide : MarshalByRefObject
    {
        /// <summary>
        /// SqlConnection.ClearAllPools clears only the pools of the domain it runs in, which is why
        /// the test fixture calls it through this object.
        /// </summary>
        public void ClearAllPools()
        {
            SqlConnection.ClearAllPools();
        }

        public string CreateDatabase()
        {
            return new DBOperation().CreateDatabase();
        }

        /// <summary>
        /// The names in GetLocalDBList's rows.
        /// </summary>
        public string[] GetLocalDBList()
        {
            return new DBOperation().GetLocalDBList().Rows.Cast<DataRow>().Select(r => (string)r["name"]).ToArray();
        }

        public bool TakeBAKup(string folder)
        {
            return new DBOperation().TakeBAKup(folder);
        }

        public bool RestoreDatabase(string file)
        {
            return new DBOperation().RestoreDatabase(file);
        }

        public int ExecuteDML(string sql)
        {
            return new DALDataAccess().ExecuteDML(sql);
        }
    }
}
