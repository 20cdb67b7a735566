/*
 * A collectible coin that spins in place and casts a ground shadow. A collider tagged playerGold
 * starts UseAbsorb, which makes the coin hop and then chase that object every frame. The chase
 * lasts until hitPlayer spawns a coin burst, hides the coin and sets isCollected. reset is hooked
 * to both reset events in init and unhooked in OnDestroy. It stops the chase and restores the
 * start position and scale captured in init.
 */
using System.Collections;
using UnityEngine;
using Evtador.Event;

public class BigCion : ItemBaseScript
{
	GameObject coinEmitter;
	private GameObject emitter;
	private bool isCollected;
	private Vector3 firstPosition;
	private Vector3 locelSacle;
	private GameObject fx;
	private GameObject shadow;
	public float rotateSpeed = 100;
	private bool isInAction;
	
	protected override void init()
	{
		type = ItemType.gold;
		LevelAttribute.on_reset += reset;
		FastReset.on_reset += reset;
		firstPosition = gameObject.transform.localPosition;
		locelSacle = transform.localScale;
		loadShadow();
		loadEmitter();
	}
	
	void loadShadow()
	{
		GameObject s = Resources.Load("prefab/yinying")as GameObject;
		RaycastHit info;
		// The shadow exists only if a downward ray hits something within 10 units; it sits 0.2
		// above the hit point and, as a child, follows the coin's spin.
		if (s != null && Physics.Raycast(gameObject.transform.position, Vector3.down, out info, 10))
		{
			shadow = Instantiate(s)as GameObject;
			shadow.transform.parent = transform;
			shadow.transform.position = info.point + new Vector3(0, 0.2f, 0);
			shadow.transform.rotation = Quaternion.Euler(270f, transform.localEulerAngles.y, 0);
			shadow.transform.localScale = new Vector3(19, 19, 19);
		}
	}
	
	void loadEmitter()
	{
		if (coinEmitter == null)
		{
			coinEmitter = Resources.Load("prefab/giftGolds") as GameObject;
		}
	}
	
	public void OnDestroy()
	{
		LevelAttribute.on_reset -= reset;
		FastReset.on_reset -= reset;
	}
	
	private void initFX()
	{
		GameObject g = Resources.Load("fx/GoldFlicker", typeof(GameObject)) as GameObject;
		if (g != null)
		{
			fx = Instantiate(g)as GameObject;
			fx.transform.position = transform.position;
		}
		else
		{
			print("null....................................");
		}
	}
	
	void Update()
	{
		// Rotates at rotateSpeed degrees per second; 100 gives a full turn in 3.6 seconds.
		transform.Rotate(Vector3.up * Time.deltaTime * rotateSpeed);
	}
	
	public override void onTriggerEnter(Collider other)
	{
		base.onTriggerEnter(other);
		if (other.tag == "playerGold")
		{
			hit(other);
		}
		
		
	}
	
	protected override void hitPlayer(Collider other)
	{
		// A second hit before reset spawns no second burst.
		if (isCollected) return;
		if (coinEmitter != null)
		{
			GameObject e = Instantiate(coinEmitter)as GameObject;

			e.SetActiveRecursively(false);
			e.active = true;
			e.GetComponent<GiftCoins>().start(this.transform.position);

		}
		StopAllCoroutines();
		gameObject.SetActiveRecursively(false);
		if (fx != null)
		{
			fx.active = false;
		}
		isCollected = true;
	}
	
	protected void hit(Collider other)
	{
		// isInAction keeps a second trigger from starting another chase on top of the running one.
		if (!isInAction&&gameObject.active)
		{
			
			StartCoroutine(UseAbsorb(other.gameObject));
		}
	}
	
	public IEnumerator UseAbsorb(GameObject targetObj)
	{
		isInAction = true;
		if(shadow!=null)
		{
			shadow.active=false;
		}
		SphereCollider sc = GetComponent<SphereCollider>();
		if (sc != null)
		{
			sc.enabled = false;
		}
		// Example: with the target straight above, diffP is (0,2,0) and the angle is 0, so phase
		// one rises 15*0.2 = 3 units and phase two moves along -(up+down), which is zero. With the
		// target level at (1,0,0), the angle is 90, so phase one is skipped and phase two moves 2
		// units away and 2 up.
		Vector3 diffP = targetObj.transform.position - transform.position;
		float angle = Vector3.Angle(diffP, Vector3.up);
		Vector3 normalDiff = diffP.normalized;
		float time = 0.2f;
		if (angle < 30) 
		{
			diffP.y = 0;
			while (time > 0)
			{
				time -= Time.deltaTime;
				transform.Translate(normalDiff*Time.deltaTime*15f,Space.World);
				yield return 0;
			}
		}
		time = 0.2f;
		while(time>0)
		{
			time-=Time.deltaTime;
			transform.Translate(-(normalDiff + Vector3.down)*Time.deltaTime*10,Space.World);
			yield return 0;
		}
		if (sc != null)
		{
			sc.enabled = true;
		}
		// Endless chase; StopAllCoroutines in hitPlayer or reset ends it.
		while (true)
		{
			transform.position = Vector3.MoveTowards(transform.position,targetObj.transform.position,Controller.instance.MaxSpeedMove*Time.smoothDeltaTime*3);
			yield return 0;
		}
	}
	
	public void reset()
	{
		StopAllCoroutines();
		SphereCollider sc = GetComponent<SphereCollider>();
		if (sc != null)
		{
			sc.enabled = true;
		}
		if (isCollected || isInAction)
		{
			isInAction = false;
			rotateSpeed = 100;
			transform.localPosition = firstPosition;
			transform.localScale = locelSacle;
			isCollected = false;
			gameObject.SetActiveRecursively(true);
		}
		gameObject.transform.localRotation = new Quaternion();
		if (fx != null)
		{
			fx.active = true;
		}
	}
}
