/*
 * Stand-in for SQL Server, which can't be had here (LocalDB does not run on Linux). A console
 * program: mono SqlServer.exe <port> <state folder>. It listens on 127.0.0.1 only and speaks as much
 * TDS 7.4 as Mono's SqlClient needs (PRELOGIN without encryption, LOGIN7 with SQL authentication,
 * SQL batches, RPC sp_executesql) to run the statements that DBOperation and DALDataAccess send,
 * by kind, with real effects. The state folder holds databases.txt, the registered databases (name
 * and file a line); each database's tables, rows and procedures are kept as XML in its own
 * database file, which BACKUP copies and RESTORE brings back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace SqlServer
{
    class SqlError : Exception
    {
        public readonly int Number;

        public SqlError(int number, string message) : base(message)
        {
            Number = number;
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            Directory.CreateDirectory(args[1]);
            Session.StateFile = Path.Combine(args[1], "databases.txt");
            // Only the loopback address is bound, so no other machine can connect. A SQL Server
            // instance set up for TCP usually listens on all addresses.
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(new Session(client.GetStream()).Run) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>
    /// One client connection: reads TDS messages and answers each.
    /// </summary>
    class Session
    {
        public static string StateFile;
        static readonly object sync = new object();
        const RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        const ushort doneMore = 0x01, doneError = 0x02, doneCount = 0x10;

        readonly Stream stream;
        string loginDatabase, database;
        byte packetId;

        public Session(Stream stream)
        {
            this.stream = stream;
        }

        public void Run()
        {
            try
            {
                int type;
                byte[] message;
                while ((message = ReadMessage(out type)) != null)
                {
                    if (type == 0x12)
                        Send(Prelogin());
                    else if (type == 0x10)
                        Send(Login(message));
                    else if (type == 0x01)
                        Send(Execute(Encoding.Unicode.GetString(message, HeadersLength(message), message.Length - HeadersLength(message)), new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase), false));
                    else if (type == 0x03)
                        Send(Rpc(message));
                    else if (type == 0x06)
                        Send(Done(0xFD, 0x20, 0, 0));
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                stream.Close();
            }
        }

        #region Packets
        /// <summary>
        /// The payload of one message, its packets joined; null at the end of the stream.
        /// </summary>
        byte[] ReadMessage(out int type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadFully(header))
                    return null;
                type = header[0];
                // A reset of a pooled connection brings back the login's database.
                if ((header[1] & 0x08) != 0)
                    database = loginDatabase;
                byte[] payload = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(payload))
                    return null;
                message.Write(payload, 0, payload.Length);
                if ((header[1] & 0x01) != 0)
                    return message.ToArray();
            }
        }

        bool ReadFully(byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
            {
                n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Sends a tabular result in packets of at most 4096 bytes, the last one marked as the end.
        /// </summary>
        void Send(byte[] data)
        {
            int offset = 0;
            do
            {
                int size = Math.Min(4088, data.Length - offset);
                bool last = offset + size == data.Length;
                stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, packetId++, 0 }, 0, 8);
                stream.Write(data, offset, size);
                offset += size;
            } while (offset < data.Length);
            stream.Flush();
        }

        static int HeadersLength(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }
        #endregion

        #region Login
        /// <summary>
        /// Version 11.0, encryption not supported, instance OK, no MARS.
        /// </summary>
        static byte[] Prelogin()
        {
            byte[][] values = { new byte[] { 11, 0, 12, 56, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
            byte[] tokens = { 0, 1, 2, 4 };
            MemoryStream m = new MemoryStream();
            int offset = tokens.Length * 5 + 1;
            for (int i = 0; i < tokens.Length; i++)
            {
                m.Write(new byte[] { tokens[i], (byte)(offset >> 8), (byte)offset, 0, (byte)values[i].Length }, 0, 5);
                offset += values[i].Length;
            }
            m.WriteByte(0xFF);
            foreach (byte[] value in values)
                m.Write(value, 0, value.Length);
            return m.ToArray();
        }

        /// <summary>
        /// Any user may log in; the catalog must be master or a registered database.
        /// </summary>
        byte[] Login(byte[] message)
        {
            string catalog = Encoding.Unicode.GetString(message, BitConverter.ToUInt16(message, 68), BitConverter.ToUInt16(message, 70) * 2);
            if (catalog.Length == 0)
                catalog = "master";
            lock (sync)
            {
                if (!Exists(catalog))
                    return Concat(Error(new SqlError(4060, "Cannot open database \"" + catalog + "\" requested by the login. The login failed.")), Done(0xFD, doneError, 0, 0));
            }
            loginDatabase = database = catalog;
            BinaryWriter ack = Writer();
            ack.Write((byte)1);
            ack.Write(new byte[] { 0x74, 0, 0, 4 });
            BVarChar(ack, "SqlServer stand-in");
            ack.Write(new byte[] { 11, 0, 12, 56 });
            return Concat(Token(0xAD, ack), DatabaseChange(catalog), Token(0xE3, Writer(new byte[] { 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 })), Done(0xFD, 0, 0, 0));
        }
        #endregion

        #region Statements
        /// <summary>
        /// RPC sp_executesql: the statement, the parameter list, then the parameters by name.
        /// </summary>
        byte[] Rpc(byte[] message)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(message));
            r.ReadBytes(HeadersLength(message));
            ushort nameLength = r.ReadUInt16();
            string proc = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "") : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
            r.ReadUInt16();
            List<string> values = new List<string>();
            Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                r.ReadByte();
                string value = ReadValue(r);
                values.Add(value);
                if (values.Count > 2)
                    parameters[name.TrimStart('@')] = value;
            }
            if (proc != "sp_executesql" || values.Count < 1)
                return Concat(Error(new SqlError(2812, "Could not find stored procedure '" + proc + "'.")), Done(0xFE, doneError, 0, 0));
            return Execute(values[0], parameters, true);
        }

        /// <summary>
        /// A character parameter's value (nvarchar, varchar, nchar, char), in short or PLP form.
        /// </summary>
        static string ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            // Only character parameters are read. Any other type throws IOException, which Run
            // catches to end the whole connection without a reply, whereas SQL Server accepts
            // every RPC parameter type.
            if (type != 0xE7 && type != 0xA7 && type != 0xEF && type != 0xAF)
                throw new IOException("parameter type " + type + " is not supported");
            Encoding encoding = type == 0xE7 || type == 0xEF ? Encoding.Unicode : Encoding.Default;
            ushort maxLength = r.ReadUInt16();
            r.ReadBytes(5);
            if (maxLength != 0xFFFF)
            {
                ushort length = r.ReadUInt16();
                return length == 0xFFFF ? null : encoding.GetString(r.ReadBytes(length));
            }
            if (r.ReadUInt64() == ulong.MaxValue)
                return null;
            MemoryStream value = new MemoryStream();
            for (int chunk; (chunk = r.ReadInt32()) != 0; )
                value.Write(r.ReadBytes(chunk), 0, chunk);
            return encoding.GetString(value.ToArray());
        }

        /// <summary>
        /// Runs the statements of a batch (split at semicolons outside quotes; a CREATE PROC is the
        /// whole batch) until one fails, and answers with their results.
        /// </summary>
        byte[] Execute(string sql, Dictionary<string, string> parameters, bool rpc)
        {
            List<string> statements = Regex.IsMatch(sql, @"^\s*CREATE\s+PROC", options)
                ? new List<string> { sql }
                : Regex.Matches(sql, @"(?:'[^']*'|[^;'])+").Cast<Match>().Select(m => m.Value).ToList();
            statements = statements.Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
            MemoryStream response = new MemoryStream();
            byte doneToken = rpc ? (byte)0xFF : (byte)0xFD;
            for (int i = 0; i < statements.Count; i++)
            {
                ushort more = rpc || i < statements.Count - 1 ? doneMore : (ushort)0;
                try
                {
                    lock (sync)
                    {
                        Write(response, Run(statements[i], parameters, doneToken, more));
                    }
                }
                catch (Exception ex)
                {
                    Write(response, Error(ex as SqlError ?? new SqlError(50000, ex.Message)));
                    Write(response, Done(rpc ? (byte)0xFE : (byte)0xFD, doneError, 0, 0));
                    return response.ToArray();
                }
            }
            if (rpc || statements.Count == 0)
                Write(response, Done(rpc ? (byte)0xFE : (byte)0xFD, 0, 0, 0));
            return response.ToArray();
        }

        /// <summary>
        /// One statement, picked by its kind.
        /// </summary>
        byte[] Run(string sql, Dictionary<string, string> parameters, byte doneToken, ushort more)
        {
            Match m;
            // Only registered databases are searched, so a query for master returns no row here,
            // although master is a row of SQL Server's sysdatabases.
            if ((m = Regex.Match(sql, @"^SELECT\s+name\s+FROM\s+master\.dbo\.sysdatabases\s+where\s+name\s*=\s*'([^']*)'$", options)).Success)
            {
                List<string> names = Databases().Keys.Where(n => string.Equals(n, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase)).ToList();
                BinaryWriter meta = Writer(new byte[] { 1, 0, 0, 0, 0, 0, 1, 0, 0xE7, 0, 1, 0x09, 0x04, 0xD0, 0x00, 0x34 });
                BVarChar(meta, "name");
                MemoryStream rows = new MemoryStream();
                Write(rows, new byte[] { 0x81 }, ((MemoryStream)meta.BaseStream).ToArray());
                foreach (string name in names)
                {
                    BinaryWriter row = Writer(new byte[] { 0xD1 });
                    row.Write((ushort)(name.Length * 2));
                    row.Write(Encoding.Unicode.GetBytes(name));
                    Write(rows, ((MemoryStream)row.BaseStream).ToArray());
                }
                Write(rows, Done(doneToken, (ushort)(more | doneCount), 0xC1, names.Count));
                return rows.ToArray();
            }
            if ((m = Regex.Match(sql, @"^CREATE\s+DATABASE\s+(\S+)\s+ON\s*\(\s*NAME\s*=\s*N?'[^']*'\s*,\s*FILENAME\s*=\s*'([^']*)'\s*\)$", options)).Success)
            {
                Dictionary<string, string> databases = Databases();
                string name = Name(m.Groups[1].Value);
                if (databases.ContainsKey(name) || name.Equals("master", StringComparison.OrdinalIgnoreCase))
                    throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
                if (File.Exists(m.Groups[2].Value))
                    throw new SqlError(5170, "Cannot create file '" + m.Groups[2].Value + "' because it already exists.");
                // The new database is an empty XML document at the given path, not a data file
                // with a log file as SQL Server creates.
                new XDocument(new XElement("database")).Save(m.Groups[2].Value);
                databases[name] = m.Groups[2].Value;
                File.WriteAllLines(StateFile, databases.Select(d => d.Key + "\t" + d.Value));
                return Done(doneToken, more, 0, 0);
            }
            if ((m = Regex.Match(sql, @"^IF\s+OBJECT_ID\s*\(\s*'([^']+)'\s*,\s*'U'\s*\)\s+IS\s+NULL\s+BEGIN\s+CREATE\s+TABLE\s+([^\s(]+)\s*\((.*)\)\s*END$", options)).Success)
            {
                XDocument db = Load();
                if (Find(db.Root, "table", m.Groups[1].Value) == null)
                {
                    XElement table = new XElement("table", new XAttribute("name", Name(m.Groups[2].Value)));
                    // Column definitions are kept only as text. INSERT checks that each named
                    // column exists, but no type, NOT NULL, default or key is enforced, unlike SQL
                    // Server.
                    foreach (Match column in Regex.Matches(m.Groups[3].Value, @"\[?(\w+)\]?\s*((?:\([^)]*\)|[^,(])*)"))
                        table.Add(new XElement("column", new XAttribute("name", column.Groups[1].Value), new XAttribute("definition", column.Groups[2].Value.Trim())));
                    db.Root.Add(table);
                    Save(db);
                }
                return Done(doneToken, more, 0, 0);
            }
            if ((m = Regex.Match(sql, @"^CREATE\s+PROC(?:EDURE)?\s+(\S+)", options)).Success)
            {
                XDocument db = Load();
                string name = Name(m.Groups[1].Value);
                if (Find(db.Root, "procedure", name) != null)
                    throw new SqlError(2714, "There is already an object named '" + name + "' in the database.");
                // The procedure's text is stored but never run. No EXEC statement matches below,
                // so calling the procedure ends at error 102.
                db.Root.Add(new XElement("procedure", new XAttribute("name", name), sql));
                Save(db);
                return Done(doneToken, more, 0, 0);
            }
            if ((m = Regex.Match(sql, @"^INSERT\s+INTO\s+([^\s(]+)\s*\(([^)]*)\)\s*VALUES\s*\((.*)\)$", options)).Success)
            {
                XDocument db = Load();
                XElement table = Find(db.Root, "table", m.Groups[1].Value);
                if (table == null)
                    throw new SqlError(208, "Invalid object name '" + m.Groups[1].Value + "'.");
                string[] columns = m.Groups[2].Value.Split(',').Select(Name).ToArray();
                string[] values = Regex.Matches(m.Groups[3].Value, @"N?'(?:[^']|'')*'|[^,\s]+").Cast<Match>().Select(v => v.Value).ToArray();
                if (columns.Length != values.Length)
                    throw new SqlError(109, "The INSERT statement has " + columns.Length + " columns and " + values.Length + " values.");
                XElement row = new XElement("row");
                for (int i = 0; i < columns.Length; i++)
                {
                    if (Find(table, "column", columns[i]) == null)
                        throw new SqlError(207, "Invalid column name '" + columns[i] + "'.");
                    if (!values[i].Equals("NULL", StringComparison.OrdinalIgnoreCase))
                        row.Add(new XAttribute(columns[i], Value(values[i], parameters)));
                }
                table.Add(row);
                Save(db);
                return Done(doneToken, (ushort)(more | doneCount), 0xC3, 1);
            }
            if ((m = Regex.Match(sql, @"^BACKUP\s+DATABASE\s+(\S+)\s+TO\s+DISK\s*=\s*(@\w+|N?'[^']*')$", options)).Success)
            {
                // The backup is a plain copy of the XML file and overwrites any file already at
                // the target, whereas SQL Server by default appends a backup set to an existing
                // media file.
                File.Copy(DatabaseFile(Name(m.Groups[1].Value)), Value(m.Groups[2].Value, parameters), true);
                return Done(doneToken, more, 0, 0);
            }
            if ((m = Regex.Match(sql, @"^RESTORE\s+DATABASE\s+(\S+)\s+FROM\s+DISK\s*=\s*(@\w+|N?'[^']*')(?:\s+WITH\s+REPLACE)?$", options)).Success)
            {
                string backup = Value(m.Groups[2].Value, parameters);
                if (!File.Exists(backup))
                    throw new SqlError(3201, "Cannot open backup device '" + backup + "'. Operating system error 2(The system cannot find the file specified.).");
                // Restoring rewrites the registered database's own file. A name that is not
                // registered fails with error 911 in DatabaseFile, whereas SQL Server's RESTORE
                // would create the database. WITH REPLACE changes nothing here.
                XDocument.Load(backup).Save(DatabaseFile(Name(m.Groups[1].Value)));
                return Done(doneToken, more, 0, 0);
            }
            if ((m = Regex.Match(sql, @"^USE\s+(\S+)$", options)).Success)
            {
                DatabaseFile(Name(m.Groups[1].Value));
                database = Name(m.Groups[1].Value);
                return Concat(DatabaseChange(database), Done(doneToken, more, 0, 0));
            }
            if ((m = Regex.Match(sql, @"^ALTER\s+DATABASE\s+(\S+)\s+SET\s+", options)).Success)
            {
                // Only the database's existence is checked. The option after SET is not parsed and
                // has no effect, unlike on SQL Server.
                DatabaseFile(Name(m.Groups[1].Value));
                return Done(doneToken, more, 0, 0);
            }
            // Any statement of another kind fails here with error 102, where SQL Server would run
            // it.
            throw new SqlError(102, "The SQL Server stand-in does not run this statement: " + sql);
        }
        #endregion

        #region Databases
        static Dictionary<string, string> Databases()
        {
            Dictionary<string, string> databases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(StateFile))
                foreach (string[] line in File.ReadAllLines(StateFile).Select(l => l.Split('\t')))
                    databases[line[0]] = line[1];
            return databases;
        }

        static bool Exists(string name)
        {
            return name.Equals("master", StringComparison.OrdinalIgnoreCase) || Databases().ContainsKey(name);
        }

        /// <summary>
        /// The file of a registered database; master is accepted and has none.
        /// </summary>
        static string DatabaseFile(string name)
        {
            string file;
            if (!Databases().TryGetValue(name, out file) && !name.Equals("master", StringComparison.OrdinalIgnoreCase))
                throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            return file;
        }

        XDocument Load()
        {
            string file = DatabaseFile(database);
            if (file == null)
                throw new SqlError(262, "The SQL Server stand-in keeps no objects in database '" + database + "'.");
            return XDocument.Load(file);
        }

        void Save(XDocument db)
        {
            db.Save(DatabaseFile(database));
        }

        static XElement Find(XContainer parent, string kind, string name)
        {
            return parent.Elements(kind).FirstOrDefault(e => string.Equals((string)e.Attribute("name"), Name(name), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// An object's own name: "[dbo].[JD]", "dbo.JD" and "\"JD\"" are all JD.
        /// </summary>
        static string Name(string name)
        {
            return name.Substring(name.LastIndexOf('.') + 1).Trim().Trim('[', ']', '"');
        }

        /// <summary>
        /// A literal's value, or a parameter's when it names one.
        /// </summary>
        static string Value(string literal, Dictionary<string, string> parameters)
        {
            if (literal.StartsWith("@"))
            {
                string value;
                if (!parameters.TryGetValue(literal.Substring(1), out value))
                    throw new SqlError(137, "Must declare the scalar variable \"" + literal + "\".");
                return value;
            }
            return Regex.Replace(literal, @"^N?'(.*)'$", "$1", RegexOptions.Singleline).Replace("''", "'");
        }
        #endregion

        #region Tokens
        static BinaryWriter Writer(byte[] start = null)
        {
            BinaryWriter w = new BinaryWriter(new MemoryStream());
            if (start != null)
                w.Write(start);
            return w;
        }

        static void BVarChar(BinaryWriter w, string value)
        {
            w.Write((byte)value.Length);
            w.Write(Encoding.Unicode.GetBytes(value));
        }

        /// <summary>
        /// A token with its body's length in front.
        /// </summary>
        static byte[] Token(byte token, BinaryWriter body)
        {
            byte[] data = ((MemoryStream)body.BaseStream).ToArray();
            return Concat(new byte[] { token, (byte)data.Length, (byte)(data.Length >> 8) }, data);
        }

        static byte[] DatabaseChange(string name)
        {
            BinaryWriter env = Writer(new byte[] { 1 });
            BVarChar(env, name);
            BVarChar(env, "");
            return Token(0xE3, env);
        }

        static byte[] Done(byte token, ushort status, ushort command, long count)
        {
            BinaryWriter w = Writer(new byte[] { token });
            w.Write(status);
            w.Write(command);
            w.Write(count);
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        static byte[] Error(SqlError error)
        {
            BinaryWriter w = Writer();
            w.Write(error.Number);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)error.Message.Length);
            w.Write(Encoding.Unicode.GetBytes(error.Message));
            BVarChar(w, "SqlServer stand-in");
            BVarChar(w, "");
            w.Write(1);
            return Token(0xAA, w);
        }

        static byte[] Concat(params byte[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        static void Write(MemoryStream m, params byte[][] parts)
        {
            foreach (byte[] part in parts)
                m.Write(part, 0, part.Length);
        }
        #endregion
    }
}
