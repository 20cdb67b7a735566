/*
 * A singleton that answers lookups against the tables of the mario.db SQLite file. Each query
 * creates the SqliteModel on first use, loads every row of a table with SelectAll, filters it in
 * memory with LINQ and returns the first row with the matching key. A missing row gives 0 for
 * numeric getters and null for record getters. The list getters also return null for an empty
 * table rather than an empty list.
 */
using UnityEngine;
using System.Collections.Generic;
using jalriNor.Excel;
using System.Linq;
using jalriNor.Datas.Sqlites.Orm;
using jalriNor.Unity;

public class Model : SingletonScript<Model>
{
	private SqliteModel model;
	private static Generator sGenerator;

	/// <summary>
	/// Shares the model field with the query methods, so whichever runs first creates the one
	/// instance.
	/// </summary>
	public SqliteModel dataModel
	{
		get
		{
			if (model == null)
				model = new SqliteModel();
			return model;
		}
	}
	
	#region 数值表
	/// <summary>
	/// Example: getAttackById(5) with no MonsterData row of id 5 returns 0.
	/// </summary>
	public float getAttackById(int id)
	{
		if (model == null)
			initModel();
		float value = 0;
		var list = model.SelectAll<MonsterData>().Where(MonsterData => MonsterData.id == id).ToList();
		if (list.Count != 0)
		{
			value = list[0].mon_atk;
		}
		return value;
	}

	public MonsterData getMonsterById(int id)
	{
		if (model == null)
			initModel();
		var list = model.SelectAll<MonsterData>().Where(MonsterData => MonsterData.id == id).ToList();
		if (list.Count != 0)
		{
			return list[0];
		}
		return null;
	}
	void initModel()
	{
		model = new SqliteModel();
	}
	/// <summary>
	/// Returns the health column of the Level row whose id equals lv, or 0 when there is none.
	/// </summary>
	public int getLvHp(int lv)//添加查数值表方法
	{
		if (model == null)
			initModel();
		int hp = 0;
		var list = model.SelectAll<Level>().Where(Level => Level.id == lv).ToList();
		if (list.Count != 0)
		{
			hp = list[0].health;
		}
		return hp;
	}
	public Level getLv(int lv)
	{
		if (model == null)
			initModel();
		var list = model.SelectAll<Level>().Where(Level => Level.id == lv).ToList();
		if (list.Count != 0)
		{
			return list[0];
		}
		return null;
	}
	public System.Collections.Generic.List<Level> getLvs()
	{
		if (model == null)
			initModel();
		// The always-true filter just copies every row into a new list.
		var list = model.SelectAll<Level>().Where(Level => true).ToList();
		if (list.Count != 0)
		{
			return list;
		}
		return null;
	}
	
	public string getPlayerText(string id)
	{
		if (model == null)
			initModel();
		var list = model.SelectAll<GameText>().Where(GameText => GameText.id == id).ToList();
		if (list.Count != 0)
		{
			return list[0].text;
		}
		return null;
	}
	
	public System.Collections.Generic.List<Shop> getShops()
	{
		if (model == null)
			initModel();
		var list = model.SelectAll<Shop>().Where(Shop => true).ToList();
		if (list.Count != 0)
		{
			return list;
		}
		return null;
	}
	public int getMissionTime(int missionId)//添加查数值表方法
	{
		if (model == null)
			initModel();
		int time = 0;
		var list = model.SelectAll<Mission>().Where(Mission => Mission.id == missionId).ToList();
		if (list.Count != 0)
		{
			time = list[0].time_limit;
		}
		return time;
	}

	public Mission getMission(int missionId)//添加查数值表方法
	{
		if (model == null)
			initModel();
		var list = model.SelectAll<Mission>().Where(Mission => Mission.id == missionId).ToList();
		if (list.Count != 0)
		{
			return list[0];
		}
		return null;
	}
	
	public System.Collections.Generic.List<Fast> getFastResult()
	{
		if (model == null)
			initModel();
		var list = model.SelectAll<Fast>().Where(Fast => true).ToList();
		if (list.Count != 0)
		{
			return list;
		}
		return null;
	}
	
	public System.Collections.Generic.List<ScreenName> getNames()
	{
		if (model == null)
			initModel();
		var list = model.SelectAll<ScreenName>().Where(ScreenName => true).ToList(); ;
		if (list.Count != 0)
		{
			return list;
		}
		return null;
	}
	
	/// <summary>
	/// Opens the database at start-up and reads the Level table; the loop body is empty, so nothing
	/// else is done with the rows.
	/// </summary>
	void Start()
	{
		if (model == null)
			initModel();
		List<Level> lv = model.SelectAll<Level>();
		var mylist = model.SelectAll<Level>();
		var list = mylist.Where(level => true);
		for (int i = 0; i < lv.Count; i++)
		{

		}
	}

	#endregion

	public class SqliteModel : SqliteOrmModel
	{
		protected override string GetDbName()
		{
			return "mario.db";
		}

		/// <summary>
		/// The generator is static, so every SqliteModel instance gets the same MarioGenerator.
		/// </summary>
		protected override Generator NewGenerator()
		{
			if (sGenerator == null)
				sGenerator = new MarioGenerator();
			return sGenerator;
		}
	}
}
