/*
 * Opens connections to an Access .mdb file through the Jet 4.0 OLE DB provider. GetMdbConnection
 * uses the configured path from CConst and returns an open connection, or null if opening fails;
 * closing that connection is the caller's job. isconnectable tries a given file name in the
 * executable's folder and only reports whether it opened, closing it again.
 */
using System.Windows.Forms;
using System.Data.OleDb;

namespace edinet2csv
{
    class CDatabase
    {
		/// <summary>
		/// MDBデータベースに接続する。
		/// </summary>
		/// <returns></returns>
        public static OleDbConnection GetMdbConnection()
        {
            OleDbConnection connection = null;
            connection = new OleDbConnection();
            string s = "";
            s += "Provider=Microsoft.Jet.OLEDB.4.0";
            s += ";Data Source=" + CConst.mdbpath();
            connection.ConnectionString = s;
            try
            {
                connection.Open();
            }
            catch
            {
                // Any failure to open is swallowed, so callers must check for null rather than
                // catch an exception.
                connection = null;
            }

			return connection;
		}

		/// <summary>
		/// 指定したmdbに接続出来るかどうか。
		/// </summary>
		/// <param name="in_mdb"></param>
		/// <returns></returns>
        public static bool isconnectable(string in_mdb)
        {
            OleDbConnection connection = null;
            connection = new OleDbConnection();
            string s = "";
            s += "Provider=Microsoft.Jet.OLEDB.4.0";
            // The name is joined to the startup folder in the same way as CConst.mdbpath, so this
            // tests the location the name would resolve to once stored.
            s += ";Data Source=" + Application.StartupPath + "\\" + in_mdb;
            connection.ConnectionString = s;
            try
            {
                connection.Open();
            }
            catch
            {
                connection = null;
            }
            bool result = false;
            if (connection != null)
            {
                result = true;
                connection.Close();
                connection.Dispose();
            }
            return result;
        }
    }
}
