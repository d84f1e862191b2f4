// Stand-in for SQL Server, which does not run here: SQLite runs the views' SQL against the file that
// the connection string names.
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection : SqliteConnection
    {
        public SqlConnection(string connectionString) : base(connectionString)
        {
        }
    }
}
