/*
 * Gives each test class its own TdsServer, started in the constructor and stopped in Dispose. It
 * also provides helpers that write script files pointing at that server, launch SqlRunner.exe
 * under mono, find controls by name and read single values back over SqlClient. Script builds the
 * XML a user would hand to SqlRunner, with the password protected by DPAPI. Scalar connects
 * directly with the same credentials, so a test can check what a run left in a database. Test
 * parallelization is switched off for the assembly, so test classes run one after another.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a free port and writes script files for it.
    /// </summary>
    public sealed class SqlRunnerFixture : IDisposable
    {
        public const string User = "sa";
        public const string Password = "Secret1";
        public static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;
        private readonly TdsServer.TdsServer _Server;
        /// <summary>
        /// Each fixture gets a fresh temporary folder, handed to the server and used for every
        /// script file, so different classes do not see each other's files.
        /// </summary>
        private readonly string _Dir = Path.Combine(Path.GetTempPath(), "sqlrunner-tests-" + Guid.NewGuid().ToString("N"));

        public SqlRunnerFixture()
        {
            _Server = new TdsServer.TdsServer(_Dir, User, Password);
            // ServerName reads Port afterwards, so it only holds a real port once this call has
            // run.
            _Server.Start(0);
        }

        public string ServerName
        {
            get { return "127.0.0.1," + _Server.Port; }
        }

        /// <summary>
        /// A script file without the Additional attribute; flags are further Connection
        /// attributes such as StopOnError="True".
        /// </summary>
        public string Script(string database, string sql, string flags = "", string password = Password)
        {
            // LocalMachine scope lets any account on this machine unprotect the value, which the
            // separate SqlRunner.exe process needs. Passing a different password here is how a
            // failing login is produced.
            string encrypted = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.LocalMachine));
            string file = Path.Combine(_Dir, database + "-" + Guid.NewGuid().ToString("N") + ".xml");
            // Values are pasted in without XML escaping: flags is raw attribute text, and sql sits
            // in CDATA, so it must not contain the CDATA end marker.
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<SQLrunner>\n  <Connection Server=\"" + ServerName + "\" Database=\"" + database
                + "\" Trusted=\"False\" DBUser=\"" + User + "\" DBPassword=\"" + encrypted + "\" " + flags + " />\n  <SQL><![CDATA[" + sql + "]]></SQL>\n</SQLrunner>\n");
            return file;
        }

        /// <summary>
        /// Runs SqlRunner.exe as a user does, under mono, and returns its exit code, stdout and
        /// stderr.
        /// </summary>
        public static Tuple<int, string, string> Run(params string[] args)
        {
            // Every argument, the program path included, is wrapped in double quotes and joined
            // with spaces, e.g. Run(file, "/noui") gives "…/SqlRunner.exe" "file" "/noui".
            var info = new ProcessStartInfo("mono", string.Join(" ", new[] { Path.Combine(BinDir, "SqlRunner.exe") }.Concat(args).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(info))
            {
                // stderr is drained asynchronously while stdout is read to the end, because
                // reading both synchronously one after the other could block if the child fills
                // the other pipe.
                var stderr = process.StandardError.ReadToEndAsync();
                string stdout = process.StandardOutput.ReadToEnd();
                // After two minutes the assertion fails the test instead of letting it hang.
                Assert.True(process.WaitForExit(120000), "SqlRunner.exe did not end");
                return Tuple.Create(process.ExitCode, stdout, stderr.Result);
            }
        }

        /// <summary>
        /// A designer control by its Name.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls. Single throws when the name matches none or several,
            // and the cast throws on a control of another type.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public string Scalar(string database, string sql)
        {
            // An empty additional string means only server, database, user and password go into
            // the connection string.
            using (var conn = new SqlConnection(SQLrunner.SqlRunnerDB.GetConnectionString(ServerName, database, User, Password, "")))
            using (var cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                // A null or DBNull result comes back as an empty string, which the tests read as
                // an empty table.
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        public void Dispose()
        {
            _Server.Stop();
        }
    }
}
