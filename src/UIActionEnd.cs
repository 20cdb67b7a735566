/*
 * Runs one follow-up step on a UI effect object each time ActionEnd is called, chosen by
 * next_action, which one of the set* methods stores beforehand together with target_position or
 * isNoCost. Every handler except MoveTo hides the object and resets next_action to nothing, so a
 * repeated ActionEnd call does nothing. MoveTo instead queues disappear, which gives a two-stage
 * move-then-hide sequence.
 */
using UnityEngine;
using System;
using jalriNor.Unity;
using Evtador.Event;

public class UIActionEnd : MonoBehaviour {

	public enum NEXT_ACTION
	{
		continue_moveto,
		target_scale, 			//改变某控件的大小
		disappear,
		loadlevel,
		addStar,
		addAttack,
		addHealth,
		nothing ,
	}

	private Vector3 target_position;
	private GameObject target;
	/// <summary>
	/// Awake replaces this default, so the object stays idle until a setter is called.
	/// </summary>
	public NEXT_ACTION next_action = NEXT_ACTION.disappear;			//下一个动作
	private bool isNoCost = true;

	public void  Awake ()
	{
		next_action = NEXT_ACTION.nothing;				//开始默认不执行任何操作
	}
	
	public void ActionEnd ()
	{
		switch (next_action)
		{
		case NEXT_ACTION.continue_moveto :
			{
				MoveTo();
			}
			break;
		case NEXT_ACTION.target_scale :
			{
				Scale();
			}
			break;
		case NEXT_ACTION.disappear:
			{
				Disappear();
			}
			break;
		case NEXT_ACTION.loadlevel :
			{
				LoadLevel();
			}
			break;
		case NEXT_ACTION.addStar :
			{
				AddStar();	
			}
			break;
		case NEXT_ACTION.addAttack :
			{
				AddAttack();
			}
			break;
		case NEXT_ACTION.addHealth :
			{
				AddHealth();
			}
			break;
		case NEXT_ACTION.nothing :
			{
			}
			break;
		}
	}

	private void AddHealth()
	{
		// Applies the potion through the shared attribute singleton, then hides this object and
		// returns to idle.
		SingletonScript<SingletonAttribute>.Instance.usePotion(GameAttribute.PotionType.health,isNoCost);
		gameObject.SetActiveRecursively(false);
		next_action = NEXT_ACTION.nothing;
	}

	private void AddAttack()
	{
		SingletonScript<SingletonAttribute>.Instance.usePotion(GameAttribute.PotionType.attack,isNoCost);
		gameObject.SetActiveRecursively(false);
		next_action = NEXT_ACTION.nothing;
	}

	private void AddStar()
	{
		SingletonScript<SingletonAttribute>.Instance.stateChange(eventType.hitStar);
		gameObject.SetActiveRecursively(false);
		next_action = NEXT_ACTION.nothing;
	}

	private void LoadLevel()
	{
		SingletonObject<UIManagerForMain>.instance.showLoadingStart();
		DoodlePlatform.HideFeatureview();
		DoodlePlatform.HideAds();
		// The overlay, feature view and ads are handled first, and only then does the async load
		// of the "Loading" scene start.
		Application.LoadLevelAsync("Loading");
		gameObject.SetActiveRecursively(false);
		next_action = NEXT_ACTION.nothing;
	}
	
	/**
		消失
	*/
	void Disappear ()
	{
		gameObject.SetActiveRecursively(false);
		next_action = NEXT_ACTION.nothing;
	}
	
	/**
		大小变换
	*/
	void Scale ()
	{	
		next_action = NEXT_ACTION.nothing;
	}
	
	/**
		移动
	*/
	void MoveTo ()
	{
		// Reuses this object's own TweenPosition and restarts it from the current world position
		// toward target_position over a random 0.7 to 0.9 seconds. Queuing disappear means the
		// next ActionEnd hides the object.
		TweenPosition tp = GetComponent<TweenPosition>();
		tp.worldSpace = true;
		tp.from = transform.position;
		tp.to = target_position;
		tp.duration = UnityEngine.Random.Range(0.7f,0.9f);
		tp.SetEase(UITweener.Ease.InQuad);
		tp.ResetToBeginning();
		tp.enabled = true;
		
		setDisappearAction();
	}
	
	public void setMoveToAction(Vector3 position)
	{
		target_position = position;
		next_action = NEXT_ACTION.continue_moveto;
	}
	
	public void setScaleAction(GameObject target)
	{
		this.target = target;
		next_action = NEXT_ACTION.target_scale;
	}
	
	public void setDisappearAction()
	{
		next_action = NEXT_ACTION.disappear;
	}
	
	public void setLoadLevel()
	{
		next_action = NEXT_ACTION.loadlevel;
	}
	
	public void setAddStar()
	{
		next_action = NEXT_ACTION.addStar;
	}
	
	public void setAddAttack( bool isNoCost)
	{
		next_action = NEXT_ACTION.addAttack;
		this.isNoCost = isNoCost;
	}
	
	/// <summary>
	/// The argument is stored unchanged in isNoCost, the flag that AddHealth later passes to
	/// usePotion.
	/// </summary>
	public void setAddHealth(bool isCost)
	{
		next_action = NEXT_ACTION.addHealth;
		this.isNoCost = isCost;
	}
}
