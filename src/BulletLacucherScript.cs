/*
 * A launcher that fires one bullet every delayTime seconds, reusing bullets handed back through
 * recycle before it makes new ones.
 */
using System.Collections.Generic;
using UnityEngine;
using Evtador.Event;

public class BulletLacucherScript : MonoBehaviour
{
	public float durationOfBullet = 2f;
	public float delayTime = 2f;
	public GameObject bullet;
	private float time = 0;
	private bool isShootReady = false;
	Vector3 initedScale;
	
	/* 子弹池*/
	List<GameObject> bullets;
	
	/*是否需要阴影*/
	public bool isNeedShadow;
	
	// Use this for initialization
	void Start()
	{
		initedScale = transform.localScale;
		bullets = new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update()
	{
		if (!isShootReady)
		{
			time += Time.deltaTime;
			// Example: with delayTime 2 the counter passes 2 after about two seconds, fires once
			// and restarts from zero.
			if (time > delayTime)
			{
				isShootReady = true;
				time = 0;
			}
		}
		if (isShootReady)
		{
			shoot();
			isShootReady=false;
		}
	}
	
	/**
     * 子弹回收
     */
	public void recycle(GameObject bullet)
	{
		// bullets is created in Start, so a bullet returned before then is not pooled.
		if (bullets != null)
		{
			bullets.Add(bullet);
			bullet.active = false;
		}
	}

	private void shoot()
	{
		// Any running tween is stopped and the scale restored first, so the launch action starts
		// from the original scale.
		iTween.Stop(gameObject);
		transform.localScale = initedScale;
		ActionTools.BulletLaucherAction(gameObject);
		
		if (bullet != null)
		{
			GameObject b = bullets.Count == 0?(GameObject)Instantiate(bullet):bullets[0];
			if (bullets.Count != 0)
			{
				bullets.RemoveAt(0);
			}
			b.transform.forward = transform.forward;
			BulletScript bs = b.GetComponent<BulletScript>();
			bs.setDuration(durationOfBullet);
			bs.setMother(this);
			bs.isNeedShadow = isNeedShadow;
			b.transform.position = transform.position + new Vector3(0, 0.0f, 0);
			bs.reset();
		}
	}
}
