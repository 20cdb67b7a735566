/*
 * Plays short fly-to animations on the action panel's prebuilt icons: coin and gem bursts, the
 * energy, star, attack and health icons, and the level-up texts. initUI runs on each enable and
 * looks up only the objects the current level type uses, so only the matching Start* methods have
 * their objects set. Every Start* method first passes through checkPanelState, which holds all
 * effects back until the panel has finished stretching. Each effect positions an icon, restarts
 * its tweens and tells the icon's UIActionEnd what to do next, such as moving on to a target or
 * applying a potion, so the icon finishes the sequence by itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using jalriNor.Unity;
using Evtador.Event;

public class UIActionManger : SingletonObject<UIActionManger> {
	
	/// <summary>
	/// Size of the coin and gem arrays. A count passed to StartCoinAction or StartGemAction must
	/// not exceed it, because the coroutines index the arrays from 0 up to count minus one.
	/// </summary>
	private static int Action_Count = 12;
	
	private GameObject action_root;
	
	private GameObject action_gem_root;			//宝石
	private GameObject[] action_gems; 
	
	private GameObject action_coin_root;		//金币
	private GameObject[] action_coins;
	
	private GameObject action_energy_root;		//电池
	private GameObject bomb_loop;				//炸弹动作
	
	private GameObject action_star_root;		//星星
	
	private GameObject action_attack_root;		//攻击
	private GameObject action_health_root;		//生命
	
	private GameObject action_attack_2d_root;		//攻击2d
	private GameObject action_health_2d_root;		//生命2d
	
	private UILabel action_levelup_health_text;
	private UILabel action_levelup_attack_text;
	
	private bool isReady = false;

	// Use this for initialization
	void Start () {	
	}

	/// <summary>
	/// Number of icons in the current burst; each StartCoinAction or StartGemAction call replaces
	/// it with its count argument.
	/// </summary>
	private int coinActionCount = 6;
	private int gemActionCount = 6;

	public void OnEnable()
	{
		initUI();
	}
	
	public void initUI()
	{
		// Only main levels get the energy, bomb and level-up objects, and only normal levels get
		// the star, attack and health icons. Coins and gems are set up for all three level types.
		if( LevelTag.instance.lType == LevelTag.LTYPE.main)
		{
			initEnergyActionUI();
			initGemCoinActionUI();
			initBombActionUI();
			initLevelUpAction();
		}
		else if (LevelTag.instance.lType == LevelTag.LTYPE.normal)
		{
			initStarActionUI();
			initAttackActionUI();
			initHealthActionUI();
			initAttack2dActionUI();
			initHealth2dActionUI();
			initGemCoinActionUI();
		}
		else if(LevelTag.instance.lType == LevelTag.LTYPE.fast)
		{
			initGemCoinActionUI();	
		}
		// action_root is looked up for every level type, since checkPanelState and every Start
		// method use it.
		action_root = GameObject.Find("UI Root/Camera/Anchor/actionpanel");
	}
	
	void initAttack2dActionUI()
	{
		action_attack_2d_root = GameObject.Find("UI Root/Camera/Anchor/actionpanel/attack_icon_2d");
	}
	
	void initHealth2dActionUI()
	{
		action_health_2d_root = GameObject.Find("UI Root/Camera/Anchor/actionpanel/health_icon_2d");
	}
	
	void initAttackActionUI()
	{
		action_attack_root = GameObject.Find("UI Root/Camera/Anchor/actionpanel/attack_icon");
		// The attack, health and star icons start hidden, while the 2d variants are left in their
		// scene state.
		action_attack_root.active = false;
	}
	
	void initHealthActionUI()
	{
		action_health_root = GameObject.Find("UI Root/Camera/Anchor/actionpanel/health_icon");
		action_health_root.active = false;
	}

	void initStarActionUI()
	{
		action_star_root = GameObject.Find("UI Root/Camera/Anchor/actionpanel/star_icon");
		action_star_root.active = false;
	}
	
	void initBombActionUI()
	{
		bomb_loop = GameObject.Find("UI Root/Camera/Anchor/actionpanel/bomb");
	}
	
	void initEnergyActionUI()
	{
		action_energy_root = GameObject.Find("UI Root/Camera/Anchor/actionpanel/energy_icon");
	}
	
	void initGemCoinActionUI()
	{
		action_gem_root = GameObject.Find("UI Root/Camera/Anchor/actionpanel/gems");
		action_coin_root = GameObject.Find("UI Root/Camera/Anchor/actionpanel/coins");
		action_gems = new GameObject[Action_Count];
		action_coins = new GameObject[Action_Count];
		for (int i = 0; i < Action_Count; ++i)
		{
			// Children are found by 1-based names, so index 0 holds cion1 and gem1. Each one is
			// resized and centred on its root so that a burst starts from a single point.
			action_coins[i] = GameObject.Find("UI Root/Camera/Anchor/actionpanel/coins/cion" + (i+1));
			action_coins[i].GetComponent<UISprite>().SetDimensions(39, 38);
			action_coins[i].transform.localPosition = Vector3.zero;
			action_gems[i] = GameObject.Find("UI Root/Camera/Anchor/actionpanel/gems/gem" + (i+1));
			action_gems[i].GetComponent<UISprite>().SetDimensions(34, 33);
			action_gems[i].transform.localPosition = Vector3.zero;
		}
	}
	
	void initLevelUpAction()
	{
		action_levelup_attack_text = GameObject.Find("UI Root/Camera/Anchor/actionpanel/upgrade_atk_add_txt").GetComponent<UILabel>();
		action_levelup_health_text = GameObject.Find("UI Root/Camera/Anchor/actionpanel/upgrade_hp_add_txt").GetComponent<UILabel>();
	}
	
	private bool isInCoinAction;
	private Vector3 coinFrom, coinTo;
	public void StartCoinAction(int count, Vector3 from, Vector3 to)
	{
		// A restart during a burst stops the running coroutine by name, which works because it was
		// also started by name. It then puts all twelve coins back at the root centre with their
		// tweens off and hides the coin tree before the new burst begins.
		if (!checkPanelState()) return;
		if (isInCoinAction)
		{
			StopCoroutine("coinAction");
		}
		isInCoinAction = false;
		coinFrom = from;
		coinTo = to;
		coinActionCount = count;
		action_coin_root.transform.position = coinFrom;
		action_coin_root.SetActiveRecursively(false);
		for (int i = 0; i < Action_Count; i++)
		{
			action_coins[i].transform.localPosition = Vector3.zero;
			action_coins[i].GetComponent<TweenPosition>().enabled = false;
		}
		StartCoroutine("coinAction");
	}
	
	/// <summary>
	/// All coins are launched in the first frame; the single yield only ends the coroutine. Each
	/// coin gets a 0.1 second outward tween along its own sector plus a queued move to coinTo,
	/// which its UIActionEnd performs on its next ActionEnd and then follows with a hide.
	/// </summary>
	private IEnumerator coinAction()
	{
		isInCoinAction = true;
		action_root.active = true;
		action_coin_root.active = true;
		int count = 0;
		while (count < coinActionCount)
		{
			action_coins[count].active = true;
			TweenPosition t = action_coins[count].GetComponent<TweenPosition>(); 
			t.worldSpace = true;
			t.from = t.transform.position;
			t.to = t.transform.position + getRandomVector(coinActionCount, count+1);
			t.duration = 0.1f;
			t.SetEase(UITweener.Ease.OutQuad);
			t.ResetToBeginning();
			t.enabled = true;
			action_coins[count].GetComponent<UIActionEnd>().setMoveToAction(coinTo);
			count++;
		}
		
		yield return null;
	}
	
	private Vector3 getRandomVector(int allCount, int index)
	{
		// Splits the circle into allCount sectors and picks an angle inside sector index. The int
		// overload of Random.Range is used, so the angle is a whole degree with an exclusive
		// maximum. For example, allCount 6 and index 2 give a sector width of 360/6 = 60 and an
		// angle from 60 to 119. That angle rotates the x axis about z, and the result is scaled by
		// 0.15 to 0.26 world units.
		float f = UnityEngine.Random.Range(360/allCount*(index-1), (360/allCount)*index);
		Quaternion q = Quaternion.Euler(0, 0, f);
		return q * new Vector3(1, 0, 0) * UnityEngine.Random.Range(0.15f, 0.26f);
	}
	
	private void resetBomb(Vector3 position)
	{
		bomb_loop.active = true;
		bomb_loop.transform.position = position;
		TweenScale ts = bomb_loop.GetComponent<TweenScale>();
		ts.enabled = true;
		ts.ResetToBeginning();
		TweenAlpha td = bomb_loop.GetComponent<TweenAlpha>();
		td.enabled = true;
		td.ResetToBeginning();
	}
	
	private bool isInGemAction;
	private Vector3 gemFrom, gemTo;
	/// <summary>
	/// Same flow as StartCoinAction, using the gem objects and gemAction.
	/// </summary>
	public void StartGemAction(int count, Vector3 from, Vector3 to)
	{
		if (!checkPanelState()) return;
		if (isInGemAction)
		{
			StopCoroutine("gemAction");
		}
		isInGemAction = false;
		gemFrom = from;
		gemTo = to;
		gemActionCount = count;
		action_gem_root.transform.position = gemFrom;
		action_gem_root.SetActiveRecursively(false);
		for (int i = 0; i < Action_Count; i++)
		{
			action_gems[i].transform.localPosition = Vector3.zero;
			action_gems[i].GetComponent<TweenPosition>().enabled = false;
		}
		StartCoroutine("gemAction");
	}
	
	/// <summary>
	/// Same as coinAction except for the slower 0.2 second burst.
	/// </summary>
	private IEnumerator gemAction()
	{
		isInGemAction = true;
		action_root.active = true;
		action_gem_root.active = true;
		int count = 0;
		while (count < gemActionCount)
		{
			action_gems[count].active = true;
			TweenPosition t = action_gems[count].GetComponent<TweenPosition>(); 
			t.worldSpace = true;
			t.from = t.transform.position;
			t.to = t.transform.position + getRandomVector(gemActionCount, count+1);
			t.duration = 0.2f;
			t.SetEase(UITweener.Ease.OutQuad);
			t.ResetToBeginning();
			t.enabled = true;
			action_gems[count].GetComponent<UIActionEnd>().setMoveToAction(gemTo);
			count++;
		}
		
		yield return null;
	}
	
	/// <summary>
	/// The energy icon flies from from to to while its scale tween restarts. setLoadLevel makes its
	/// UIActionEnd start loading the Loading scene when ActionEnd next runs.
	/// </summary>
	public void StartEnergyAction(Vector3 from, Vector3 to)
	{
		if (!checkPanelState()) return;
		action_energy_root.transform.position = from;
		action_root.active = true;
		action_energy_root.active = true;
		
		TweenPosition tp = action_energy_root.GetComponent<TweenPosition>();
		resetTweenposition(from, to, tp);
		
		TweenScale ts = action_energy_root.GetComponent<TweenScale>();
		resetTweenScale(ts);
		
		((UIActionEnd)action_energy_root.GetComponent<UIActionEnd>()).setLoadLevel();
	}
	
	public void StartStarAction(Vector3 from, Vector3 to)
	{
		if (!checkPanelState()) return;
		action_star_root.transform.position = from;
		action_star_root.active = true;
		action_root.active = true;
		
		TweenPosition tp = action_star_root.GetComponent<TweenPosition>();
		resetTweenposition(from, to, tp);
		
		TweenScale ts = action_star_root.GetComponent<TweenScale>();
		resetTweenScale(ts);
		
		((UIActionEnd)action_star_root.GetComponent<UIActionEnd>()).setAddStar();
	}
	
	/// <summary>
	/// The plain attack and health effects pass true as the isNoCost flag later given to usePotion,
	/// and the 2d variants pass false.
	/// </summary>
	public void StartAttackAction(Vector3 from, Vector3 to)
	{
		if (!checkPanelState()) return;
		action_attack_root.transform.position = from;
		action_attack_root.active = true;
		action_root.active = true;
		
		TweenPosition tp = action_attack_root.GetComponent<TweenPosition>();
		resetTweenposition(from, to, tp);
		
		TweenScale ts = action_attack_root.GetComponent<TweenScale>();
		resetTweenScale(ts);
		
		((UIActionEnd)action_attack_root.GetComponent<UIActionEnd>()).setAddAttack(true);
	}
	
	public void StartHealthAction(Vector3 from, Vector3 to)
	{
		if (!checkPanelState()) return;
		action_health_root.transform.position = from;
		action_health_root.active = true;
		action_root.active = true;
		
		TweenPosition tp = action_health_root.GetComponent<TweenPosition>();
		resetTweenposition(from, to, tp);
		
		TweenScale ts = action_health_root.GetComponent<TweenScale>();
		resetTweenScale(ts);
		
		((UIActionEnd)action_health_root.GetComponent<UIActionEnd>()).setAddHealth(true);
	}
	
	public void StartAttack2dAction(Vector3 from, Vector3 to)
	{
		if (!checkPanelState()) return;
		UIActionEnd uae = action_attack_2d_root.GetComponent<UIActionEnd>();
		// Ignores the request while a previous 2d attack effect is still pending, that is, while
		// its UIActionEnd has not yet returned to nothing. The non-2d versions restart without
		// this check.
		if (uae == null || uae.next_action != UIActionEnd.NEXT_ACTION.nothing) return;
		action_attack_2d_root.transform.position = from;
		action_attack_2d_root.active = true;
		action_root.active = true;
		
		TweenPosition tp = action_attack_2d_root.GetComponent<TweenPosition>();
		resetTweenposition(from, to, tp);
		
		TweenScale ts = action_attack_2d_root.GetComponent<TweenScale>();
		resetTweenScale(ts);
		
		uae.setAddAttack(false);
	}
	
	public void StartHealth2dAction(Vector3 from, Vector3 to)
	{
		if (!checkPanelState()) return;
		UIActionEnd uae2 = action_health_2d_root.GetComponent<UIActionEnd>();
		if (uae2 == null || uae2.next_action != UIActionEnd.NEXT_ACTION.nothing) return;
		action_health_2d_root.transform.position = from;
		action_health_2d_root.active = true;
		action_root.active = true;
		
		TweenPosition tp = action_health_2d_root.GetComponent<TweenPosition>();
		resetTweenposition(from, to, tp);
		
		TweenScale ts = action_health_2d_root.GetComponent<TweenScale>();
		resetTweenScale(ts);
		
		uae2.setAddHealth(false);
	}
	
	private bool checkPanelState()
	{	
		// The panel counts as ready only once its UIStretch is present and disabled. On that pass
		// it sets full alpha and deactivates the whole panel tree, so each effect later
		// reactivates only action_root and its own icon. With no UIStretch the panel never becomes
		// ready, and every Start method returns at once.
		if (!isReady)
		{
			UIStretch uiair = action_root.GetComponent<UIStretch>();
			if (uiair != null && !uiair.enabled)
			{
				isReady = true;
				action_root.GetComponent<UIPanel>().alpha = 1;
				action_root.SetActiveRecursively(false);
			}
		}
		return isReady;
	}
	
	/// <summary>
	/// Defaults for the icon effects are one second per tween, with InBack easing for scale and
	/// InCubic for position. ResetToBeginning runs before the tween is enabled so that a restart
	/// replays from its first frame.
	/// </summary>
	private static void resetTweenScale( TweenScale ts )
	{
		resetTweenScale(ts, UITweener.Ease.InBack);
	}
	
	private static void resetTweenScale( TweenScale ts, UITweener.Ease ease )
	{
		ts.duration = 1f;
		ts.SetEase(ease);
		ts.ResetToBeginning();
		ts.enabled = true;
	}
	
	
	private static void resetTweenposition(Vector3 from, Vector3 to, TweenPosition tp)
	{
		resetTweenposition(from, to, tp, UITweener.Ease.InCubic);
	}
	
	private static void resetTweenposition(Vector3 from, Vector3 to, TweenPosition tp, UITweener.Ease ease)
	{
		tp.worldSpace = true;
		tp.SetEase(ease);
		tp.from = from;
		tp.to = to;
		tp.duration = 1f;
		tp.ResetToBeginning();
		tp.enabled = true;
	}
	
	public void StartLevelUpAction(int health, int attack)
	{
		if (!checkPanelState()) return;
		
		action_root.active = true;
		
		// Each text shows its gain with a plus sign, so attack 5 gives "+5". Its position and
		// alpha tweens replay from their configured start values, which are not changed here.
		action_levelup_attack_text.text = "+" + attack;
		action_levelup_attack_text.gameObject.active = true;
		
		TweenPosition tpa = action_levelup_attack_text.GetComponent<TweenPosition>();
		tpa.ResetToBeginning();
		tpa.enabled = true;
		
		TweenAlpha tda = action_levelup_attack_text.GetComponent<TweenAlpha>();
		tda.ResetToBeginning();
		tda.enabled = true;
		
		action_levelup_health_text.text = "+" + health; 
		action_levelup_health_text.gameObject.active = true;
		
		TweenPosition tph = action_levelup_health_text.GetComponent<TweenPosition>();
		tph.ResetToBeginning();
		tph.enabled = true;
		
		TweenAlpha tdh = action_levelup_health_text.GetComponent<TweenAlpha>();
		tdh.ResetToBeginning();
		tdh.enabled = true;
	}
}
