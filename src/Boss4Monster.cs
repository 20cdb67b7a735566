/*
 * A boss enemy that copies its tuning values from the scene's BossLevel4 object and hands its
 * movement to a behavior object chosen by behaviorType: Boss4Small for Boss4_1 and Boss4_2, Boss4
 * otherwise. Its state is weakup or roll, and collisions while rolling force it back to weakup.
 * Both actionEnd and the level reset return it to weakup with the idle animation and reinitialise
 * the behavior.
 */
using UnityEngine;

public class Boss4Monster : Monster {

	public MonsterAnimationManger aniM;
	public STATE state;
	public enum STATE{
		weakup,
		roll,
	}
	public Vector3 platformCenter;
	public BossLevel4 bl4;
	
	public float weakTime = 1f;
	public float attackInterval = 5f;
	public float attackTime = 4f;
	public int rollSpeed = 8;
	public float idleTime = 2f;

	public override void Start ()
	{
		type = Evtador.Event.ItemType.monster;
	
		// These are static level-wide events, so this boss's reset and saveMe run whenever they
		// fire.
		BaseAttribute<LevelAttribute>.on_reset += reset;
		BaseAttribute<LevelAttribute>.on_saveMe += saveMe;
		position = gameObject.transform.position;
		player = Controller.instance.gameObject;
		
		aniM = GetComponent<MonsterAnimationManger>();
		// Looked up by the exact object name Bosslevel4; the lookup returns null if no such object
		// is active.
		bl4 = GameObject.Find("Bosslevel4").GetComponent<BossLevel4>();
		
		//値を取ってくる
		moveSpeed = bl4.moveSpeed;
		rollSpeed = bl4.rollSpeed;
		weakTime = bl4.weakTime;
		attackTime = bl4.attackTime;
		attackInterval = bl4.attackInterval;
		idleTime = bl4.idleTime;
		platformCenter = bl4.giftPoint.transform.position;
		
		aniM.play ("idle");
		state = STATE.weakup;
		
		//設定されているビベイビアーを初期化する。
		if(behaviorType == BehaviorType.Boss4_1 || behaviorType == BehaviorType.Boss4_2){
			behavior = new Boss4Small( this );	
		}else{
			behavior = new Boss4( this );
		}

	}
	
	public override void Update ()
	{
		base.Update ();
	}
	

	public void actionEnd(){
		//死亡判定
		if(GetComponent<HpScript>().currentHp <= 0){
			if(behaviorType == BehaviorType.Boss4_2){
				
				bl4.bossDied();
				
			}else if(behaviorType == BehaviorType.Boss4_1){
				
				bl4.BigBoss2Died(gameObject);
				
			}else if(behaviorType == BehaviorType.Boss4){
				
				bl4.BigBoss1Died(gameObject);
				
			}
			
			//ビヘイビアーを初期化する
			if(behavior != null){
				if(behaviorType == BehaviorType.Boss4_2 || behaviorType == BehaviorType.Boss4_1){
					(behavior as Boss4Small).initBehavior();	
				}else if(behaviorType == BehaviorType.Boss4){
					(behavior as Boss4).initBehavior();	
				}
			}
			
			state = STATE.weakup;
			aniM.play("idle");
		}
		
	}
	
	public override void onTriggerEnter( Collider other )
	{
		base.onTriggerEnter( other );
		
		// 削りに引っかかったなら
		if( other.gameObject.tag == "trimming" && state == STATE.roll){
			state = STATE.weakup;
		}
		
		// ボス同士がぶつかったら
		if( other.gameObject.tag == "boss" && state == STATE.roll){
			state = STATE.weakup;
		}
	}
	
	public override void reset(){
		// On reset, the two smaller variants are hidden, while the main boss uses the base monster
		// reset.
		if(behaviorType == BehaviorType.Boss4_2 || behaviorType == BehaviorType.Boss4_1){
			gameObject.SetActiveRecursively(false);
		}else if(behaviorType == BehaviorType.Boss4){
			base.reset();
		}
		//ビヘイビアーを初期化する
		if(behavior != null){
			if(behaviorType == BehaviorType.Boss4_2 || behaviorType == BehaviorType.Boss4_1){
				(behavior as Boss4Small).initBehavior();	
			}else if(behaviorType == BehaviorType.Boss4){
				(behavior as Boss4).initBehavior();	
			}
		}
		
		state = STATE.weakup;
		aniM.play("idle");
	}
	
}
