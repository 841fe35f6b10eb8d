/*
 * Fits DbHandler to the OracleClient classes, with conversions between DbType and OracleType.
 */
using System.Data;
using System.Data.OracleClient;

namespace OracleHandlers {
	class OracleHandler : Ixrario.Data.DbHandler<OracleConnection, OracleCommand, OracleDataAdapter, OracleParameter> {
		public static OracleType ToOracleType(DbType n) {
			OracleParameter o = new OracleParameter();
			// Assigning DbType makes the parameter derive the matching OracleType.
			o.DbType = n;
			return o.OracleType;
		}
		public static DbType FromOracleType(OracleType n) {
			OracleParameter o = new OracleParameter();
			o.OracleType = n;
			return o.DbType;
		}
	}
}
