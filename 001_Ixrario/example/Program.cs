/*
 * Uses a DbFactory built from configuration settings to create a temporary table, insert one row
 * through three typed parameters, then read back the row count and that row. The using block
 * disposes the factory after the last read.
 */
using System;
using System.Data;
using Ixrario.Data;

/// <summary>
/// Reads its provider and connection string from App.config, then runs a few DbFactory calls.
/// </summary>
class Program
{
    static void Main()
    {
        using (DbFactory db = new DbFactory())
        {
            db.Execute("CREATE TEMP TABLE note (id int, body varchar(40), created timestamp)");
            db.Execute("INSERT INTO note VALUES (?, ?, ?)",
                db.CreateParameter("id", DbType.Int32, 4, 1),
                db.CreateParameter("body", DbType.String, 40, "hello from DbFactory"),
                db.CreateParameter("created", DbType.DateTime, 8, new System.DateTime(2024, 3, 5, 9, 7, 2)));
            Console.WriteLine("rows: " + db.SelectCell("SELECT count(*) FROM note"));
            DataRow row = db.SelectRow("SELECT body, created FROM note WHERE id = ?", db.CreateParameter("id", DbType.Int32, 4, 1));
            // Ixrario.DateTime.Format expands its own tokens, so hh gives the hour padded to two
            // digits.
            Console.WriteLine(row["body"] + " at " + Ixrario.DateTime.Format((System.DateTime)row["created"], "yyyy-MM-dd hh:mm:ss"));
        }
    }
}
