/*
 * Specializes DbHandler for OLE DB and maps DbType and OleDbType both ways.
 */
using System.Data;
using System.Data.OleDb;

namespace OleDbHandlers {
	class OleDbHandler : Ixrario.Data.DbHandler<OleDbConnection, OleDbCommand, OleDbDataAdapter, OleDbParameter> {
		public static OleDbType ToOleDbType(DbType n) {
			OleDbParameter o = new OleDbParameter();
			o.DbType = n;
			return o.OleDbType;
		}
		public static DbType FromOleDbType(OleDbType n) {
			// The parameter's own setter translates the OleDbType into its DbType.
			OleDbParameter o = new OleDbParameter();
			o.OleDbType = n;
			return o.DbType;
		}
	}
}
