/*
 * A row with string id as its primary key plus value and type, both flagged Upgrade. Equals
 * compares only id, and DataId is an Ignore-marked alias for id.
 */
using jalriNor.Datas.Sqlites.Orm.Attributes;

namespace jalriNor.Excel
{

	[System.Serializable]
	public class MarioAttribute : global::jalriNor.Datas.Sqlites.Orm.IDataItem<string>
	{

		[Column(IsPrimaryKey = true)]
		public string id;

		[Column(Upgrade = true)]
		public string value;

		[Column(Upgrade = true)]
		public string type;

		public MarioAttribute()
		{
		}

		public override bool Equals(object obj)
		{
			return this.id.Equals(((MarioAttribute)obj).id);
		}

		[Column(Ignore = true)]
		public virtual string DataId
		{
			get { return this.id; }
			set { this.id = value; }
		}

	}

}
