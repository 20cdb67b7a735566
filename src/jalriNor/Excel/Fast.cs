/*
 * A row keyed by int id, with fast_gold and fast_diamond flagged Upgrade. Equals compares only id,
 * and DataId exposes id for IDataItem<int> under the Ignore flag.
 */
using jalriNor.Datas.Sqlites.Orm.Attributes;

namespace jalriNor.Excel
{

	[System.Serializable]
	public class Fast : global::jalriNor.Datas.Sqlites.Orm.IDataItem<int>
	{

		[Column(IsPrimaryKey = true)]
		public int id;

		[Column(Upgrade = true)]
		public int fast_gold;

		[Column(Upgrade = true)]
		public int fast_diamond;

		public Fast()
		{
		}

		public override bool Equals(object obj)
		{
			return this.id.Equals(((Fast)obj).id);
		}

		[Column(Ignore = true)]
		public virtual int DataId
		{
			get { return this.id; }
			set { this.id = value; }
		}

	}

}
