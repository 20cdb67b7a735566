/*
 * Declares a SQLite object-mapping layer: opening and closing a connection, checking, creating and
 * dropping a table per mapped class, and inserting, updating, deleting and reading all rows. Most
 * operations have a generic form and a System.Type form for types known only at runtime.
 */
using System;
using System.Collections.Generic;

namespace jalriNor.Datas.Sqlites.Orm
{
    public interface IOrm
    {
        void OpenConnection(string connectionString);

        void CloseConnection();

        /// <summary>
        /// The instance lets T be inferred from an object.
        /// </summary>
        bool IsTableExist<T>(T t) where T : class;

        bool IsTableExist<T>() where T : class;

      
        bool IsTableExist(Type type);


        void CreateTable<T>() where T : class;

        void CreateTable<T>(T t) where T : class;

        void CreateTable(System.Type type);



        void DropTable<T>() where T : class;

        void Insert<T>(T t) where T : class;

        void BulkInsert<T>(List<T> list) where T : class;

        void BulkInsert(System.Collections.IList list, System.Type type );

        void Delete<T>(T t) where T : class;

        void DeleteAll<T>() where T : class;

        void Update<T>(T t) where T : class;
        void InsertOrUpdate<T>(T t) where T : class;

        List<T> SelectAll<T>() where T : class;

        System.Collections.IList SelectAll(System.Type type);
    }
}
