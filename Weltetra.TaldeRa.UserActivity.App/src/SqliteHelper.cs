namespace Weltetra.TaldeRa.UserActivity.App {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Data.SQLite;

    class SqliteHelper {

        public static bool TableExists(SQLiteConnection connection, string tableName) {
            if (null == connection) {
                throw new ArgumentNullException("connection");
            }
            if (string.IsNullOrEmpty(tableName)) {
                throw new ArgumentNullException("tableName");
            }
            using (var cmd = connection.CreateCommand()) {
                cmd.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name=@name";
                cmd.Parameters.AddWithValue("@name", tableName);
                return 0 != (Int64)cmd.ExecuteScalar();
            }
        }

        public static void CrateTable(SQLiteConnection connection, string tableName, params string[] columns) {
            if (null == connection) {
                throw new ArgumentNullException("connection");
            }
            if (string.IsNullOrEmpty(tableName)) {
                throw new ArgumentNullException("tableName");
            }
            if (null == columns) {
                throw new ArgumentNullException("columns");
            }
            if (0 == columns.Length) {
                throw new ArgumentException("No columns were specified");
            }
            var sb = new StringBuilder(15 + columns.Length * 10);
            sb.Append("CREATE TABLE [").Append(tableName.Replace("]", "]]")).Append("] (");
            sb.Append(columns[0]);
            for (int i = 1; i < columns.Length; i++) {
                sb.Append(',').Append(columns[i]);
            }
            sb.Append(')');
            using (var cmd = connection.CreateCommand()) {
                cmd.CommandText = sb.ToString();
                cmd.ExecuteNonQuery();
            }
        }
    }
}
