/*
 * Runs the Oracle wrapper and DbFactory over System.Data.OracleClient using the ConnString
 * setting. One test walks every Oracle call with :name parameters. Another checks that errors and
 * failed opens surface as OracleException. A third runs the factory built by provider name and by
 * ConnectionType. Committed checks from a second connection that a change is visible there.
 */
using System.Configuration;
using System.Data;
using System.Data.OracleClient;
using Ixrario.Data;
using Xunit;

namespace Ixrario.Tests
{
    /// <summary>
    /// Runs against the Oracle client stand-in (stubs/oci) that `run.sh test` builds and puts on LD_LIBRARY_PATH.
    /// </summary>
    public class OracleTests
    {
        static readonly string ConnString = ConfigurationManager.AppSettings["ConnString"];

        [Fact]
        public void OracleFromItsSettingRunsEveryCall()
        {
            using (Oracle db = Oracle.Instance())
            {
                Assert.True(db.IsOpen);
                db.Execute("DROP TABLE IF EXISTS ora_item");
                db.Execute("CREATE TABLE ora_item (id number(10), name varchar2(20), price number(8,2), added date)");
                // OracleClient binds the :name placeholders by parameter name, and the names are
                // given here without the colon.
                Assert.Equal(1, db.Execute("INSERT INTO ora_item VALUES (:id, :name, :price, :added)",
                    db.CreateParameter("id", OracleType.Int32, 4, 1),
                    db.CreateParameter("name", OracleType.VarChar, 20, "pen"),
                    db.CreateParameter("price", OracleType.Number, ParameterDirection.Input, 22, 1.25m),
                    db.CreateParameter("added", OracleType.DateTime, 7, new System.DateTime(2024, 3, 5, 9, 7, 2))));
                db.BeginTrans();
                db.Execute("INSERT INTO ora_item (id, name) VALUES (2, 'ink')");
                db.CommitTrans();
                db.BeginTrans();
                db.Execute("DELETE FROM ora_item");
                db.RollbackTrans();
                // This insert runs outside any transaction, yet a second connection must see it at
                // once, so Execute commits on its own.
                db.Execute("INSERT INTO ora_item (id) VALUES (3)");
                Assert.True(Committed("SELECT id FROM ora_item WHERE id = 3"));
                OracleParameter id = db.CreateParameter("id", OracleType.Int32);
                id.Value = 1;
                // NUMBER columns come back as decimal, so id 1 reads as 1m, and the date column
                // keeps the time of day.
                Assert.Equal(new object[] { 1m, "pen", 1.25m, new System.DateTime(2024, 3, 5, 9, 7, 2) },
                    db.SelectRow("SELECT * FROM ora_item WHERE id = :id", id).ItemArray);
                Assert.Equal("ink", db.SelectCell(db.CreateCmd("SELECT name FROM ora_item WHERE id = 2")));
                // Rows 1, 2 and 3 remain, since the rollback undid the DELETE.
                Assert.Equal(3, db.SelectTable("SELECT id FROM ora_item").Rows.Count);
                Assert.True(db.Exists("SELECT id FROM ora_item WHERE price > 1"));
                Assert.False(db.Exists("SELECT id FROM ora_item WHERE id = 9"));
                // Row 2 was inserted without a date, so added reads DBNull.Value.
                Assert.Equal(System.DBNull.Value, db.CreateDataset("SELECT added FROM ora_item WHERE id = 2").Tables[0].Rows[0][0]);
                using (OracleDataReader r = db.CreateReader("SELECT name FROM ora_item ORDER BY id"))
                {
                    Assert.True(r.Read());
                    Assert.Equal("pen", r.GetString(0));
                }
                using (OracleDataReader r = db.CreateReader("SELECT count(*) FROM ora_item", CommandBehavior.SingleResult))
                {
                    Assert.True(r.Read());
                    // count(*) is a NUMBER, read with GetDecimal as 3m.
                    Assert.Equal(3m, r.GetDecimal(0));
                }
            }
        }

        // What another connection sees has been committed.
        static bool Committed(string cmdText)
        {
            // Opens a fresh connection from configuration and disposes it after the single Exists
            // query.
            using (Oracle other = Oracle.Instance())
                return other.Exists(cmdText);
        }

        [Fact]
        public void SqlErrorReachesTheCaller()
        {
            using (Oracle db = new Oracle(ConnString))
            {
                db.Open();
                Assert.Contains("no_such_table", Assert.Throws<OracleException>(() => db.Execute("SELECT * FROM no_such_table")).Message);
                // With the database path pointed at a location that does not exist, Open must
                // throw OracleException.
                Assert.Throws<OracleException>(() => new Oracle(ConnString.Replace("oracle.db", "no/such/oracle.db")).Open());
            }
        }

        [Fact]
        public void FactoryByNameAndTypeRunsThroughTheOracleHandler()
        {
            // The name "ORACLE" and ConnectionType.Oracle must both choose the Oracle handler;
            // each factory is disposed in turn.
            foreach (DbFactory db in new[] { new DbFactory("ORACLE", ConnString), new DbFactory(ConnectionType.Oracle, ConnString) })
            using (db)
            {
                // The table outlives the first factory, so it is created only if missing and then
                // emptied; otherwise the counts below would grow.
                db.Execute("CREATE TABLE IF NOT EXISTS ora_factory (id number(10), name varchar2(20))");
                db.Execute("DELETE FROM ora_factory");
                db.BeginTrans();
                Assert.Equal(1, db.Execute("INSERT INTO ora_factory VALUES (:id, :name)",
                    db.CreateParameter("id", DbType.Int32, 4, 1), db.CreateParameter("name", DbType.String, 20, "pen")));
                db.CommitTrans();
                db.BeginTrans();
                db.Execute("DELETE FROM ora_factory");
                db.RollbackTrans();
                db.Execute("INSERT INTO ora_factory VALUES (2, 'ink')");
                Assert.True(Committed("SELECT id FROM ora_factory WHERE id = 2"));
                Assert.Equal("pen", db.SelectCell("SELECT name FROM ora_factory WHERE id = :id", db.CreateParameter("id", DbType.Int32, 4, 1)));
                // Even through the factory, a NUMBER column reads as decimal, 1m.
                Assert.Equal(1m, db.SelectRow("SELECT id FROM ora_factory")["id"]);
                // The committed row 1 plus row 2, inserted outside a transaction.
                Assert.Equal(2, db.SelectTable("SELECT * FROM ora_factory").Rows.Count);
                Assert.True(db.Exists("SELECT * FROM ora_factory"));
                Assert.Single(db.CreateDataset("SELECT * FROM ora_factory").Tables);
                using (IDataReader r = db.CreateReader("SELECT name FROM ora_factory", CommandBehavior.SingleRow))
                    Assert.True(r.Read());
                Assert.Throws<OracleException>(() => db.Execute("INSERT INTO nowhere VALUES (1)"));
            }
        }
    }
}
