/*
 * Identifies this computer, encrypts the values kept in the settings file and runs statements on
 * the JDExtractor database. Encrypt/Decrypt serve the local settings file and EncryptNew/DecryptNew
 * the licence server's messages; each pair has its own key. The connection string is the
 * appSettings key DBConnection, a format whose {0} is the catalog, read here for DBOperation too.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace DAL
{
    public class DALDataAccess
    {
        const string localKey = "JDExtractor settings key";
        const string onlineKey = "JDExtractor activation key";

        /// <summary>
        /// The DBConnection setting, by default the LocalDB instance with Windows authentication.
        /// </summary>
        public static string DBConnection
        {
            get { return ConfigurationManager.AppSettings["DBConnection"] ?? @"Data Source=(localdb)\v11.0;Initial Catalog={0};Integrated Security=True"; }
        }

        /// <summary>
        /// [0] the physical address of the first network interface that is up and not a loopback,
        /// "" when there is none; [1] the computer's name.
        /// </summary>
        public string[] GetIdQu()
        {
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            return new string[] { nic == null ? "" : nic.GetPhysicalAddress().ToString(), Environment.MachineName };
        }

        public string Encrypt(string text)
        {
            return Crypt(text, localKey, true);
        }

        public string Decrypt(string text)
        {
            return Crypt(text, localKey, false);
        }

        public string EncryptNew(string text)
        {
            return Crypt(text, onlineKey, true);
        }

        public string DecryptNew(string text)
        {
            return Crypt(text, onlineKey, false);
        }

        /// <summary>
        /// Runs the statement on the JDExtractor database and returns the rows affected.
        /// </summary>
        public int ExecuteDML(string qry)
        {
            using (SqlConnection con = new SqlConnection(string.Format(DBConnection, "JDExtractor")))
            {
                using (SqlCommand command = new SqlCommand(qry, con))
                {
                    con.Open();
                    return command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// AES over UTF-8 text with Base64 out. The key is the SHA-256 of the secret and the IV its
        /// first 16 bytes, so the same text always gives the same cipher text.
        /// </summary>
        private static string Crypt(string text, string secret, bool encrypt)
        {
            using (SHA256 sha = SHA256.Create())
            using (Aes aes = Aes.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(secret));
                aes.IV = aes.Key.Take(16).ToArray();
                byte[] input = encrypt ? Encoding.UTF8.GetBytes(text) : Convert.FromBase64String(text);
                using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                {
                    byte[] output = transform.TransformFinalBlock(input, 0, input.Length);
                    return encrypt ? Convert.ToBase64String(output) : Encoding.UTF8.GetString(output);
                }
            }
        }
    }
}
