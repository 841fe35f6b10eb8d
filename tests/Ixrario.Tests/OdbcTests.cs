/*
 * Drives DbFactory and the Odbc wrapper through ODBC against the PostgreSQL database named by the
 * OdbcConnectionString setting. The tests work in temporary tables and pg_temp functions, which
 * live only on the connection that made them, so no test sees another's data. They cover every
 * query call with ? placeholders, function calls in the ODBC {call} syntax with a return-value
 * parameter, commit and rollback, failing opens, and a factory whose appSettings lack DbProvider.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Odbc;
using Ixrario.Data;
using Xunit;

namespace Ixrario.Tests
{
    public class OdbcTests
    {
        /// <summary>
        /// The connection string for every factory and Odbc object built explicitly here.
        /// </summary>
        internal static readonly string ConnString = ConfigurationManager.AppSettings["OdbcConnectionString"];

        // Temporary tables belong to one connection, so each factory sees only its own rows.
        static void Fill(DbFactory db)
        {
            db.Execute("CREATE TEMP TABLE item (id int, name varchar(20), price numeric(8,2))");
            // One multi-row INSERT affects both rows, so Execute returns 2.
            Assert.Equal(2, db.Execute("INSERT INTO item VALUES (1, 'pen', 1.50), (2, 'ink', 3.25)"));
        }

        [Fact]
        public void FactoryFromSettingsRunsEveryCall()
        {
            using (DbFactory db = new DbFactory())
            {
                Fill(db);
                // ODBC ? markers are positional and bind in the order the parameters are passed.
                Assert.Equal(1, db.Execute("INSERT INTO item VALUES (?, ?, ?)",
                    db.CreateParameter("id", DbType.Int32, 4, 3),
                    db.CreateParameter("name", DbType.String, 20, "cap"),
                    db.CreateParameter("price", DbType.Decimal, ParameterDirection.Input, 8, 0.75m)));
                Assert.Equal("ink", db.SelectCell("SELECT name FROM item WHERE id = ?", db.CreateParameter("id", DbType.Int32, 4, 2)));
                // numeric(8,2) comes back as decimal, so 3.25m compares exactly.
                Assert.Equal(3.25m, db.SelectRow("SELECT price FROM item WHERE name = 'ink'")["price"]);
                // SelectRow returns null, not an empty row, when nothing matches.
                Assert.Null(db.SelectRow("SELECT * FROM item WHERE id = 99"));
                Assert.Equal(3, db.SelectTable("SELECT * FROM item").Rows.Count);
                Assert.True(db.Exists("SELECT 1 FROM item WHERE id = 3"));
                Assert.False(db.Exists("SELECT 1 FROM item WHERE id = 99"));
                Assert.Equal("pen", db.CreateDataset("SELECT name FROM item ORDER BY id").Tables[0].Rows[0][0]);
                using (IDataReader r = db.CreateReader("SELECT id FROM item ORDER BY id"))
                {
                    Assert.True(r.Read());
                    Assert.Equal(1, r.GetInt32(0));
                }
                // With SingleRow and a descending order, the one row read is the highest id, 3,
                // inserted above.
                using (IDataReader r = db.CreateReader("SELECT id FROM item ORDER BY id DESC", CommandBehavior.SingleRow))
                {
                    Assert.True(r.Read());
                    Assert.Equal(3, r.GetInt32(0));
                }
            }
        }

        [Fact]
        public void FactoryByProviderNameAndTypeCallsStoredProcedures()
        {
            // The factory built by provider name "ODBC" and the one built by ConnectionType.Odbc
            // must behave alike; using (db) disposes each in turn.
            foreach (DbFactory db in new[] { new DbFactory("ODBC", ConnString), new DbFactory(ConnectionType.Odbc, ConnString) })
            using (db)
            {
                // pg_temp keeps the function on this connection only.
                db.Execute("CREATE OR REPLACE FUNCTION pg_temp.twice(n int) RETURNS int AS 'SELECT n * 2' LANGUAGE sql");
                IDbDataParameter n = db.CreateParameter("n", DbType.Int32);
                n.Value = 21;
                // Each call here passes true along with the {call} text, and the same parameter n
                // is reused across three commands.
                Assert.Equal(42, db.SelectCell("{call pg_temp.twice(?)}", true, n));
                Assert.Equal(42, db.SelectRow("{call pg_temp.twice(?)}", true, n)[0]);
                Assert.True(db.Exists("{call pg_temp.twice(?)}", true, n));
                IDbDataParameter r = db.CreateParameter("r", DbType.Int32, ParameterDirection.ReturnValue);
                // The ReturnValue parameter comes first to match the leading "? =", and the
                // trailing null in the params array does not stop the call.
                db.Execute("{? = call pg_temp.twice(?)}", true, r, n, null);
                Assert.Equal(42, r.Value);
            }
        }

        [Fact]
        public void FactoryTransactionsCommitAndRollBack()
        {
            using (DbFactory db = new DbFactory(ConnectionType.Odbc, ConnString))
            {
                Fill(db);
                db.BeginTrans();
                db.Execute("DELETE FROM item");
                db.RollbackTrans();
                // The rollback left both rows, and PostgreSQL's count(*) is bigint, so the cell is
                // the long 2L.
                Assert.Equal(2L, db.SelectCell("SELECT count(*) FROM item"));
                db.BeginTrans();
                db.Execute("DELETE FROM item WHERE id = 1");
                db.CommitTrans();
                // Only the committed delete of id 1 takes effect, leaving one row.
                Assert.Equal(1L, db.SelectCell("SELECT count(*) FROM item"));
            }
        }

        [Fact]
        public void FactoryWithoutItsSettingNamesTheMissingKey()
        {
            // With only DbConnectionString set, construction fails with a message that names the
            // missing DbProvider key.
            Assert.Contains("DbProvider", Settings.RunWith(OpenFromSettings, "DbConnectionString", "x"));
        }

        [Fact]
        public void FailureToOpenReachesTheCaller()
        {
            string wrong = ConnString.Replace("Pwd=ixrario", "Pwd=wrong");
            // A factory opens during construction, so the wrong password throws there, while an
            // Odbc object opens only in Open.
            Assert.Throws<OdbcException>(() => new DbFactory(ConnectionType.Odbc, wrong));
            Assert.Throws<OdbcException>(() => new Odbc(wrong).Open());
        }

        static void OpenFromSettings()
        {
            // Hands the failure's message back through Settings.Result.
            try { new DbFactory(); }
            catch (Exception ex) { Settings.Result = ex.Message; }
        }

        [Fact]
        public void OdbcClassFromSettingsAndConnectionString()
        {
            // Instance() yields a connection already open from configuration, while new
            // Odbc(ConnString) stays closed until Open.
            using (Odbc db = Odbc.Instance())
            using (Odbc other = new Odbc(ConnString))
            {
                Assert.True(db.IsOpen);
                Assert.False(other.IsOpen);
                other.Open();
                db.Execute("CREATE TEMP TABLE tag (id int, name varchar(10))");
                db.Execute("CREATE FUNCTION pg_temp.twice(n int) RETURNS int AS 'SELECT n * 2' LANGUAGE sql");
                OdbcParameter twice = db.CreateParameter("r", OdbcType.Int, ParameterDirection.ReturnValue);
                // The parameters follow the ? order, the return value first and then n = 21, so
                // twice.Value becomes 42.
                db.Execute("{? = call pg_temp.twice(?)}", true, twice, db.CreateParameter("n", OdbcType.Int, 4, 21), null);
                Assert.Equal(42, twice.Value);
                db.BeginTrans();
                db.Execute("INSERT INTO tag VALUES (?, ?)", db.CreateParameter("id", OdbcType.Int, 4, 7), db.CreateParameter("name", OdbcType.VarChar, 10, "new"));
                db.CommitTrans();
                db.BeginTrans();
                db.Execute("INSERT INTO tag VALUES (8, 'gone')");
                db.RollbackTrans();
                // Only row 7 remains, because its insert was committed and row 8 was rolled back.
                Assert.Equal("new", db.SelectCell("SELECT name FROM tag WHERE id = ?", db.CreateParameter("id", OdbcType.Int, ParameterDirection.Input, 4, 7)));
                Assert.Single(db.SelectTable("SELECT * FROM tag").Rows);
                Assert.Equal(7, db.SelectRow("SELECT id FROM tag")["id"]);
                Assert.True(db.Exists("SELECT 1 FROM tag"));
                Assert.Single(db.CreateDataset("SELECT * FROM tag").Tables);
                using (OdbcDataReader r = db.CreateReader("SELECT name FROM tag", CommandBehavior.SingleResult))
                {
                    Assert.True(r.Read());
                    Assert.Equal("new", r.GetString(0));
                }
                using (OdbcDataReader r = db.CreateReader("SELECT name FROM tag"))
                    Assert.True(r.Read());
                // The second connection cannot see db's temporary table tag, which shows that temp
                // tables belong to one connection.
                Assert.False(other.Exists("SELECT 1 FROM pg_class WHERE relname = 'tag' AND relpersistence = 't' AND pg_table_is_visible(oid)"));
            }
        }
    }
}
