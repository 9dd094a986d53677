/*
 * Creates a local SQL Server database on first run, and later backs it up or restores it.
 * CreateDatabase asks master whether the database exists. If it does not, CreateDatabase picks a
 * folder, and CheckDbFolder creates the database file, then three tables, three stored procedures
 * and two seed rows, in that order. Every connection is built by filling a database name ("master"
 * or dbName) into the DALDataAccess.DBConnection format string. Most failures are caught and
 * turned into a status string or a false result instead of being thrown to the caller.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace DAL
{
    public class DBOperation
    {
        /// <summary>
        /// One name serves as the database name, the folder name (dbName + "DB"), the .mdf file
        /// name and a name inside the SQL text, so changing it moves all of them together.
        /// </summary>
        string dbName = "JDExtractor";
        /// <summary>
        /// Written encrypted into tblTable.Col3 by Insertrecord.
        /// </summary>
        string appId = "1";
        /// <summary>
        /// Returns "ready" when the database is already registered on the server. It returns
        /// "created" when the database was built by this call, and "error" when setup threw or the
        /// tblTable seed row was not written.
        /// </summary>
        public string CreateDatabase()
        {
            string result = "ready";
            // A null table (the lookup query failed) and an empty table both fall through to the
            // creation path below.
            DataTable dt = GetLocalDBList();
            if (dt != null && dt.Rows.Count > 0)
            {
                return "ready";
            }
            try
            {
                string folderPath = "";
                // Path.GetPathRoot only parses the string and never touches the disk, so on
                // Windows this first branch is taken whether or not D: or E: exist. The later
                // branches are reached only where a drive-letter root is not recognised.
                if (@"C:\" == Path.GetPathRoot(@"C:\"))
                {
                    // The folder path ends in a separator because CheckDbFolder appends the file
                    // name directly, giving "C:\DataExtractor\JD\JDExtractorDB\JDExtractor.mdf".
                    folderPath = @"C:\DataExtractor\JD\" + dbName + "DB\\";
                    result = CheckDbFolder(folderPath);
                }
                else if (@"D:\" == Path.GetPathRoot(@"D:\"))
                {
                    folderPath = @"D:\DataExtractor\JD\" + dbName + "DB\\";
                    result = CheckDbFolder(folderPath);
                }
                else if (@"E:\" == Path.GetPathRoot(@"E:\"))
                {
                    folderPath = @"E:\DataExtractor\JD\" + dbName + "DB\\";
                    result = CheckDbFolder(folderPath);
                }
                else
                {
                    // No drive letters (Mono on Linux): the same folders under the home folder.
                    folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "DataExtractor", "JD", dbName + "DB") + Path.DirectorySeparatorChar;
                    result = CheckDbFolder(folderPath);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from CheckDbFolder land here, including SQL errors that ExecuteQuery
                // raises while building tables or procedures.
                result = "error";
            }
            return result;
        }

        /// <summary>
        /// Any failure while reading or writing the access rules is ignored, so the folder keeps
        /// whatever permissions it inherited.
        /// </summary>
        private void GrantAccess(string fullPath)
        {
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(fullPath);
                DirectorySecurity dSecurity = dInfo.GetAccessControl();
                // Gives the current user full control. The inherit flags pass that right to
                // files and subfolders, and NoPropagateInherit stops it at the immediate children.
                dSecurity.AddAccessRule(new FileSystemAccessRule(WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
                dInfo.SetAccessControl(dSecurity);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates the folder if it is missing, then builds the database only when its .mdf file is
        /// absent. If the file already exists, nothing is created and the initial "error" value is
        /// returned.
        /// </summary>
        private string CheckDbFolder(string path)
        {
            string result = "error";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                try
                {
                    // Runs only for a folder created just now; a folder that already existed keeps
                    // its current rules.
                    GrantAccess(path);
                }
                catch
                {
                }                
            }

            if (!File.Exists(path + dbName + ".mdf"))
            {
                // The order matters. The database must exist before CreateTable and CreateProc
                // connect to it by name, and the tables must exist before the two seed inserts.
                CreateDB(path + dbName + ".mdf");
                result = "created";
                CreateTable();
                CreateProc();
                // Only the tblTable seed decides the result; the outcome of the JDStyle seed does
                // not change it.
                if (!Insertrecord())
                {
                    result = "error";
                }
                InsertStyleRecord();
            }
            return result;
        }

        /// <summary>
        /// FILENAME = 'C:\DataExtractor\JD\JDExtractorDB\JDExtractor.mdf'
        /// </summary>
        private bool CreateDB(string dbFileName)
        {
            // Connects to master because the target database does not exist yet.
            using (SqlConnection con = new SqlConnection(string.Format(DALDataAccess.DBConnection, "master")))
            {
                con.Open();
                using (SqlCommand command = con.CreateCommand())
                {
                    // NAME sets the logical file name to dbName, and FILENAME sets the physical
                    // .mdf path inside the chosen folder.
                    command.CommandText = string.Format(@"CREATE DATABASE {0} ON (NAME = N'{0}', FILENAME = '{1}')", dbName, dbFileName);
                    command.ExecuteNonQuery();
                }
            }
            // Success is judged only by whether the .mdf file now exists on disk.
            if (File.Exists(dbFileName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a table of matching names from master.dbo.sysdatabases. It has one row when the
        /// database is registered and none when it is not. It is null when the query throws,
        /// because the "Data" table is then never added to the DataSet.
        /// </summary>
        public DataTable GetLocalDBList()
        {
            DataSet localInstances = new DataSet();
            try
            {
                using (SqlConnection con = new SqlConnection(string.Format(DALDataAccess.DBConnection, "master")))
                {
                    using (SqlCommand command = con.CreateCommand())
                    {
                        command.CommandText = @"SELECT name FROM master.dbo.sysdatabases where name = '" + dbName + "'";
                        using (SqlDataAdapter dataAdapter = new SqlDataAdapter(command))
                        {
                            // Fill opens and closes the connection itself, which is why con.Open
                            // is not called here.
                            dataAdapter.Fill(localInstances, "Data");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return localInstances.Tables["Data"];
        }

        /// <summary>
        /// Writes a full backup into bakPath, creating that folder first, and returns true only
        /// when the BACKUP command completes.
        /// </summary>
        public bool TakeBAKup(string bakPath)
        {
            bool result = false;
            try
            {
                if (!Directory.Exists(bakPath))
                {
                    Directory.CreateDirectory(bakPath);
                }

                // bakPath is joined directly to the file name, so it needs a trailing separator.
                // The name follows JDDB_ddMMyy_HHmmss.bak from the local clock, so backups taken
                // in different seconds get different files.
                string fName = string.Format(bakPath + "JDDB_{0}", DateTime.Now.ToString("ddMMyy_HHmmss") + ".bak");
                using (SqlConnection con = new SqlConnection(string.Format(DALDataAccess.DBConnection, dbName)))
                {
                    con.Open();
                    // Only the file path is passed as a parameter; the database name is part of
                    // the command text.
                    using (SqlCommand command = new SqlCommand("BACKUP DATABASE " + dbName + " TO disk = @BackupFile", con))
                    {
                        command.Parameters.AddWithValue("@BackupFile", fName);
                        command.ExecuteNonQuery();
                        result = true;
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return result;
        }

        /// <summary>
        /// Replaces the database with the contents of the backup file fName, and returns true only
        /// when the whole batch completes.
        /// </summary>
        public bool RestoreDatabase(string fName)
        {
            bool result = false;
            try
            {
                // The batch runs from master because a database cannot be restored while the
                // session is using it. SINGLE_USER WITH ROLLBACK IMMEDIATE rolls back and drops
                // other connections so RESTORE can take the database. WITH REPLACE overwrites the
                // existing database, and the final ALTER opens it to all users again.
                string sql = @"USE [Master]; 
                                                ALTER DATABASE ""{0}"" SET SINGLE_USER WITH ROLLBACK IMMEDIATE;
                                                RESTORE DATABASE ""{0}"" FROM DISK=@BackupFile WITH REPLACE;
                                                ALTER DATABASE ""{0}"" SET MULTI_USER;";
                sql = string.Format(sql, dbName);
                using (SqlConnection con = new SqlConnection(string.Format(DALDataAccess.DBConnection, "master")))
                {
                    con.Open();
                    using (SqlCommand command = new SqlCommand(sql, con))
                    {
                        // A null fName is sent as SQL NULL instead of leaving the parameter
                        // without a value.
                        command.Parameters.AddWithValue("@BackupFile", (object)fName ?? DBNull.Value);
                        command.ExecuteNonQuery();
                        result = true;
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return result;
        }

        /// <summary>
        /// JD Table
        /// </summary>
        private void CreateTable()
        {
            // Each CREATE TABLE is wrapped in IF OBJECT_ID(...) IS NULL, so running these again on
            // an existing database leaves those tables as they are.
            CreateTableJD();
            CreateTableJDStyle();
            CreateTabletblTable();
        }

        private void CreateTableJD()
        {
            StringBuilder builder = new StringBuilder();
            // JD holds one row per extracted listing. BatchId groups the rows of one run, and
            // CreateOn is filled by ispInsertJD rather than by the caller.
            builder.Append("IF OBJECT_ID('dbo.JD', 'U') IS NULL ");
            builder.Append("BEGIN ");
            builder.Append("CREATE TABLE [dbo].[JD](");
            builder.Append("[PKId] [int] PRIMARY KEY IDENTITY(1,1) NOT NULL,");
            builder.Append("[ServiceType] [nvarchar](100) NULL,");
            builder.Append("[Title] [nvarchar](300) NULL,");
            builder.Append("[Address] [nvarchar](max) NULL,");
            builder.Append("[Area] [nvarchar](100) NULL,");
            builder.Append("[City] [nvarchar](100) NULL,");
            builder.Append("[PinCode] [nvarchar](10) NULL,");
            builder.Append("[MobileNo1] [nvarchar](20) NULL,");
            builder.Append("[MobileNo2] [nvarchar](20) NULL,");
            builder.Append("[MobileNo3] [nvarchar](20) NULL,");
            builder.Append("[EmailId] [nvarchar](300) NULL,");
            builder.Append("[WebSite] [nvarchar](200) NULL,");
            builder.Append("[CreateOn] [datetime] NULL,");
            builder.Append("[WebLink] [nvarchar](max) NULL,");
            builder.Append("[BatchId] [int] NULL,");
            builder.Append("[Tags] [nvarchar](max) NULL,");
            builder.Append("[EstablishedYear] [nvarchar](10) NULL,");
            builder.Append("[PaymentOptions] [nvarchar](200) NULL,");
            builder.Append(" ) END");
            ExecuteQuery(builder.ToString());
        }

        private void CreateTableJDStyle()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("IF OBJECT_ID('dbo.JDStyle', 'U') IS NULL ");
            builder.Append("BEGIN ");
            builder.Append("CREATE TABLE [dbo].[JDStyle](");
            // Seeded by InsertStyleRecord with a single row of Style 0 and Theme 0.
            builder.Append("[RecordId] [int] PRIMARY KEY IDENTITY(1,1) NOT NULL,");
            builder.Append("[Style] [int] NULL,");
            builder.Append("[Theme] [int] NULL,)");
            builder.Append(" END");
            ExecuteQuery(builder.ToString());
        }

        private void CreateTabletblTable()
        {
            StringBuilder builder = new StringBuilder();
            // The columns of this table are generic; Insertrecord writes only Col3 and Col5.
            builder.Append("IF OBJECT_ID('dbo.tblTable', 'U') IS NULL ");
            builder.Append("BEGIN ");
            builder.Append("CREATE TABLE [dbo].[tblTable] (");
            builder.Append("[RecordId] [int] PRIMARY KEY IDENTITY(1,1) NOT NULL, ");
            builder.Append("[Col1] NVARCHAR(500) NULL, ");
            builder.Append("[Col2] NVARCHAR(500) NULL, ");
            builder.Append("[Col3] NVARCHAR(500) NULL, ");
            builder.Append("[Col4] NVARCHAR(500) NULL, ");
            builder.Append("[Col5] NVARCHAR(500) NULL, ");
            builder.Append("[Col6] NVARCHAR(500) NULL, ");
            builder.Append("[Col7] NVARCHAR(500) NULL, ");
            builder.Append("[Col8] NVARCHAR(500) NULL,) ");
            builder.Append(" END");
            ExecuteQuery(builder.ToString());
        }

        private bool Insertrecord()
        {
            // Seeds tblTable with the encrypted appId in Col3 and the encrypted current date
            // (dd-MM-yyyy) in Col5. The insert runs only when the first two entries from GetIdQu
            // are non-empty. True comes back only when ExecuteDML reports at least one affected
            // row, and any exception gives false.
            try
            {
                DALDataAccess dataAccess = new DALDataAccess();
                string[] quParam = dataAccess.GetIdQu();
                int result = -1;
                string qry = "INSERT INTO tblTable(Col3,Col5) VALUES ('"
                                + dataAccess.Encrypt(appId) + "', '"
                                + dataAccess.Encrypt(DateTime.Now.ToString("dd-MM-yyyy")) + "')";
                if (!string.IsNullOrEmpty(quParam[0]) && !string.IsNullOrEmpty(quParam[1]))
                {
                    result = dataAccess.ExecuteDML(qry);
                }
                if (result > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private bool InsertStyleRecord()
        {
            // Follows the same GetIdQu check and the same result rule as Insertrecord, but inserts
            // the default style row.
            try
            {
                DALDataAccess dataAccess = new DALDataAccess();
                string[] quParam = dataAccess.GetIdQu();
                int result = -1;
                string qry = "INSERT INTO JDStyle(Style,Theme) VALUES (0, 0)";
                if (!string.IsNullOrEmpty(quParam[0]) && !string.IsNullOrEmpty(quParam[1]))
                {
                    result = dataAccess.ExecuteDML(qry);
                }
                if (result > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private void CreateProc()
        {
            // Unlike the tables, these CREATE PROC statements have no existence check. They run
            // only right after CreateDB, while the database is new, and an error throws out of
            // ExecuteQuery.
            CreateProcispGetLastRecord();
            CreateProcispSearchRecords();
            CreateProcispInsertJD();
        }

        private void CreateProcispGetLastRecord()
        {
            StringBuilder qrystr = new StringBuilder();
            qrystr.AppendLine();
            qrystr.Append(" CREATE PROC [dbo].[ispGetLastRecord] ");
            qrystr.AppendLine();
            qrystr.Append(" AS ");
            qrystr.AppendLine();
            qrystr.Append(" BEGIN ");
            qrystr.AppendLine();
            // Lists each batch with its fetch date. The inner query yields distinct (BatchId,
            // date) pairs, with the date in style 106 "dd mon yyyy" and spaces turned into
            // hyphens, so a batch whose rows span two days gives two rows. Rows are numbered by
            // BatchId and labelled "date - number". TOP 50 with ORDER BY SrNo DESC keeps the 50
            // highest numbers. For example, batches 3, 7 and 9 get SrNo 1, 2 and 3 and come back
            // in the order 9, 7, 3.
            qrystr.Append(" SELECT TOP 50 ROW_NUMBER() OVER(ORDER BY DT.BatchId) AS SrNo, DT.BatchId, DT.Rd + ' - ' + CAST(ROW_NUMBER() OVER(ORDER BY DT.BatchId) AS NVARCHAR(5)) AS 'CreateOn'  FROM ");
            qrystr.Append(" ( ");
            qrystr.Append(" SELECT DISTINCT BatchId, REPLACE(CONVERT(VARCHAR(11), CreateOn, 106), ' ', '-') AS Rd  ");
            qrystr.Append(" FROM JD ");
            qrystr.Append(" ) AS DT ORDER BY SrNo DESC ");
            qrystr.AppendLine();
            qrystr.Append(" END ");
            qrystr.AppendLine();
            ExecuteQuery(qrystr.ToString());
        }

        private void CreateProcispSearchRecords()
        {
            StringBuilder qrystr = new StringBuilder();
            qrystr.Append(" CREATE PROC [dbo].[ispSearchRecords] ");
            qrystr.AppendLine();
            qrystr.Append(" @ServiceType NVARCHAR(100), ");
            qrystr.Append(" @City NVARCHAR(100), ");
            qrystr.Append(" @BatchId INT ");
            qrystr.AppendLine();
            qrystr.Append(" AS ");
            qrystr.AppendLine();
            qrystr.Append(" BEGIN ");
            qrystr.AppendLine();
            // The "--" comment runs to the end of the SQL line, so the AppendLine after it is
            // needed to keep the column list in the compiled query.
            qrystr.Append(" SELECT --PKId, --row_number() over(order by PKId) AS 'Sr.No.',  ");
            qrystr.AppendLine();
            qrystr.Append(" ServiceType AS 'Service Type', Title,  MobileNo1, MobileNo2, MobileNo3,  ");
            qrystr.AppendLine();
            qrystr.Append(" City, Area, [Address], PinCode AS 'Postal Code', WebSite AS Website, CreateOn AS 'Fetched Date', EmailId AS 'Email Id', WebLink AS 'Web Url',Tags, EstablishedYear AS 'Established Year', PaymentOptions AS 'Payment Options' ");
            qrystr.AppendLine();
            qrystr.Append(" FROM JD ");
            // A NULL parameter makes the concatenation NULL, so ISNULL falls back to the column
            // itself and that filter is off. A non-null value acts as a prefix match, so 'Ab'
            // matches 'Abc'. Rows whose column is NULL never match, because NULL LIKE NULL is not
            // true.
            qrystr.Append(" WHERE ServiceType LIKE ISNULL(@ServiceType + '%', ServiceType) ");
            qrystr.Append(" AND City LIKE ISNULL(@City + '%', City)  ");
            qrystr.Append(" AND BatchId = ISNULL(@BatchId, BatchId) ");
            qrystr.AppendLine();
            qrystr.Append(" END ");
            qrystr.AppendLine();
            ExecuteQuery(qrystr.ToString());
        }

        private void CreateProcispInsertJD()
        {
            StringBuilder builder = new StringBuilder();
            // Inserts one JD row from the parameters. CreateOn takes the server's GETDATE()
            // instead of a parameter, and every "(Map)" text is stripped from the address.
            builder.Append(" CREATE PROC [dbo].[ispInsertJD] ");
            builder.Append(" @ServiceType nvarchar(100), ");
            builder.Append(" @Title nvarchar(300), ");
            builder.Append(" @Address nvarchar(max), ");
            builder.Append(" @Area nvarchar(100), ");
            builder.Append(" @City nvarchar(100), ");
            builder.Append(" @PinCode nvarchar(10), ");
            builder.Append(" @MobileNo1 nvarchar(20), ");
            builder.Append(" @MobileNo2 nvarchar(20), ");
            builder.Append(" @MobileNo3 nvarchar(20), ");
            builder.Append(" @EmailId nvarchar(300), ");
            builder.Append(" @WebSite nvarchar(200), ");
            builder.Append(" @WebLink nvarchar(MAX), ");
            builder.Append(" @BatchId int, ");
            builder.Append(" @EstablishedYear nvarchar(10), ");
            builder.Append(" @PaymentOptions nvarchar(200), ");
            builder.Append(" @Tags nvarchar(MAX) ");
            builder.Append(" AS ");
            builder.Append(" BEGIN ");
            builder.Append(" INSERT INTO [dbo].[JD] ");
            builder.Append(" ([ServiceType] ");
            builder.Append(" ,[Title] ");
            builder.Append(" ,[Address] ");
            builder.Append(" ,[Area] ");
            builder.Append(" ,[City] ");
            builder.Append(" ,[PinCode] ");
            builder.Append(" ,[MobileNo1] ");
            builder.Append(" ,[MobileNo2] ");
            builder.Append(" ,[MobileNo3] ");
            builder.Append(" ,[EmailId] ");
            builder.Append(" ,[WebSite] ");
            builder.Append(" ,CreateOn ");
            builder.Append(" ,WebLink ");
            builder.Append(" ,BatchId ");
            builder.Append(" ,Tags ");
            builder.Append(" ,EstablishedYear ");
            builder.Append(" ,PaymentOptions ");
            builder.Append(" ) ");
            builder.Append(" VALUES ");
            builder.Append(" (@ServiceType, ");
            builder.Append(" @Title, ");
            builder.Append(" REPLACE(@Address,'(Map)',''), ");
            builder.Append(" @Area, ");
            builder.Append(" @City, ");
            builder.Append(" @PinCode, ");
            builder.Append(" @MobileNo1, ");
            builder.Append(" @MobileNo2, ");
            builder.Append(" @MobileNo3, ");
            builder.Append(" @EmailId, ");
            builder.Append(" @WebSite, ");
            builder.Append(" GETDATE(), ");
            builder.Append(" @WebLink, ");
            builder.Append(" @BatchId, ");
            builder.Append(" @Tags, ");
            builder.Append(" @EstablishedYear, ");
            builder.Append(" @PaymentOptions ");
            builder.Append(" ) ");
            builder.Append(" END ");
            ExecuteQuery(builder.ToString());
        }

        private void ExecuteQuery(string query)
        {
            // Opens a separate connection to the application database for each statement. Any SQL
            // error is not caught here and reaches the caller.
            using (SqlConnection con = new SqlConnection(string.Format(DALDataAccess.DBConnection, dbName.Trim())))
            {
                using (SqlCommand command = new SqlCommand(query))
                {
                    command.Connection = con;
                    con.Open();
                    command.ExecuteNonQuery();
                    con.Close();
                }
            }
        }
    }
}
