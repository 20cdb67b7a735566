/*
 * Maps plain classes to SQLite tables by reflection. The table name is the type name, and the
 * columns are the public instance fields not marked Ignore, typed INTEGER, REAL or TEXT. Each
 * statement goes through YxSqliteHelper with positional @p0, @p1… parameters that follow the field
 * order from GetColumns. SelectAll builds a typed list and converts each cell back to its field
 * type. OpenConnection must run before any other call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using jalriNor.Datas.Sqlites.Orm;
using jalriNor.Datas.Sqlites.Orm.Attributes;

namespace jalriNor.Datas.Sqlites.YxSqlite
{
    public class YxSqliteOrmHelper : IOrm
    {
        public YxSqliteHelper sqliteHelper = new YxSqliteHelper();

        public void OpenConnection(string connectionString)
        {
            sqliteHelper.OpenConnection(connectionString);
        }

        public void CloseConnection()
        {
            sqliteHelper.CloseConnection();
        }

        public bool IsTableExist<T>(T t) where T : class
        {
            return IsTableExist(typeof(T));
        }

        public bool IsTableExist<T>() where T : class
        {
            return IsTableExist(typeof(T));
        }

        public bool IsTableExist(Type type)
        {
            YxQueryResult result = sqliteHelper.ExecuteQuery("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name=@p0", type.Name);
            // The unboxing cast expects the helper to return COUNT(*) as a long; any count above
            // zero means the table exists.
            return (long)result.Rows[0][0] > 0;
        }

        public void CreateTable<T>() where T : class
        {
            CreateTable(typeof(T));
        }

        public void CreateTable<T>(T t) where T : class
        {
            CreateTable(typeof(T));
        }

        public void CreateTable(Type type)
        {
            List<string> columns = new List<string>();
            foreach (FieldInfo field in GetColumns(type))
            {
                string column = Quote(field.Name) + " " + GetSqliteType(field.FieldType);
                // Example: an int id marked as primary key plus a string name gives CREATE TABLE
                // "X" ("id" INTEGER PRIMARY KEY, "name" TEXT).
                if (IsPrimaryKey(field))
                {
                    column += " PRIMARY KEY";
                }
                columns.Add(column);
            }
            sqliteHelper.ExecuteNonQuery("CREATE TABLE " + Quote(type.Name) + " (" + string.Join(", ", columns) + ")");
        }

        public void DropTable<T>() where T : class
        {
            sqliteHelper.ExecuteNonQuery("DROP TABLE " + Quote(typeof(T).Name));
        }

        public void Insert<T>(T t) where T : class
        {
            Insert("INSERT", t, typeof(T));
        }

        public void BulkInsert<T>(List<T> list) where T : class
        {
            BulkInsert(list, typeof(T));
        }

        public void BulkInsert(IList list, Type type)
        {
            // 表里有重复的主键（ScreenName），与升级时的 REPLACE 一样后者覆盖前者
            sqliteHelper.ExecuteNonQuery("BEGIN");
            foreach (object t in list)
            {
                Insert("INSERT OR REPLACE", t, type);
            }
            sqliteHelper.ExecuteNonQuery("COMMIT");
        }

        public void Delete<T>(T t) where T : class
        {
            FieldInfo key = GetPrimaryKey(typeof(T));
            sqliteHelper.ExecuteNonQuery("DELETE FROM " + Quote(typeof(T).Name) + " WHERE " + Quote(key.Name) + "=@p0", key.GetValue(t));
        }

        public void DeleteAll<T>() where T : class
        {
            sqliteHelper.ExecuteNonQuery("DELETE FROM " + Quote(typeof(T).Name));
        }

        public void Update<T>(T t) where T : class
        {
            List<FieldInfo> fields = GetColumns(typeof(T));
            FieldInfo key = GetPrimaryKey(typeof(T));
            List<string> sets = new List<string>();
            // Field values fill @p0 to @p(n-1) in column order and the key goes last, so with
            // three fields the WHERE uses @p3. The key field is also included in SET.
            object[] args = new object[fields.Count + 1];
            for (int i = 0; i < fields.Count; ++i)
            {
                sets.Add(Quote(fields[i].Name) + "=@p" + i);
                args[i] = fields[i].GetValue(t);
            }
            args[fields.Count] = key.GetValue(t);
            sqliteHelper.ExecuteNonQuery("UPDATE " + Quote(typeof(T).Name) + " SET " + string.Join(", ", sets) + " WHERE " + Quote(key.Name) + "=@p" + fields.Count, args);
        }

        public void InsertOrUpdate<T>(T t) where T : class
        {
            // A row with the same primary key is replaced rather than causing a conflict.
            Insert("INSERT OR REPLACE", t, typeof(T));
        }

        public List<T> SelectAll<T>() where T : class
        {
            // The cast holds because SelectAll(Type) builds a List of exactly that type through
            // MakeGenericType.
            return (List<T>)SelectAll(typeof(T));
        }

        public IList SelectAll(Type type)
        {
            List<FieldInfo> fields = GetColumns(type);
            List<string> names = new List<string>();
            foreach (FieldInfo field in fields)
            {
                names.Add(Quote(field.Name));
            }
            YxQueryResult result = sqliteHelper.ExecuteQuery("SELECT " + string.Join(", ", names) + " FROM " + Quote(type.Name));
            IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
            foreach (object[] row in result.Rows)
            {
                // Activator.CreateInstance needs a public parameterless constructor on the mapped
                // type.
                object item = Activator.CreateInstance(type);
                for (int i = 0; i < fields.Count; ++i)
                {
                    // row[i] lines up with fields[i] because the SELECT lists its columns in the
                    // same GetColumns order.
                    fields[i].SetValue(item, ToFieldValue(row[i], fields[i].FieldType));
                }
                list.Add(item);
            }
            return list;
        }

        private void Insert(string insert, object t, Type type)
        {
            List<FieldInfo> fields = GetColumns(type);
            List<string> names = new List<string>();
            List<string> parameters = new List<string>();
            object[] args = new object[fields.Count];
            for (int i = 0; i < fields.Count; ++i)
            {
                names.Add(Quote(fields[i].Name));
                parameters.Add("@p" + i);
                args[i] = fields[i].GetValue(t);
            }
            sqliteHelper.ExecuteNonQuery(insert + " INTO " + Quote(type.Name) + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", parameters) + ")", args);
        }

        private static string Quote(string name)
        {
            // Double quotes are SQLite's identifier quoting, so field names that are SQL keywords
            // still work as columns.
            return "\"" + name + "\"";
        }

        private static List<FieldInfo> GetColumns(Type type)
        {
            List<FieldInfo> columns = new List<FieldInfo>();
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                ColumnAttribute column = field.GetCustomAttribute<ColumnAttribute>();
                // Fields without a ColumnAttribute are included.
                if (column == null || !column.Ignore)
                {
                    columns.Add(field);
                }
            }
            return columns;
        }

        private static bool IsPrimaryKey(FieldInfo field)
        {
            ColumnAttribute column = field.GetCustomAttribute<ColumnAttribute>();
            return column != null && column.IsPrimaryKey;
        }

        private static FieldInfo GetPrimaryKey(Type type)
        {
            return GetColumns(type).Find(IsPrimaryKey);
        }

        private static string GetSqliteType(Type type)
        {
            // bool is stored as INTEGER; any type not listed here becomes TEXT.
            if (type == typeof(int) || type == typeof(long) || type == typeof(bool))
            {
                return "INTEGER";
            }
            if (type == typeof(float) || type == typeof(double))
            {
                return "REAL";
            }
            return "TEXT";
        }

        // 旧数据库的 id 可能存成 '1.0' 这样的文本或实数
        private static object ToFieldValue(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                // NULL becomes the type's default, such as 0 for int, or null for reference types.
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (value is string && type != typeof(string))
            {
                // Text is parsed as a double first, so "1.0" becomes 1.0 and Convert.ChangeType
                // then gives int 1; string fields skip this step.
                value = double.Parse((string)value, CultureInfo.InvariantCulture);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
