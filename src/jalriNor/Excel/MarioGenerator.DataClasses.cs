/*
 * Row classes for the SQLite tables read by Model, and the MarioGenerator that SqliteModel hands
 * to the ORM. Each row class marks one field as its primary key and flags its other stored fields
 * with Upgrade. It exposes the key again through a DataId property marked Ignore. Equality
 * compares keys only.
 */
using System.Collections.Generic;
using UnityEngine;
using jalriNor.Datas.Sqlites.Orm;
using jalriNor.Datas.Sqlites.Orm.Attributes;
using jalriNor.Excel;

namespace jalriNor.Excel
{
	public partial class MarioGenerator : global::jalriNor.Datas.Sqlites.Orm.Generator
	{
		public override List<GenerateInfo> GetGenerateInfos()
		{
			// No generate infos are supplied; the result is null.
			return null;
		}

		/// <summary>
		/// Declared virtual rather than override, and it returns a fixed 3.
		/// </summary>
		public virtual int GetVersion()
		{
			return 3;
		}
	}
}

// - Generated Data Classes -

namespace jalriNor.Excel
{
	/// <summary>
	/// Keyed by a string id, with a single float value.
	/// </summary>
	[System.Serializable]
	public class Implicit : global::jalriNor.Datas.Sqlites.Orm.IDataItem<string>
	{

		[Column(IsPrimaryKey = true)]
		public string id;

		[Column(Upgrade = true)]
		public float value;

		public Implicit()
		{
		}

		/// <summary>
		/// Equals casts obj directly, so a non-Implicit argument throws InvalidCastException, and a
		/// null obj or id throws NullReferenceException; the other row classes behave the same way.
		/// </summary>
		public override bool Equals(object obj)
		{
			return this.id.Equals(((Implicit)obj).id);
		}

		[Column(Ignore = true)]
		public virtual string DataId
		{
			get { return this.id; }
			set { this.id = value; }
		}

	}

}
namespace jalriNor.Excel
{

	[System.Serializable]
	public class Level : global::jalriNor.Datas.Sqlites.Orm.IDataItem<int>
	{

		[Column(IsPrimaryKey = true)]
		public int id;

		/// <summary>
		/// Model.getLvHp returns this column for a level id, or 0 when the row is missing.
		/// </summary>
		[Column(Upgrade = true)]
		public int health;

		[Column(Upgrade = true)]
		public int attack;

		[Column(Upgrade = true)]
		public int exp;

		public Level()
		{
		}

		public override bool Equals(object obj)
		{
			return this.id.Equals(((Level)obj).id);
		}

		[Column(Ignore = true)]
		public virtual int DataId
		{
			get { return this.id; }
			set { this.id = value; }
		}

	}

}
namespace jalriNor.Excel
{

	[System.Serializable]
	public class Mission : global::jalriNor.Datas.Sqlites.Orm.IDataItem<int>
	{

		[Column(IsPrimaryKey = true)]
		public int id;

		/// <summary>
		/// Model.getMissionTime returns this value for a mission id.
		/// </summary>
		[Column(Upgrade = true)]
		public int time_limit;

		[Column(Upgrade = true)]
		public int mission_gold;

		[Column(Upgrade = true)]
		public int mission_EXP;

		public Mission()
		{
		}

		public override bool Equals(object obj)
		{
			return this.id.Equals(((Mission)obj).id);
		}

		[Column(Ignore = true)]
		public virtual int DataId
		{
			get { return this.id; }
			set { this.id = value; }
		}

	}

}
namespace jalriNor.Excel
{

	[System.Serializable]
	public class MonsterData : global::jalriNor.Datas.Sqlites.Orm.IDataItem<int>
	{

		[Column(IsPrimaryKey = true)]
		public int id;

		[Column(Upgrade = true)]
		public string name;

		[Column(Upgrade = true)]
		public int mon_hp;

		/// <summary>
		/// Model.getAttackById reads this column and returns it as a float.
		/// </summary>
		[Column(Upgrade = true)]
		public int mon_atk;

		[Column(Upgrade = true)]
		public int mon_gold;

		public MonsterData()
		{
		}

		public override bool Equals(object obj)
		{
			return this.id.Equals(((MonsterData)obj).id);
		}

		[Column(Ignore = true)]
		public virtual int DataId
		{
			get { return this.id; }
			set { this.id = value; }
		}

	}

}
namespace jalriNor.Excel
{

	[System.Serializable]
	public class ScreenName : global::jalriNor.Datas.Sqlites.Orm.IDataItem<string>
	{

		/// <summary>
		/// The name itself is the key and the table stores no other column; Model.getNames lists
		/// every row.
		/// </summary>
		[Column(IsPrimaryKey = true)]
		public string name;

		public ScreenName()
		{
		}

		public override bool Equals(object obj)
		{
			return this.name.Equals(((ScreenName)obj).name);
		}

		[Column(Ignore = true)]
		public virtual string DataId
		{
			get { return this.name; }
			set { this.name = value; }
		}

	}

}
namespace jalriNor.Excel
{

	[System.Serializable]
	public class Shop : global::jalriNor.Datas.Sqlites.Orm.IDataItem<int>
	{

		[Column(IsPrimaryKey = true)]
		public int id;

		/// <summary>
		/// Model.getShops returns all rows without sorting them by list_order.
		/// </summary>
		[Column(Upgrade = true)]
		public int item_type;

		[Column(Upgrade = true)]
		public int count;

		[Column(Upgrade = true)]
		public int price;

		[Column(Upgrade = true)]
		public int price_type;

		[Column(Upgrade = true)]
		public string desc;

		[Column(Upgrade = true)]
		public int list_order;

		[Column(Upgrade = true)]
		public int ifdelect;

		public Shop()
		{
		}

		public override bool Equals(object obj)
		{
			return this.id.Equals(((Shop)obj).id);
		}

		[Column(Ignore = true)]
		public virtual int DataId
		{
			get { return this.id; }
			set { this.id = value; }
		}

	}

}
namespace jalriNor.Excel
{

	[System.Serializable]
	public class Trap : global::jalriNor.Datas.Sqlites.Orm.IDataItem<int>
	{

		/// <summary>
		/// Keyed by an int id, with a name and a float damage_hp.
		/// </summary>
		[Column(IsPrimaryKey = true)]
		public int id;

		[Column(Upgrade = true)]
		public string trap_name;

		[Column(Upgrade = true)]
		public float damage_hp;

		public Trap()
		{
		}

		public override bool Equals(object obj)
		{
			return this.id.Equals(((Trap)obj).id);
		}

		[Column(Ignore = true)]
		public virtual int DataId
		{
			get { return this.id; }
			set { this.id = value; }
		}

	}

}
