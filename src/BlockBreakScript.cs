/*
 * A breakable block. A player hit or a direct hit call plays a shared blast effect, spawns one
 * gold reward slightly above the block and deactivates it. A level or fast reset reactivates the
 * block and destroys the last reward.
 */
using UnityEngine;
using Evtador.Event;

public class BlockBreakScript : ItemBaseScript
{
	public GameObject blast;
	private GameObject reward;
	private GameObject blockBreak;
	private bool isDestroy;
	private GameObject re;
	
	protected override void init()
	{
		type = ItemType.platform;
		LevelAttribute.on_reset += reset;
		FastReset.on_reset += reset;
		loadShadow();
		loadGift();
	}
	
	void loadShadow()
	{
		GameObject s = Resources.Load("prefab/yinying2")as GameObject;
		RaycastHit info;
		if (s != null && Physics.Raycast(gameObject.transform.position, Vector3.down, out info, 100))
		{
			GameObject s1 = Instantiate(s)as GameObject;
			s1.transform.parent = transform;
			s1.transform.position = info.point + new Vector3(0, 0.2f, 0);
		}
	}
	
	void loadGift()
	{
		if (reward == null)
		{
			reward = Resources.Load("prefab/GoldGift") as GameObject;
		}
	}
	
	public void OnDestroy()
	{
		LevelAttribute.on_reset -= reset;
		FastReset.on_reset -= reset;
	}
	
	protected override void hitPlayer(Collision c)
	{
		// Breaks only when the first contact normal's y exceeds 0.5, that is, when it lies within
		// 60 degrees of straight up.
		if (c.contacts[0].normal.y > 0.5f)
		{
			playBlast();
			createReward();
			gameObject.SetActiveRecursively(false);
			isDestroy = true;
		}
	}
	
	public override void hit()
	{
		base.hit();
		playBlast();
		createReward();
		gameObject.SetActiveRecursively(false);
		isDestroy = true;
	}
	
	private void createReward()
	{
		if (reward != null)
		{
			re = (GameObject)Instantiate(reward);
			re.transform.position = transform.position + new Vector3(0, 0.2f, 0);
			re.GetComponent<GiftScript>().getGift();
		}
	}
	
	private void playBlast()
	{
		// The blast object is created once and replayed at the block's position on each break.
		if (blockBreak == null)
		{
			blockBreak = (GameObject)Instantiate(blast);
		}
		SingletonObject<SoundManager>.instance.PlayingSound("BlockBreak");
		blockBreak.GetComponent<BreakScript>().play(transform.position);
	}

	/// <summary>
	/// re holds only the most recent reward, so only that one is destroyed here.
	/// </summary>
	private void reset()
	{
		if (isDestroy)
		{
			gameObject.SetActiveRecursively(true);
		}
		if (re != null)
		{
			Destroy(re);
		}
	}
}
