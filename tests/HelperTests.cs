/*
 * Tests call FileOp, CSVMethod and DALDataAccess directly, without windows. They check
 * duplicate-row removal in a DataTable, CSV writing and its failure result, the paths FileOp
 * builds under the home folder, the two-part computer identity, and two encrypt/decrypt pairs.
 * Each test builds its own input.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using NUnit.Framework;

namespace MobileExtractorPro.Tests
{
    /// <summary>
    /// FileOp's public helpers, its paths, and DALDataAccess's identity and ciphers.
    /// </summary>
    public class HelperTests
    {
        [Test]
        public void RemoveDuplicateRows_KeepsTheFirstOfEach()
        {
            // The third row repeats the first row's Mobile, so the result must keep rows a and b
            // in their original order.
            DataTable table = new DataTable();
            table.Columns.Add("Mobile");
            table.Columns.Add("Name");
            foreach (string[] row in new[] { new[] { "9876543210", "a" }, new[] { "8123456789", "b" }, new[] { "9876543210", "c" } })
                table.Rows.Add(row);

            DataTable result = new FileOp().RemoveDuplicateRows(table, "Mobile");

            Assert.That(result.Rows.Cast<DataRow>().Select(r => r["Name"]), Is.EqualTo(new[] { "a", "b" }));
        }

        [Test]
        public void CSVExport_WritesHeaderAndQuotesFields()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Mobile");
            table.Columns.Add("Note");
            // Expected output: a header row, a plain field left unquoted, and fields with a comma,
            // a quote or a line break wrapped in quotes with inner quotes doubled. Each record
            // ends in Environment.NewLine, and the embedded \n is kept as it is.
            table.Rows.Add("9876543210", "plain");
            table.Rows.Add("8123456789", "a, b");
            table.Rows.Add("7012345678", "say \"hi\"");
            table.Rows.Add("6123456789", "two\nlines");
            string file = Path.GetTempFileName();

            Assert.That(CSVMethod.CSVExport(file, table), Is.True);

            string n = Environment.NewLine;
            Assert.That(File.ReadAllText(file), Is.EqualTo("Mobile,Note" + n + "9876543210,plain" + n + "8123456789,\"a, b\"" + n +
                "7012345678,\"say \"\"hi\"\"\"" + n + "6123456789,\"two\nlines\"" + n));
        }

        [Test]
        public void CSVExport_SaysWhenTheFileIsNotWritten()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Mobile");

            // A path inside a missing folder must make CSVExport return false rather than throw.
            Assert.That(CSVMethod.CSVExport(Path.Combine(Path.GetTempPath(), "no-such-folder", "out.csv"), table), Is.False);
        }

        [Test]
        public void GetFilePath_UsesTheHomeFolderWithoutDrives()
        {
            FileOp files = new FileOp();
            // Folder keys must end in a directory separator and the file key must not. An unknown
            // key gives an empty string.
            string data = Path.Combine(Ui.HomeFolder, "ExtractedData");

            Assert.That(files.GetFilePath("XMLFilePath"), Is.EqualTo(Path.Combine(data, "DB", "MobileExtractorPro.xml")));
            Assert.That(files.GetFilePath("XMLFolderPath"), Is.EqualTo(Path.Combine(data, "DB") + Path.DirectorySeparatorChar));
            Assert.That(files.GetFilePath("ExcelFolderPath"), Is.EqualTo(Path.Combine(data, "MobileExtractor") + Path.DirectorySeparatorChar));
            Assert.That(files.GetFilePath("Other"), Is.Empty);
        }

        [Test]
        public void GetIdQu_IdentifiesThisComputer()
        {
            // The identity must be two non-empty strings, the second being the machine name, and
            // must be the same on a second call.
            string[] id = Ui.Dal.GetIdQu();

            Assert.That(id, Has.Length.EqualTo(2).And.All.Not.Empty);
            Assert.That(id[1], Is.EqualTo(Environment.MachineName));
            Assert.That(Ui.Dal.GetIdQu(), Is.EqualTo(id));
        }

        [Test]
        public void Ciphers_EachPairReversesTheOther()
        {
            // The en dash and check mark test the round trip beyond ASCII. The two schemes must
            // produce different text, neither may leave the plain word visible, and Encrypt's
            // output must be valid Base64.
            string text = "GREEN – 12-07-2026 ✓";

            Assert.That(Ui.Dal.Decrypt(Ui.Dal.Encrypt(text)), Is.EqualTo(text));
            Assert.That(Ui.Dal.DecryptNew(Ui.Dal.EncryptNew(text)), Is.EqualTo(text));
            Assert.That(Ui.Dal.Encrypt(text), Is.Not.EqualTo(Ui.Dal.EncryptNew(text)).And.Not.Contains("GREEN"));
            Assert.That(Convert.FromBase64String(Ui.Dal.Encrypt(text)), Is.Not.Empty);
        }
    }
}
