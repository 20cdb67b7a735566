/*
 * Thin wrapper over one Microsoft.Data.Sqlite connection. OpenConnection must run before any
 * command. Arguments are bound by position as @p0, @p1 and so on, and ExecuteQuery copies every
 * row into memory before the reader closes.
 */
using Microsoft.Data.Sqlite;

namespace jalriNor.Datas.Sqlites.YxSqlite
{
    public class YxSqliteHelper
    {
        private SqliteConnection connection;

        public void OpenConnection(string connectionString)
        {
            connection = new SqliteConnection(connectionString);
            connection.Open();
        }

        public void CloseConnection()
        {
            connection.Close();
            // After closing, OpenConnection must run again before any command, because the
            // connection is now null.
            connection = null;
        }

        // "begin" 和 "end" 原样执行：SQLite 的 END 即 COMMIT
        public int ExecuteNonQuery(string sql, params object[] args)
        {
            using (SqliteCommand command = NewCommand(sql, args))
            {
                return command.ExecuteNonQuery();
            }
        }

        public YxQueryResult ExecuteQuery(string sql, params object[] args)
        {
            YxQueryResult result = new YxQueryResult();
            using (SqliteCommand command = NewCommand(sql, args))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    // GetValues fills the row with the column values, and SQL NULL comes back as
                    // DBNull.Value.
                    reader.GetValues(row);
                    result.Rows.Add(row);
                }
            }
            return result;
        }

        private SqliteCommand NewCommand(string sql, object[] args)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < args.Length; ++i)
            {
                // A null argument is bound as DBNull, so it becomes SQL NULL. For example, args
                // ("a", null) bind @p0 = "a" and @p1 = NULL.
                command.Parameters.AddWithValue("@p" + i, args[i] ?? System.DBNull.Value);
            }
            return command;
        }
    }
}
