/*
 * Holds query results in read order, one object array of column values per row.
 */
using System.Collections.Generic;

namespace jalriNor.Datas.Sqlites.YxSqlite
{
    public class YxQueryResult
    {
        public List<object[]> Rows = new List<object[]>();
    }
}
