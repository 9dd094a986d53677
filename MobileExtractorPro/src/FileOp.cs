/*
 * Keeps a local XML settings file and a CSV writer for the application. FileOp picks fixed folders
 * under the first listed drive root, or under the user profile, and creates the XML file with
 * empty Col fields when it is missing. Proceed then runs CheckInfo, which decrypts the stored
 * fields and compares them with the values from GetIdQu. When the stored date is more than three
 * days old it calls the web service Registration, writes the encrypted reply back, and returns a
 * status string. CSVMethod writes a DataTable to a comma-separated file, quoting fields as needed.
 */
using DAL;
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Xml.Linq;

namespace MobileExtractorPro
{
    public class FileOp
    {
        /// <summary>
        /// File name appended to the XML folder path by GetFilePath and CreateFile.
        /// </summary>
        string xmlFName = "MobileExtractorPro.xml";
        /// <summary>
        /// Sent to the web service and stored in ColD on each registration.
        /// </summary>
        public static string versionEE = "1";
        string appId = "APP_ID_PLACEHOLDER";
        /// <summary>
        /// Shared DAL instance that supplies GetIdQu and the Encrypt/Decrypt and
        /// EncryptNew/DecryptNew pairs used throughout this class.
        /// </summary>
        DALDataAccess obj = new DALDataAccess();
        /// <summary>
        /// Maps a key to a path, trying roots C:\, D:\ and E:\ in that order and falling back to
        /// the user profile; any unknown key yields an empty string.
        /// </summary>
        public string GetFilePath(string getCase)
        {
            string returnStr = "";
            switch (getCase)
            {
                case "XMLFilePath":
                    if ("C:\\" == (Path.GetPathRoot("C:\\")))
                    {
                        returnStr = "C:\\ExtractedData\\DB\\" + xmlFName;
                    }
                    else if ("D:\\" == (Path.GetPathRoot("D:\\")))
                    {
                        returnStr = "D:\\ExtractedData\\DB\\" + xmlFName;
                    }
                    else if ("E:\\" == (Path.GetPathRoot("E:\\")))
                    {
                        returnStr = "E:\\ExtractedData\\DB\\" + xmlFName;
                    }
                    else
                    {
                        // The fallback builds the same ExtractedData\DB layout under the user
                        // profile folder.
                        returnStr = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "ExtractedData", "DB", xmlFName);
                    }
                    break;
                case "XMLFolderPath":
                    if ("C:\\" == (Path.GetPathRoot("C:\\")))
                        returnStr = "C:\\ExtractedData\\DB\\";
                    else if ("D:\\" == (Path.GetPathRoot("D:\\")))
                        returnStr = "D:\\ExtractedData\\DB\\";
                    else if ("E:\\" == (Path.GetPathRoot("E:\\")))
                        returnStr = "E:\\ExtractedData\\DB\\";
                    else
                        returnStr = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "ExtractedData", "DB") + Path.DirectorySeparatorChar;
                    break;
                case "ExcelFolderPath":
                    if ("C:\\" == (Path.GetPathRoot("C:\\")))
                    {
                        returnStr = "C:\\ExtractedData\\MobileExtractor\\";
                    }
                    else if ("D:\\" == (Path.GetPathRoot("D:\\")))
                    {
                        returnStr = "D:\\ExtractedData\\MobileExtractor\\";
                    }
                    else if ("E:\\" == (Path.GetPathRoot("E:\\")))
                    {
                        returnStr = "E:\\ExtractedData\\MobileExtractor\\";
                    }
                    else
                    {
                        returnStr = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "ExtractedData", "MobileExtractor") + Path.DirectorySeparatorChar;
                    }
                    // Only this key creates its folder on demand; the XML folder is created by
                    // CreateFile instead.
                    if (!Directory.Exists(returnStr))
                    {
                        Directory.CreateDirectory(returnStr);
                        this.GrantAccess(returnStr);
                    }
                    break;
                default:
                    returnStr = "";
                    break;
            }
            return returnStr;
        }

        /// <summary>
        /// Adds an Allow FullControl rule for the current Windows user that files and subfolders
        /// inherit, with NoPropagateInherit limiting inheritance to immediate children. Any failure
        /// is swallowed, so the folder stays usable with its default rights.
        /// </summary>
        private void GrantAccess(string fullPath)
        {
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(fullPath);
                DirectorySecurity dSecurity = dInfo.GetAccessControl();
                dSecurity.AddAccessRule(new FileSystemAccessRule(WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
                dInfo.SetAccessControl(dSecurity);
            }
            catch { }
        }

        #region Main Functions

        /// <summary>
        /// Entry point: creates the XML file if it is absent, then returns the status from
        /// CheckInfo.
        /// </summary>
        public string Proceed()
        {
            try
            {
                if (!File.Exists(GetFilePath("XMLFilePath")))
                    this.CreateFile();
            }
            catch (FileNotFoundException)
            {
                return "XMLFILENOTFOUND";
            }
            return this.CheckInfo();
        }

        /// <summary>
        /// Writes a fresh XML file whose Info root holds empty ColA to ColM plus Style "0" and
        /// Theme "4", and returns true only if the save succeeded.
        /// </summary>
        public bool CreateFile()
        {
            bool isCreated = false;
            try
            {
                string xmlfilePath = GetFilePath("XMLFolderPath");
                // Folder creation errors are ignored here, so a failure only surfaces when the
                // save throws and the method returns false.
                try
                {
                    var dir = new DirectoryInfo(xmlfilePath);
                    if (!dir.Exists)
                        dir.Create();
                    this.GrantAccess(xmlfilePath);
                }
                catch (Exception) { }
                XDocument XDoc = new XDocument(
                    new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement("Info",
                            new XElement("ColA", ""),
                            new XElement("ColB", ""),
                            new XElement("ColC", ""),
                            new XElement("ColD", ""),
                            new XElement("ColE", ""),
                            new XElement("ColF", ""),
                            new XElement("ColG", ""),
                            new XElement("ColH", ""),
                            new XElement("ColI", ""),
                            new XElement("ColJ", ""),
                            new XElement("ColK", ""),
                            new XElement("ColL", ""),
                            new XElement("ColM", ""),
                            new XElement("Style", "0"),
                            new XElement("Theme", "4")
                        )
                    );
                XDoc.Save(xmlfilePath + xmlFName);
                isCreated = true;
            }
            catch { }
            return isCreated;
        }

        /// <summary>
        /// Removes rows whose DistinctColumn value was already seen, keeping the first occurrence,
        /// and modifies the passed table in place. For values 5, 7, 5 the third row is removed. It
        /// returns null on any exception, such as a missing column name.
        /// </summary>
        public DataTable RemoveDuplicateRows(DataTable table, string DistinctColumn)
        {
            try
            {
                ArrayList UniqueRecords = new ArrayList();
                ArrayList DuplicateRecords = new ArrayList();
                foreach (DataRow dRow in table.Rows)
                {
                    // ArrayList.Contains uses Equals, so boxed values of the same type compare by
                    // value rather than by reference.
                    if (UniqueRecords.Contains(dRow[DistinctColumn]))
                        DuplicateRecords.Add(dRow);
                    else
                        UniqueRecords.Add(dRow[DistinctColumn]);
                }
                // Removal happens in a second pass because removing from Rows while enumerating it
                // would throw.
                foreach (DataRow dRow in DuplicateRecords)
                {
                    table.Rows.Remove(dRow);
                }
                return table;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Status values: "NEW" when ColB is empty; the stored ColM when the data is fresh; the
        /// decrypted server ColM after a renewal; "TIMEOUTEXCEPTION" on timeout; otherwise "error",
        /// which includes mismatched ColA/ColB or ColM other than "GREEN".
        /// </summary>
        private string CheckInfo()
        {
            DALDataAccess obj = new DALDataAccess();
            string str = "error";
            try
            {
                string path = GetFilePath("XMLFilePath");
                XElement xelem = XElement.Load(path);
                // Current values that ColA and ColB must equal; indexes 0 and 1 are read, so the
                // array needs at least two entries.
                string[] colAB = this.obj.GetIdQu();
                string colA = "";
                string colB = "";
                string colM = "";
                string colE = "";
                // Empty elements are left as "" rather than passed to Decrypt.
                if (!string.IsNullOrEmpty(Convert.ToString(xelem.Element("ColA").Value)))
                {
                    colA = this.obj.Decrypt(Convert.ToString(xelem.Element("ColA").Value));
                }
                if (!string.IsNullOrEmpty(Convert.ToString(xelem.Element("ColB").Value)))
                {
                    colB = this.obj.Decrypt(Convert.ToString(xelem.Element("ColB").Value));
                }
                if (!string.IsNullOrEmpty(Convert.ToString(xelem.Element("ColM").Value)))
                {
                    colM = this.obj.Decrypt(Convert.ToString(xelem.Element("ColM").Value));
                }
                if (!string.IsNullOrEmpty(Convert.ToString(xelem.Element("ColE").Value)))
                {
                    colE = this.obj.Decrypt(Convert.ToString(xelem.Element("ColE").Value));
                }
                // An empty ColB is what a freshly created file from CreateFile holds, so that case
                // returns before any comparison.
                if (string.IsNullOrEmpty(colB))
                {
                    return "NEW";
                }
                if (colA == colAB[0] && colB == colAB[1] )
                {
                    if (colM == "GREEN") { 
                    DateTime tempDate;
                    try
                    {

                        tempDate = DateTime.ParseExact(colE, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        var currDate = DateTime.Now;
                        // Only the date part of now is used. Four days since the stored date gives
                        // 4, which is above 3 and starts a renewal; exactly three days gives 3 and
                        // returns the stored ColM.
                        if ((currDate.Date - tempDate).TotalDays > 3d)
                        { 
                        WebServiceRef.ReqResp t1 = new WebServiceRef.ReqResp();
                        WebServiceRef.OnlineActivation wsObj = new WebServiceRef.OnlineActivation();
                        // Request fields use EncryptNew while the file uses Encrypt, so the stored
                        // ColL is decrypted with Decrypt before being re-encrypted for the
                        // request.
                        t1.colA = obj.EncryptNew(colAB[0]);
                        t1.colB = obj.EncryptNew(colAB[1]);
                        t1.colC = obj.EncryptNew(appId);
                        t1.colL = obj.EncryptNew(obj.Decrypt(xelem.Element("ColL").Value));
                        t1.colD = obj.EncryptNew(FileOp.versionEE);
                        try
                        {
                            WebServiceRef.ReqResp r1 = new WebServiceRef.ReqResp();
                            r1 = wsObj.Registration(t1);
                            // Identity fields and today's date are written back so the next check
                            // sees a fresh date and skips the call for three more days.
                            xelem.Element("ColA").SetValue(obj.Encrypt(colAB[0]));
                            xelem.Element("ColB").SetValue(obj.Encrypt(colAB[1]));
                            xelem.Element("ColC").SetValue(obj.Encrypt(appId));
                            xelem.Element("ColD").SetValue(obj.Encrypt(FileOp.versionEE));
                            xelem.Element("ColE").SetValue(obj.Encrypt(DateTime.Now.ToString("dd-MM-yyyy")));
                            // Each reply field is written in its own try, so one bad field does
                            // not stop the others or the save.
                            try { xelem.Element("ColM").SetValue(obj.Encrypt(obj.DecryptNew(r1.colM))); }
                            catch { }
                            try { xelem.Element("ColF").SetValue(obj.Encrypt(obj.DecryptNew(r1.colF))); }
                            catch { }
                            try { xelem.Element("ColG").SetValue(obj.Encrypt(obj.DecryptNew(r1.colG))); }
                            catch { }
                            try { xelem.Element("ColH").SetValue(obj.Encrypt(obj.DecryptNew(r1.colH))); }
                            catch { }
                            try { xelem.Element("ColI").SetValue(obj.Encrypt(obj.DecryptNew(r1.colI))); }
                            catch { }
                            try { xelem.Element("ColJ").SetValue(obj.Encrypt(obj.DecryptNew(r1.colJ))); }
                            catch { }
                            try { xelem.Element("ColK").SetValue(obj.Encrypt(obj.DecryptNew(r1.colK))); }
                            catch { }
                            try { xelem.Element("ColL").SetValue(obj.Encrypt(obj.DecryptNew(r1.colL))); }
                            catch { }

                            xelem.Save(path);
                            // Returns the server's status even if writing ColM to the file failed
                            // above.
                            return obj.DecryptNew(r1.colM);
                        }
                        catch (System.TimeoutException)
                        {
                            return "TIMEOUTEXCEPTION";
                        }
                        }
                        return colM;
                    }
                    catch
                    {
                        try
                        {
                            var xVar = XElement.Load(path);
                            xVar.Element("ColE").SetValue(this.obj.Encrypt(DateTime.Now.AddDays(-20).ToString("dd-MM-yyyy")));
                            xVar.Save(path);
                        }
                        catch { }
                    }
                    }
                }
            }
            catch (Exception)
            {
            }
            return str;
        }

        /// <summary>
        /// Sends the GetIdQu values, appId, the trimmed email and the version to the web service,
        /// then stores the encrypted reply and the identity fields in the XML file.
        /// </summary>
        public string Registration(string email)
        {

            #region "Online registration"
            // Stays "ERROR" if loading the file, building the request or the call itself fails for
            // reasons other than a timeout.
            string status = "ERROR";

            try
            {
                DALDataAccess obj = new DALDataAccess();
                WebServiceRef.ReqResp t1 = new WebServiceRef.ReqResp();
                WebServiceRef.OnlineActivation wsObj = new WebServiceRef.OnlineActivation();
                string path = GetFilePath("XMLFilePath");
                XElement xelem = XElement.Load(path);
                string[] colAB = this.obj.GetIdQu();
                t1.colA = obj.EncryptNew(colAB[0]);
                t1.colB = obj.EncryptNew(colAB[1]);
                t1.colC = obj.EncryptNew(appId);
                t1.colL = obj.EncryptNew(email.Trim());
                t1.colD = obj.EncryptNew(FileOp.versionEE);
                try
                {
                WebServiceRef.ReqResp r1 = new WebServiceRef.ReqResp();
                r1 = wsObj.Registration(t1);
                try { xelem.Element("ColA").SetValue(obj.Encrypt(colAB[0])); }
                catch { }
                try { xelem.Element("ColB").SetValue(obj.Encrypt(colAB[1])); }
                catch { }
                try { xelem.Element("ColC").SetValue(obj.Encrypt(appId)); }
                catch { }
                try { xelem.Element("ColD").SetValue(obj.Encrypt(FileOp.versionEE)); }
                catch { }
                try { xelem.Element("ColE").SetValue(obj.Encrypt(DateTime.Now.ToString("dd-MM-yyyy"))); }
                catch { }
                try { xelem.Element("ColM").SetValue(obj.Encrypt(obj.DecryptNew(r1.colM))); }
                catch { }
                // The status is the decrypted ColM from the reply, taken independently of whether
                // it could be written to the file.
                try { status = obj.DecryptNew(r1.colM); }
                catch { }
                try { xelem.Element("ColF").SetValue(obj.Encrypt(obj.DecryptNew(r1.colF))); }
                catch { }
                try { xelem.Element("ColG").SetValue(obj.Encrypt(obj.DecryptNew(r1.colG))); }
                catch { }
                try { xelem.Element("ColH").SetValue(obj.Encrypt(obj.DecryptNew(r1.colH))); }
                catch { }
                try { xelem.Element("ColI").SetValue(obj.Encrypt(obj.DecryptNew(r1.colI))); }
                catch { }
                try { xelem.Element("ColJ").SetValue(obj.Encrypt(obj.DecryptNew(r1.colJ))); }
                catch { }
                try { xelem.Element("ColK").SetValue(obj.Encrypt(obj.DecryptNew(r1.colK))); }
                catch { }
                try { xelem.Element("ColL").SetValue(obj.Encrypt(obj.DecryptNew(r1.colL))); }
                catch { }
                // Saving overwrites the file at GetFilePath("XMLFilePath"); a save failure is
                // caught by the outer handler and leaves status as already set.
                xelem.Save(path);
                }
                catch (System.TimeoutException)
                {
                    return "TIMEOUTEXCEPTION";
                }
            }
            catch (Exception)
            {
            }
            #endregion

            return status;
        }
        #endregion
    }

    public static class CSVMethod
    {

        /// <summary>
        /// Writes the header row and then each data row to folderPath, which is used as the full
        /// file path, and returns false on any exception.
        /// </summary>
        public static bool CSVExport(string folderPath, DataTable dtExcel)
        {
            try
            {
                // Declare and instantiate a new stringbuilder
                var csvContent = new StringBuilder();

                // Write all headers 
                var headers = dtExcel.Columns.Cast<DataColumn>().Select(column => column.ColumnName);
                // Header names are joined as they are, without CsvEscape.
                csvContent.AppendLine(string.Join(",", headers));

                // Loop through each data row
                foreach (DataRow row in dtExcel.Rows)
                {
                    // DBNull.ToString() gives an empty string, so null cells become empty fields.
                    var fields = row.ItemArray.Select(field => CsvEscape(field.ToString()));
                    csvContent.AppendLine(string.Join(",", fields));
                }

                // WriteAllText replaces any existing file at that path.
                File.WriteAllText(folderPath, csvContent.ToString());
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Wraps a value in quotes when it contains a comma, a quote or a line break, and doubles
        /// the inner quotes: a"b,c becomes "a""b,c". Other values are returned unchanged.
        /// </summary>
        public static string CsvEscape(this string value)
        {
            if (value.Contains(",") || value.Contains("\"") || value.Contains("\n") || value.Contains("\r"))
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }

            return value;
        }
    }
}
