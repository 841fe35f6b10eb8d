/*
 * Runs the Mssql wrapper and DbFactory against the SQL Server named by the IxrarioConnString
 * setting. One test drives every Mssql call through a table with a column for each common
 * SqlDbType, including commit and rollback. Another checks that server errors and failed opens
 * reach the caller as SqlException. Two more check the factory, built from ConnectionType.Mssql or
 * from appSettings in a separate application domain.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using Ixrario.Data;
using Xunit;

namespace Ixrario.Tests
{
    /// <summary>
    /// Runs against the SQL Server stand-in (stubs/tds) that `run.sh test` starts.
    /// </summary>
    public class MssqlTests
    {
        /// <summary>
        /// Read once from the test assembly's appSettings by the tests that build their own
        /// connections.
        /// </summary>
        static readonly string ConnString = ConfigurationManager.AppSettings["IxrarioConnString"];

        [Fact]
        public void MssqlFromItsSettingRunsEveryCall()
        {
            // Instance() returns an already opened connection, as the next assertion shows,
            // without taking a connection string.
            using (Mssql db = Mssql.Instance())
            {
                Assert.True(db.IsOpen);
                db.Execute("DROP TABLE IF EXISTS mssql_item");
                db.Execute("CREATE TABLE mssql_item (id int, name nvarchar(20), price decimal(8,2), added datetime, sold bit, weight float, stock bigint)");
                // Execute returns the affected row count, here 1. The price parameter uses the
                // overload that also takes a ParameterDirection, and the bigint value exceeds the
                // Int32 range.
                Assert.Equal(1, db.Execute("INSERT INTO mssql_item VALUES (@id, @name, @price, @added, @sold, @weight, @stock)",
                    db.CreateParameter("@id", SqlDbType.Int, 4, 1),
                    db.CreateParameter("@name", SqlDbType.NVarChar, 20, "pen"),
                    db.CreateParameter("@price", SqlDbType.Decimal, ParameterDirection.Input, 9, 1.25m),
                    db.CreateParameter("@added", SqlDbType.DateTime, 8, new System.DateTime(2024, 3, 5, 9, 7, 2)),
                    db.CreateParameter("@sold", SqlDbType.Bit, 1, true),
                    db.CreateParameter("@weight", SqlDbType.Float, 8, 2.5),
                    db.CreateParameter("@stock", SqlDbType.BigInt, 8, 5000000000L)));
                // Row 2 is committed, while the rolled-back DELETE below leaves both rows, which
                // the later counts rely on.
                db.BeginTrans();
                db.Execute("INSERT INTO mssql_item (id, name) VALUES (2, 'ink')");
                db.CommitTrans();
                db.BeginTrans();
                db.Execute("DELETE FROM mssql_item");
                db.RollbackTrans();
                // The two-argument overload leaves Value unset, so it is assigned before use.
                SqlParameter id = db.CreateParameter("@id", SqlDbType.Int);
                id.Value = 1;
                DataRow row = db.SelectRow("SELECT * FROM mssql_item WHERE id = @id", id);
                // ItemArray gives each column in its CLR type: int, string, decimal, DateTime,
                // bool, double and long.
                Assert.Equal(new object[] { 1, "pen", 1.25m, new System.DateTime(2024, 3, 5, 9, 7, 2), true, 2.5, 5000000000L }, row.ItemArray);
                // SelectCell also accepts a command prepared by CreateCmd.
                Assert.Equal("ink", db.SelectCell(db.CreateCmd("SELECT name FROM mssql_item WHERE id = 2")));
                Assert.Equal(2, db.SelectTable("SELECT id FROM mssql_item").Rows.Count);
                Assert.True(db.Exists("SELECT id FROM mssql_item WHERE sold = 1"));
                Assert.False(db.Exists("SELECT id FROM mssql_item WHERE id = 9"));
                // Row 2 was inserted without a price, so the cell reads DBNull.Value rather than
                // null.
                Assert.Equal(DBNull.Value, db.CreateDataset("SELECT price FROM mssql_item WHERE id = 2").Tables[0].Rows[0][0]);
                using (SqlDataReader r = db.CreateReader("SELECT name FROM mssql_item ORDER BY id"))
                {
                    Assert.True(r.Read());
                    Assert.Equal("pen", r.GetString(0));
                }
                // The CommandBehavior overload; count(*) over the two rows is read as an Int32, 2.
                using (SqlDataReader r = db.CreateReader("SELECT count(*) FROM mssql_item", CommandBehavior.SingleResult))
                {
                    Assert.True(r.Read());
                    Assert.Equal(2, r.GetInt32(0));
                }
            }
        }

        [Fact]
        public void SqlErrorReachesTheCaller()
        {
            // Built from a connection string, the object is not open until Open is called.
            using (Mssql db = new Mssql(ConnString))
            {
                db.Open();
                // The server's SqlException passes through Execute, and its message keeps the
                // table name.
                Assert.Contains("no_such_table", Assert.Throws<SqlException>(() => db.Execute("SELECT * FROM no_such_table")).Message);
                // With the altered connection string and a one-second Connect Timeout, Open must
                // throw SqlException.
                Assert.Throws<SqlException>(() => new Mssql(ConnString.Replace("14330", "14339") + ";Connect Timeout=1").Open());
            }
        }

        [Fact]
        public void FactoryByTypeRunsThroughTheSqlServerHandler()
        {
            // The factory opens its connection itself and takes @-named parameters through the
            // provider-neutral DbType overloads.
            using (DbFactory db = new DbFactory(ConnectionType.Mssql, ConnString))
            {
                db.Execute("DROP TABLE IF EXISTS factory_item");
                db.Execute("CREATE TABLE factory_item (id int, name nvarchar(20))");
                db.BeginTrans();
                Assert.Equal(1, db.Execute("INSERT INTO factory_item VALUES (@id, @name)",
                    db.CreateParameter("@id", DbType.Int32, 4, 1), db.CreateParameter("@name", DbType.String, 20, "pen")));
                db.CommitTrans();
                db.BeginTrans();
                db.Execute("DELETE FROM factory_item");
                db.RollbackTrans();
                Assert.Equal("pen", db.SelectCell("SELECT name FROM factory_item WHERE id = @id", db.CreateParameter("@id", DbType.Int32, 4, 1)));
                Assert.Equal(1, db.SelectRow("SELECT id FROM factory_item")["id"]);
                Assert.Single(db.SelectTable("SELECT * FROM factory_item").Rows);
                Assert.True(db.Exists("SELECT * FROM factory_item"));
                Assert.Single(db.CreateDataset("SELECT * FROM factory_item").Tables);
                using (IDataReader r = db.CreateReader("SELECT name FROM factory_item", CommandBehavior.SingleRow))
                    Assert.True(r.Read());
                // Errors keep their SqlException type even through the factory.
                Assert.Throws<SqlException>(() => db.Execute("INSERT INTO nowhere VALUES (1)"));
            }
        }

        [Fact]
        public void FactoryFromSettingsDefaultsToSqlServer()
        {
            // An unrecognised DbProvider value must fall back to SQL Server. The count comes back
            // from the other domain as the string "1".
            Assert.Equal("1", Settings.RunWith(CountFromSettings, "DbProvider", "anything else", "DbConnectionString", ConnString));
        }

        /// <summary>
        /// Runs inside the separate domain, so its only way back is Settings.Result.
        /// </summary>
        static void CountFromSettings()
        {
            using (DbFactory db = new DbFactory())
                Settings.Result = db.SelectCell("SELECT count(*) FROM (SELECT 1)").ToString();
        }
    }
}
