/*
 * The DAL README example: sets up the JDExtractor database, lists it, backs it up into a folder
 * and restores it from that backup, printing each result. App.config points DBConnection at the
 * SQL Server stand-in.
 */
using System;
using System.IO;
using System.Linq;
using DAL;

namespace DalExample
{
    class Program
    {
        static void Main()
        {
            DBOperation db = new DBOperation();
            Console.WriteLine("CreateDatabase: " + db.CreateDatabase());
            Console.WriteLine("GetLocalDBList: " + (db.GetLocalDBList()?.Rows.Count ?? 0) + " row(s)");
            string folder = Path.Combine(Path.GetTempPath(), "JDBackup") + Path.DirectorySeparatorChar;
            Console.WriteLine("TakeBAKup: " + db.TakeBAKup(folder));
            string backup = Directory.GetFiles(folder, "JDDB_*.bak").OrderBy(File.GetLastWriteTime).Last();
            Console.WriteLine("Backup file: " + backup);
            Console.WriteLine("RestoreDatabase: " + db.RestoreDatabase(backup));
        }
    }
}
