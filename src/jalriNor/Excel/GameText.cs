/*
 * A text row: id is the primary key and text is flagged Upgrade. Equals compares id alone, and
 * DataId is an Ignore-marked alias of id.
 */
using jalriNor.Datas.Sqlites.Orm.Attributes;

namespace jalriNor.Excel
{

	[System.Serializable]
	public class GameText : global::jalriNor.Datas.Sqlites.Orm.IDataItem<string>
	{

		[Column(IsPrimaryKey = true)]
		public string id;

		[Column(Upgrade = true)]
		public string text;

		public GameText()
		{
		}

		public override bool Equals(object obj)
		{
			return this.id.Equals(((GameText)obj).id);
		}

		[Column(Ignore = true)]
		public virtual string DataId
		{
			get { return this.id; }
			set { this.id = value; }
		}

	}

}
