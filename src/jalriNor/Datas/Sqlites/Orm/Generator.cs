/*
 * Contract for schema setup. SqliteOrmModel passes the list from GetGenerateInfos straight into
 * Generate, together with its IOrm.
 */
using System.Collections.Generic;

namespace jalriNor.Datas.Sqlites.Orm
{
    public abstract class Generator
    {
        public abstract void Generate(IOrm sqliteHelper, List<GenerateInfo> generateInfos);

        public abstract List<GenerateInfo> GetGenerateInfos();
    }
}
