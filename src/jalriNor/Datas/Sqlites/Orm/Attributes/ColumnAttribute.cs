/*
 * Flags for ORM data fields and properties. The data classes mark their id as the primary key,
 * other columns as Upgrade, and DataId as Ignore.
 */
using System;

namespace jalriNor.Datas.Sqlites.Orm.Attributes
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
        public bool IsPrimaryKey { get; set; }

        public bool Upgrade { get; set; }

        public bool Ignore { get; set; }
    }
}
