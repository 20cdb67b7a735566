/*
 * A row keyed by string id, with reward_id, icon and reward_num columns flagged Upgrade. Equals
 * compares id alone, and DataId is an alias that reads and writes id and is marked Ignore.
 */
using jalriNor.Datas.Sqlites.Orm.Attributes;

namespace jalriNor.Excel
{

	[System.Serializable]
	public class Daily : global::jalriNor.Datas.Sqlites.Orm.IDataItem<string>
	{

		[Column(IsPrimaryKey = true)]
		public string id;

		[Column(Upgrade = true)]
		public string reward_id;

		[Column(Upgrade = true)]
		public string icon;

		[Column(Upgrade = true)]
		public int reward_num;

		public Daily()
		{
		}

		public override bool Equals(object obj)
		{
			return this.id.Equals(((Daily)obj).id);
		}

		[Column(Ignore = true)]
		public virtual string DataId
		{
			get { return this.id; }
			set { this.id = value; }
		}

	}

}
