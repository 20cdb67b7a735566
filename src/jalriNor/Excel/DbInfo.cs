/*
 * A key-value row whose primary key is key. Equals compares key alone, and DataId, marked Ignore,
 * reads and writes key.
 */
using jalriNor.Datas.Sqlites.Orm.Attributes;

namespace jalriNor.Excel
{

	[System.Serializable]
	public class DbInfo : global::jalriNor.Datas.Sqlites.Orm.IDataItem<string>
	{

		[Column(IsPrimaryKey = true)]
		public string key;

		[Column(Upgrade = true)]
		public string value;

		public DbInfo()
		{
		}

		public override bool Equals(object obj)
		{
			return this.key.Equals(((DbInfo)obj).key);
		}

		[Column(Ignore = true)]
		public virtual string DataId
		{
			get { return this.key; }
			set { this.key = value; }
		}

	}

}
