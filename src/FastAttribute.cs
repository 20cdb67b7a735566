/*
 * Tracks one fast-mode run through eight numbered levels, holding hp, coins, completed count and
 * the pool of unplayed levels. stateChange takes game events and sends them to addCoin, died, win
 * or addBullet. On each level scene load, OnLevelWasLoaded takes that level out of the pool. Each
 * win counts a completion, then loads a random level still in the pool, or shows the result screen
 * once the pool is empty. restart refills the pool and goes back to loading.
 */
using System;
using UnityEngine;

using Evtador;
using jalriNor.Unity;
using Evtador.Event;

/// <summary>
/// 快速测试模式数据
/// </summary>
public class FastAttribute : BaseAttribute<FastAttribute> 
{
	/// <summary>
	/// 当前关卡中获得的硬币数量,
	/// </summary>
	private int currentLevelCoinCount;
	
	/// <summary>
	/// 用于控制提示剩余血量时的指数
	/// </summary>
	public int saveMeExponent;
	
	/// <summary>
	/// 玩通过的关卡数
	/// </summary>
	public int completeLevelCount;
	
	//关卡包含的关卡
	private int[] lefts = {1 , 2 , 3 , 4 , 5  , 6 , 7 , 8 };
	
	/// <summary>
	/// Index of the last unplayed level in lefts: 7 means all eight remain, and -1 means none are
	/// left.
	/// </summary>
	public int currentCount = 7;
	
	/**
	 * @override
	 */
	public override void Awake()
	{
		base.Awake();
		//　初始化血量等
		init();
		completeLevelCount = 0;
	}

	/**
	 * @override
	 */
	public override void init()
	{
		base.init();
		hp = 1;
		saveMeExponent = 1;
	}
	
	/**
	 * @override
	 */
	public override void reset()
	{
		//重置FastReset中的静态事件
		FastReset.reset();
		// Removes only the coins earned in this level, so a retry does not count them twice while
		// coins from earlier levels stay.
		obtainedCoin -= currentLevelCoinCount;
		currentLevelCoinCount = 0;
		isPlaying = true;
		isPaused = false;
		bulletCount = 0;
		needRefresh = true;
	}
	
	/**
	* 重新开始
	*/
	public void restart()
	{
		saveMeExponent = 1;
		obtainedCoin  = 0;
		currentLevelCoinCount = 0;
		currentCount = 7;
		bulletCount = 0;
		completeLevelCount = 0;
		isPlaying = true;
		isPaused = false;
		
			for(int i = 1 ; i <=8 ; i++)
			{
				lefts[i-1] = i;
			}
			
		//快速模式返回loading
		UIHandler.loadFast();
	}
	
	/**
	* 加载下一关
	*/
	public void loadFast()
	{
		UIHandler.loadFast();
	}
	
	/**
	 * @override
	 */
	public override void addCoin(int count)
	{
		// Only a count of exactly 1 is added; any other count is ignored.
		if(count > 0 && count == 1)
		{
			obtainedCoin += count;
			currentLevelCoinCount += count;
			needRefresh = true;
		}
	}
	
	
	public void OnLevelWasLoaded(int level)
	{
		//清空事件
		FastReset.init();
		// MainUI or Tutorial1 ends fast mode by destroying this object, while Loading leaves the
		// run state untouched.
		if(Application.loadedLevelName.CompareTo("MainUI") == 0 || Application.loadedLevelName.CompareTo("Tutorial1") == 0)
		{
			Destroy(gameObject);
			return;
		}
		else if(Application.loadedLevelName.CompareTo("Loading") == 0)
		{
			return;
		}
		currentLevelCoinCount = 0;
		needRefresh = true;
		
        // The scene name is read as four characters plus a number, e.g. "Fast5" gives 5; int.Parse
        // throws if the rest is not numeric.
        string str = Application.loadedLevelName.Substring(4);
        int value = int.Parse(str);
		
		// Swaps the loaded level out of the active part of the pool, e.g. with {1..8} and
		// currentCount 7, loading Fast3 gives {1,2,8,4,5,6,7,3}, then currentCount becomes 6.
		int max = lefts[currentCount];
		lefts[currentCount] = value;
		
		for(int i = 0 ; i < currentCount+1 ; i++)
		{
			if(lefts[i] == value)
			{
				lefts[i] = max;
				break;
			}
		}
		
		--currentCount;
		isPlaying = true;
	}
	
	private void loadNext()
	{
		//记入完成量,即胜利计数
		addComplete();
		
		//测试模式结束
		if(-1 == currentCount)
		{
			SingletonObject<UIMangerForFast>.instance.fastResult();
			return;
		}
		//加载下一关
		int position = UnityEngine.Random.Range(0 , currentCount + 1);
		UIHandler.loadLevel("Fast" + lefts[position]);
	}
	
	private void addComplete()
	{
		completeLevelCount++;
	}
	
	public void stateChange(params object[] values)
	{
		if(values[0] is eventType)
		{
			eventType type = (eventType)values[0];
			switch(type)
			{
			case eventType.addGold:
				if(values.Length == 2 && values[1] is int)
				{
					addCoin((int)values[1]);
				}
				break;
			case eventType.hitSea:
				died();
				break;
			case eventType.GhostCatch:
				died();
				break;
			case eventType.levelEnd:
				win();
				break;
			case eventType.addBullet:
				addBullet((int)values[1]);
				break;
			}
		}
	}
	
	/**
	 * @override
	 */
	public override void died()
	{
		// Deaths are ignored while no level is being played.
		if(!isPlaying)
		{
			return;
		}
		
		base.died();
		
		// Opens the save-me screen after a death.
		SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_SAVEME);
	}
	
	/**
	 * @override
	 */
	public override void win()
	{
		base.win();
		loadNext();
	}
	
	/**
	 * @override
	 */
	public override void refreshUI()
	{
		base.refreshUI();
		// Sends the run's total coins to the fast-mode UI.
		SingletonObject<UIMangerForFast>.instance.refreshCoin(obtainedCoin);
	}
}
