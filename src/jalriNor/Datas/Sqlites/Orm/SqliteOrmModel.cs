/*
 * Base for a data model backed by a SQLite file in Unity's persistent data path. The constructor
 * opens a connection to that file and runs the subclass's generator on it the first time that path
 * is seen in the process. Every IOrm method then forwards to this model's own YxSqliteOrmHelper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using jalriNor.Datas.Sqlites.YxSqlite;

namespace jalriNor.Datas.Sqlites.Orm
{
    public abstract class SqliteOrmModel : IOrm
    {
        /// <summary>
        /// Static, so it is shared by all subclasses: a second model on the same path skips
        /// generation. It lives only in memory, so each new process generates again.
        /// </summary>
        private static HashSet<string> sGenerated = new HashSet<string>();

        private YxSqliteOrmHelper orm = new YxSqliteOrmHelper();

        protected SqliteOrmModel()
        {
            // CreateDirectory does nothing when the folder already exists, and otherwise creates
            // it, so the database file has a folder to be made in.
            string folder = UnityEngine.Application.persistentDataPath;
            Directory.CreateDirectory(folder);
            // GetDbName and NewGenerator are virtual calls made from this constructor before any
            // subclass constructor body runs, so they must not depend on fields set there.
            string path = Path.Combine(folder, GetDbName());
            orm.OpenConnection("Data Source=" + path);
            if (!sGenerated.Contains(path))
            {
                Generator generator = NewGenerator();
                generator.Generate(orm, generator.GetGenerateInfos());
                // The path is recorded only after Generate returns, so if Generate throws, the
                // next model on that path tries again.
                sGenerated.Add(path);
            }
        }

        protected abstract string GetDbName();

        protected abstract Generator NewGenerator();

        /// <summary>
        /// Opens the helper on a different connection string, in addition to the constructor having
        /// already opened the model's own file.
        /// </summary>
        public void OpenConnection(string connectionString)
        {
            orm.OpenConnection(connectionString);
        }

        public void CloseConnection()
        {
            orm.CloseConnection();
        }

        public bool IsTableExist<T>(T t) where T : class
        {
            return orm.IsTableExist<T>(t);
        }

        public bool IsTableExist<T>() where T : class
        {
            return orm.IsTableExist<T>();
        }

        public bool IsTableExist(Type type)
        {
            return orm.IsTableExist(type);
        }

        public void CreateTable<T>() where T : class
        {
            orm.CreateTable<T>();
        }

        public void CreateTable<T>(T t) where T : class
        {
            orm.CreateTable<T>(t);
        }

        public void CreateTable(Type type)
        {
            orm.CreateTable(type);
        }

        public void DropTable<T>() where T : class
        {
            orm.DropTable<T>();
        }

        public void Insert<T>(T t) where T : class
        {
            orm.Insert<T>(t);
        }

        public void BulkInsert<T>(List<T> list) where T : class
        {
            orm.BulkInsert<T>(list);
        }

        public void BulkInsert(System.Collections.IList list, Type type)
        {
            orm.BulkInsert(list, type);
        }

        public void Delete<T>(T t) where T : class
        {
            orm.Delete<T>(t);
        }

        public void DeleteAll<T>() where T : class
        {
            orm.DeleteAll<T>();
        }

        public void Update<T>(T t) where T : class
        {
            orm.Update<T>(t);
        }

        public void InsertOrUpdate<T>(T t) where T : class
        {
            orm.InsertOrUpdate<T>(t);
        }

        public List<T> SelectAll<T>() where T : class
        {
            return orm.SelectAll<T>();
        }

        public System.Collections.IList SelectAll(Type type)
        {
            return orm.SelectAll(type);
        }
    }
}
