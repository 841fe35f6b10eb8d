/*
 * Binds DbHandler to ODBC classes and converts between DbType and OdbcType.
 */
using System.Data;
using System.Data.Odbc;

namespace OdbcHandlers {
	class OdbcHandler : Ixrario.Data.DbHandler<OdbcConnection, OdbcCommand, OdbcDataAdapter, OdbcParameter> {
		public static OdbcType ToOdbcType(DbType n) {
			// Setting one type on a throwaway parameter yields the other.
			OdbcParameter o = new OdbcParameter();
			o.DbType = n;
			return o.OdbcType;
		}
		public static DbType FromOdbcType(OdbcType n) {
			OdbcParameter o = new OdbcParameter();
			o.OdbcType = n;
			return o.DbType;
		}
	}
}
