/*
 * Moves a player character through a CharacterController from joystick or keyboard input. It
 * handles ground and air gravity, first, second and forced jumps, knockback and blinking
 * invincibility when hurt, sinking into water and shooting at nearby targets. Awake finds the UI
 * controls and Start loads effects and subscribes to events; WaitStart then launches UpdateAction,
 * which each frame fills moveDir and the isP* input flags before MoveForward applies gravity,
 * jumps, animation and the move. Input methods rewrite moveDir.x and z but preserve y, which the
 * gravity and jump code owns. A yaw set through setAngle rotates input so "forward" follows the
 * level's current heading.
 */
using jalriNor.Unity;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Evtador.Event;
using LitJson;

public class Controller : MonoBehaviour
{

	public enum attack_type
	{
		normal,
		boss
	}

	private float speedMove;	 		
	public float MaxSpeedMove = 5f;	
	public GameObject bullet;	
	public GameObject head;		
	/// <summary>
	/// Target speed that speedMove eases toward. joyInput sets it to MaxSpeedMove, to MaxSpeedMove
	/// * lowSpeedRatio for a small stick push, or to zero while the attack animation plays.
	/// </summary>
	private float variableMaxSpeed;		
	/// <summary>
	/// With the defaults, a stick deflection of 0.2 is not above lowSpeedJoyRatio 0.3, so the
	/// target speed becomes 5 * 0.5 = 2.5.
	/// </summary>
	private float lowSpeedRatio = 0.5f;
	public float lowSpeedJoyRatio = 0.3f;//摇杆速度降低的比例 
	public float SpeedDamp = 5f;
	/// <summary>
	/// Scales horizontal movement in the air once FitAngle has seen the snapped direction change
	/// since takeoff, setting isNeedSlowDown.
	/// </summary>
	private float jumpMoveDamping = 0.7f;
	/// <summary>
	/// Cleared by flushTheToilet and set again by liftABan. While false, UpdateAction skips both
	/// input and MoveForward, so no gravity is applied either.
	/// </summary>
	private bool canBeControl = true;

	/// <summary>
	/// upGravity acts while moveDir.y is positive and downGravity once it is not; reversalDirection
	/// uses their ratio.
	/// </summary>
	public float upGravity = 30f;			
	public float downGravity = 15f;		

	[HideInInspector]
	public Vector3 platformVelocity = new Vector3();		
	/// <summary>
	/// Initial upward speed of a jump. A second jump uses it times secondJumpRatio and a forced
	/// jump uses it times forceJumpMultiple.
	/// </summary>
	public float jumpValue = 100f;		
	/// <summary>
	/// Horizontal offset of the four outer upward rays cast by findBlock.
	/// </summary>
	private int ray_exc = 1;				
	private float invincibleTime = 2f;			
	[HideInInspector]
	public CharacterController characterController;		
	private Vector3 moveDir;
	
	/// <summary>
	/// Selects joyInput or KeyInput inside UpdateAction; Start sets it true.
	/// </summary>
	private bool touchInput = false;				

	private AnimationManager animationManager;		
	[HideInInspector]
	public JoyStick joystick;				
	[HideInInspector]
	public Button jumpButton;				
	[HideInInspector]
	public Button attackButton;			
	public static Controller instance;
	
	/// <summary>
	/// Per-frame input results, written by joyInput or KeyInput and read by MoveForward in the same
	/// frame.
	/// </summary>
	private bool isPJump = false;		
	private bool isPMove = false;
	private bool isPAttack = false;		
	/// <summary>
	/// isInJump stays true from a jump until the next landing; jumpSecond marks that the second
	/// jump is still available.
	/// </summary>
	private bool isInJump = false;			
	private bool isinAttack = false;
	/// <summary>
	/// Set by fJump and consumed by the next MoveForward.
	/// </summary>
	private bool needForceJump = false;			
	private GameObject hat; 					
	private GameObject body; 				
	private GameObject dust;					
	private GameObject speedLine;			
	private ParticleSystem fallDown;		

	
	[HideInInspector]
	public bool isInPlatformMove = false;
	
	
	private bool jumpSecond = false;	
	private bool needPlayerJumpDown = false;		
	/// <summary>
	/// Counts consecutive airborne frames. Only after more than 5 is isNotOnGroud set, so a brief
	/// ungrounded frame does not trigger the landing cushion or hide the dust.
	/// </summary>
	private int notOnGroundCount;	
	private bool isNotOnGroud = false;			
	private RaycastHit[] hits;				
	private RaycastHit hit;	
	private bool isFirst = true;					
	/// <summary>
	/// Knockback mode. While set, UpdateAction runs stimulatedMove instead of reading input, until
	/// the player lands.
	/// </summary>
	private bool isInStimulatedMove = false;		
	[HideInInspector]
	public bool isInInvincible = false;			
	public float secondJumpRatio = 0.8f;			
	private float forceJumpMultiple;			
	/// <summary>
	/// A 0.1 s window after takeoff in which grounded checks are ignored. Without it, isGrounded
	/// could still be true on the first jump frames and zero the new upward speed.
	/// </summary>
	private bool inStopCheck = false;	
	private float StopCheckTime;	
	
	/// <summary>
	/// FitAngle records the snapped direction at the first airborne input. A later different
	/// direction sets isNeedSlowDown for the rest of the jump.
	/// </summary>
	private bool isStartJump = false;   	
	private Vector2 dirbefore = new Vector2(0, 0);
	private Vector2 dirCurrent = new Vector2(0, 0);
	private Vector3 VInJumpStart = new Vector3();
	private bool isNeedSlowDown = false;
	/// <summary>
	/// Yaw from setAngle, applied to input: angle in joyInput and rotation in KeyInput.
	/// </summary>
	private Quaternion rotation;
	private float angle;
	private bool isInAction = false;		
	/// <summary>
	/// currentForward is turned toward expectedForward by resetForward over totalTime seconds.
	/// dForward holds the in-between value and initialForward is the reference for computing the
	/// yaw.
	/// </summary>
	private Vector2 currentForward = new Vector2(0,1);	
	private Vector2 expectedForward = new Vector2(0,1);		
	private Vector2 initialForward = new Vector2(0,1);
	private Vector2 dForward;				
	private float totalTime = 3f;			

	
	/// <summary>
	/// Looks up the joystick and jump button under a UI path chosen by level type. The attack
	/// button is found only in normal levels, and joyInput reads it only in that level type.
	/// </summary>
	public void Awake()
	{
		instance = this;
		if (LevelTag.instance.lType == LevelTag.LTYPE.fast)
		{
			joystick = GameObject.Find("UI Root/Camera/Anchor/game（fast)panel/JoyStick").GetComponent<JoyStick>();
			jumpButton = GameObject.Find("UI Root/Camera/Anchor/game（fast)panel/Jump").GetComponent<Button>();
		}
		else if(SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
		{
			joystick = GameObject.Find("UI Root/Camera/Anchor/game（normal)panel/JoyStick").GetComponent<JoyStick>();
			jumpButton = GameObject.Find("UI Root/Camera/Anchor/game（normal)panel/Jump").GetComponent<Button>();
			attackButton = GameObject.Find("UI Root/Camera/Anchor/game（normal)panel/Attack").GetComponent<Button>();
		}
	}
	
	/// <summary>
	/// Caches components and subscribes saveme to on_saveMe, which OnDestroy removes again.
	/// Registers hitProp for hitPlayer messages and loads the hat and optional effects.
	/// UpdateAction starts 0.2 s later through WaitStart.
	/// </summary>
	void Start ()
	{
		characterController = GetComponent<CharacterController>();
		animationManager = GetComponent<AnimationManager>();
		LevelAttribute.on_saveMe += new BaseAttribute<LevelAttribute>.gameStateHander(saveme);
		MessageManager<MessageType>.registerMessage(MessageType.hitPlayer,hitProp);
		loadHat();
		loadDust();
		loadSpeedLine();
		loadFallDown();
		initTrigger();
		touchInput = true;
		if(!touchInput){
			variableMaxSpeed = MaxSpeedMove;
		}
		Invoke("WaitStart",0.2f);
	}

	/// <summary>
	/// The splash particles exist only on high system levels; otherwise fallDown stays null and
	/// fallIntoWater skips them. Emission stays off until a fall.
	/// </summary>
	private void loadFallDown(){
		if(!SysInfoManager.IsSysLevelHigh)return;
		GameObject item = Resources.Load("prefab/fallIntoWater") as GameObject;
		fallDown = (Instantiate(item) as GameObject).GetComponent<ParticleSystem>();
		fallDown.enableEmission = false;
	}

	/// <summary>
	/// Sets the sphere trigger radius on the child goldActionTrigger to 10 for every system level.
	/// </summary>
	private void initTrigger(){
		GameObject item = transform.FindChild("goldActionTrigger").gameObject;
		if(item != null){
			SphereCollider trigger = item.GetComponent<SphereCollider>();
			if(SysInfoManager.IsSysLevelHigh){
				trigger.radius = 10;
			}
			else if(SysInfoManager.IsSysLevelMid){
				trigger.radius = 10;
			}else{
				trigger.radius = 10;
			}
		}
	}

	public void OnDestroy(){
		LevelAttribute.on_saveMe -= new BaseAttribute<LevelAttribute>.gameStateHander(saveme);
	}
	
	/// <summary>
	/// Created only on high system levels and parented slightly above and behind the player so it
	/// follows. MoveForward null-checks it.
	/// </summary>
	private void loadSpeedLine(){
		if(!SysInfoManager.IsSysLevelHigh)return;
		GameObject item = Resources.Load("prefab/Sudduxian") as GameObject;
		speedLine = Instantiate(item) as GameObject;
		speedLine.transform.parent = transform;
		speedLine.transform.localPosition = new Vector3(0, 0.3f, -0.37f);
	}

	/// <summary>
	/// Places the chosen hat on the head using offsets from the hats JSON, keyed by role and hat
	/// index. For example, role 2 with hat 3 loads prefab hats/hat_03 and reads player02, hat03,
	/// x/y/z. An index outside 0..6 falls back to 1. Hats below 5 use one rotation and the rest
	/// another.
	/// </summary>
	private void loadHat(){
		TextAsset file = Resources.Load("hats") as TextAsset;
		JsonData jsonData = JsonMapper.ToObject(file.text);
		if(jsonData == null){
			Debug.LogError("init hat error");
			return;
		}
		int currentHat = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.currentHat);
		int currentRole = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.currentCharacter);
		if(currentHat < 0 || currentHat > 6){
			currentHat = 1;
		}

		GameObject item = Resources.Load("hats/hat_0" + currentHat ) as GameObject;
		hat = Instantiate(item) as GameObject;
		hat.transform.parent = head.transform;
		float ox = (float)(double)jsonData["player0"+currentRole]["hat0" + currentHat]["x"];
		float oy = (float)(double)jsonData["player0"+currentRole]["hat0" + currentHat]["y"];
		float oz = (float)(double)jsonData["player0"+currentRole]["hat0" + currentHat]["z"];
		Vector3 pos = new Vector3(ox,oy,oz);
		hat.transform.localPosition = pos;
		hat.transform.localScale = new Vector3(1.1f,1.1f,1.1f);
		if(currentHat < 5){
			hat.transform.localEulerAngles = new Vector3(0f,270f,180f);
		}else{
			hat.transform.localEulerAngles = new Vector3(270f,90f,0f);
		}


		// body is used later by invincibility and Reset to tint and stop tweens.
		body = transform.FindChild("maliao").gameObject;
	}

	
	//烟尘
	private void loadDust(){
		// Created only on high system levels; MoveForward toggles it while running.
		if(!SysInfoManager.IsSysLevelHigh)return;
		GameObject item = Resources.Load("prefab/BenPao") as GameObject;
		dust = Instantiate(item) as GameObject;
		dust.transform.parent = transform;
		dust.transform.localPosition = Vector3.zero;
	}
	
	//attack
	public void attack(){
		if(bullet != null && jalriNor.Unity.SingletonScript<SingletonAttribute>.Instance.useBullet()){
			//输出子弹
			StartCoroutine("bulletShoot");
			animationManager.animationState = animationManager.Attack;
			playAttackSound();
		}
	}

	/// <summary>
	/// Role 1 and role 2 each get their own sound; any other role plays nothing.
	/// </summary>
	private static void playAttackSound()
	{
		int curRole = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.currentCharacter);
		if(curRole == 1)//松鼠
		{
			SingletonObject<SoundManager>.instance.PlayingSound("PineNutBullet");
		}else if(curRole == 2)//乌龟
		{
			SingletonObject<SoundManager>.instance.PlayingSound("attack_card");
		}
	}
	
	/// <summary>
	/// Waits about 0.2 s frame by frame, then spawns the bullet at the child bulletPoint and hands
	/// it the direction from findMonster.
	/// </summary>
	IEnumerator bulletShoot(){
		float time = 0.2f;
		while(time > 0){
			time -= Time.deltaTime;
			yield return null;
		}
		GameObject pin = Instantiate(bullet) as GameObject;
		pin.transform.position = transform.FindChild("bulletPoint").transform.position;
		PlayerBullet pinScript = pin.GetComponent<PlayerBullet>();
		Vector3 bulletLine;
		findMonster(out bulletLine);
		pinScript.create(bulletLine);
	}

	
	/// <summary>
	/// Casts three 20-unit rays from 1 unit above the player, at -8, 0 and +8 degrees of yaw from
	/// forward, in that order. The first hit on layer 9 gives the normalized direction from the
	/// player to that object, which may include height. If nothing is hit, the shot goes straight
	/// forward.
	/// </summary>
	private void findMonster(out Vector3 direction){
		Quaternion dirtarget;
		float rote = -8;
		bool find = false;
		direction = new Vector3();
		for(int i = 0;i < 3;i++){
			dirtarget = Quaternion.Euler(0, rote, 0);
			rote += 8;
			hits = Physics.RaycastAll(transform.position + new Vector3(0,1,0), dirtarget * transform.forward,20f);
			for(int j = 0; j < hits.Length;j++){
				if(hits[j].transform.gameObject.layer == 9){
					direction = (hits[j].transform.position - transform.position).normalized;
					find = true;
					break;
				}
			}
			if(find)break;
		}
		if(!find){
			direction = transform.forward;
		}
	}

	//重置
	public void Reset(){
		animationManager.aState = animationManager.Idle;
		animationManager.aState();
		StopAllCoroutines();
		isInInvincible = inStopCheck = false;
		iTween.Stop(body);
		iTween.Stop(hat);
		body.renderer.material.color = hat.renderer.material.color = new Color(1f,1f,1f,1f);
		StartCoroutine(UpdateAction());
		moveDir.Set(0, 0, 0);
		iTween.Stop(gameObject);
	}

	//站立起来
	public void saveme(){
		animationManager.aState = animationManager.Idle;
		animationManager.aState();
	}
	
	public void WaitStart(){
		StartCoroutine(UpdateAction());
	}
	
	/// <summary>
	/// Runs once per frame until life reaches 0, then plays Dead and ends; only Reset or WaitStart
	/// starts it again. While paused or not playing, it only stops the animation.
	/// </summary>
	IEnumerator UpdateAction(){
		while(jalriNor.Unity.SingletonScript<SingletonAttribute>.Instance.life > 0){
			if(!jalriNor.Unity.SingletonScript<SingletonAttribute>.Instance.isPaused && jalriNor.Unity.SingletonScript<SingletonAttribute>.Instance.isPlaying){
				if(isInStimulatedMove){
					stimulatedMove();
				}else{
					if(canBeControl){
						if(touchInput){
							joyInput();
						}else{
							KeyInput();
						}
						MoveForward();
					}
				}
			}else{
				animationManager.Stop();
			}
			yield return 0;
		}
		animationManager.animationState = animationManager.Dead;
	}

	/// <summary>
	/// Freezes control, including gravity, and shows idle until liftABan is called.
	/// </summary>
	public void flushTheToilet(){
		canBeControl = false;
		animationManager.animationState = animationManager.Idle;
	}
	
	public void liftABan(){
		canBeControl = true;
	}
	
	private void MoveForward(){
		//地面
		if(characterController.isGrounded && !inStopCheck){
			moveDir.y = 0;
			notOnGroundCount = 0;
			// Landing re-arms the first jump.
			if(isInJump){		
				isInJump = false;
				jumpSecond = false;
			}
			if(isNotOnGroud){
				isNotOnGroud = false;
				// The landing cushion plays only after more than 5 airborne frames, with no input,
				// over a floor on layer 0, 13 or 14.
				if(!isPMove && !isPAttack && !isPJump && checkFloor()){
					animationManager.jumpCushion();
				}
			}
		//空中
		}else{
			notOnGroundCount ++;
			if(notOnGroundCount > 5){
				isNotOnGroud = true;
			}
			// For example, with moveDir.y = 10, upGravity 30 and a 0.02 s frame, the upward speed
			// drops to 9.4.
			if(moveDir.y > 0){
				moveDir.y -= upGravity * Time.deltaTime;
			}else{
				//加速下落
				moveDir.y -= downGravity * Time.deltaTime;
			}
			
			//播放下降动画
			if(moveDir.y < 0 && needPlayerJumpDown){
				needPlayerJumpDown = false;
				if(jumpSecond){
					animationManager.animationState = animationManager.JumpDown1;
				}else{
					animationManager.animationState = animationManager.JumpDown2;
				}
			}	
		}
		
		// This runs before jump(), so a press that starts a first jump cannot also trigger the
		// second jump in the same frame.
		if(jumpSecond && isPJump){
			JumpSeccond();
		}
		
		//检测是否可触发在空中的跳跃
		if(!isInJump && isPJump){
			jump();
		}
		
		//强制跳跃（玩家没有输入）
		if(needForceJump){
			ForceJump();
		}
		
		if(!isInJump){
			if(isPMove && animationManager.animationState != animationManager.Run)
			{
				animationManager.animationState = animationManager.Run;
			}
			if(!isPMove && animationManager.animationState != animationManager.Idle)
			{
				animationManager.animationState = animationManager.Idle;
			}
		}
		
		// For example, from 0 toward 5 with SpeedDamp 5 and a 0.02 s frame, speed becomes 0.5.
		// Releasing input drops it to 0 at once. joyInput scaled moveDir by the previous frame's
		// value.
		if(isPMove){
			speedMove = Mathf.Lerp(speedMove, variableMaxSpeed, Time.deltaTime * SpeedDamp);
			animationManager.setRunSpeed(speedMove/MaxSpeedMove);
		}else{
			speedMove = 0;
		}
		
		//跑步时播放扬尘特效
		if(dust != null){
			if(!isNotOnGroud && isPMove){
				dust.active = true;
			}else if(dust.active){
				dust.GetComponent<ParticleSystem>().Clear();
				dust.active = false;
			}
		}
		if(speedLine != null){
			// With MaxSpeedMove 5, speed lines show from a speed of 4 upward.
			if(speedMove >= MaxSpeedMove - 1f){
				speedLine.active = true;
			}else if(speedLine.active){
				speedLine.GetComponent<ParticleSystem>().Clear();
				speedLine.active = false;
			}
		}

		// Pulls the player toward a block overhead only while jumping without input.
		if(isInJump && !isPMove){
			findBlock();
		}

		// If y is unchanged after the move during a jump, off a moving platform, the upward speed
		// is reversed.
		float y = transform.position.y;
		//移动
		characterController.Move(moveDir * Time.deltaTime);
		
		//如果y轴无变动，说明撞天花板了
		if(y - transform.position.y == 0 && isInJump && !isInPlatformMove){
			reversalDirection();
		}
		
		// Holding attack repeats the shot once per attack animation. isinAttack then makes input
		// zero the target speed on the next frame.
		if(isPAttack && !animationManager.IsPlaying(animationManager.attack.animation.name))
		{
			attack();
		}
		if(animationManager.IsPlaying(animationManager.attack.animation.name))
		{
			isinAttack = true;
		}else{
			isinAttack = false;
		}


	}

	/// <summary>
	/// Casts a 2-unit ray down and accepts only layers 0, 13 and 14.
	/// </summary>
	private bool checkFloor(){
		if(Physics.Raycast(gameObject.transform.position, Vector3.down, out hit, 2f)){
			int layer = hit.transform.gameObject.layer;
			if(layer == 0 ||  layer == 14 || layer == 13)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Casts five 10-unit upward rays: i = 0 and 1 are offset by +x and -x, i = 2 is centred, and i
	/// = 3 and 4 are offset by +z and -z. The first layer-12 hit named Block1 or Mysterybox wins.
	/// Its horizontal offset times 10 is added to moveDir. For example, a 0.3-unit x offset adds 3.
	/// joyInput rebuilds moveDir each frame, so the nudge lasts one frame.
	/// </summary>
	private void findBlock(){
		Transform target = null;
		for(int i = 0;i < 5;i++){
			hits = Physics.RaycastAll(transform.position + new Vector3((i <= 1) ? ((i == 0) ? ray_exc : - ray_exc) : 0,0,(i > 2) ? ((i == 3) ? ray_exc : - ray_exc) : 0), Vector3.up, 10f);
			for(int j = 0;j < hits.Length;j++){
				if(hits[j].transform.gameObject.layer == 12){
					if(hits[j].transform.name == "Block1" || hits[j].transform.name == "Mysterybox"){
						target = hits[j].transform;
						break;
					}
				}
			}
			if(target != null)break;
		}
		if(target != null){
			Vector3 offset = target.position - transform.position;
			offset.y = 0;
			moveDir += offset * 10;
		}
	}

	
	/// <summary>
	/// Runs every frame, even when paused. Below the player on layer 18 it measures the gap between
	/// the player and the platform top: player y minus platform y minus 0.08 minus half the mesh
	/// height. For example, with the platform at 0, height 1 and the player at 0.6, the gap is
	/// 0.02, below 0.2, so playerIn is called.
	/// </summary>
	public void LateUpdate(){
		if(Physics.Raycast(gameObject.transform.position, Vector3.down, out hit, 2f)){
			if(hit.transform.gameObject.layer == 18){
				PlatformMoveScript platfrom = hit.transform.GetComponent<PlatformMoveScript>();
				if(platfrom != null){
					MeshRenderer renderer = hit.transform.GetComponent<MeshRenderer>();
					if(renderer == null){
						renderer = hit.transform.GetComponentInChildren<MeshRenderer>();
					}
					double temp = transform.position.y - hit.transform.position.y - 0.08 - (renderer.bounds.size.y / 2);
					if(temp < 0.2f){
						platfrom.playerIn(gameObject);
					}else{
						platfrom.playerOut();
					}
				}
			}
		}
	}
	
	//使玩家向落下
	public void reversalDirection(){
		// With the defaults, an upward 10 becomes -5.
		moveDir.y = -moveDir.y * (downGravity / upGravity);
	}
	
	//受到外力作用
	public void stimulatedMove(){
		moveDir.y -= upGravity * Time.deltaTime * 0.9f;
		if(characterController.isGrounded && !inStopCheck){
			moveDir.Set(0,0,0);
			isInStimulatedMove = false;
		}
		characterController.Move(moveDir * Time.deltaTime);
	}
	
	//受到伤害
	public void injure(Vector3 position, int bossId){
		if(isInInvincible || !jalriNor.Unity.SingletonScript<SingletonAttribute>.Instance.isPlaying)return;
		float valur = SingletonScript<Model>.Instance.getAttackById(10000 + LevelIDTool.getRealPageCount(bossId));
		if(valur == 0) return;
		if(!jalriNor.Unity.SingletonScript<SingletonAttribute>.Instance.subtractHealth(valur)){
			stimulatedJump(position);
		}
	}
	
	//受到伤害
	public void injure(Vector3 position){
		if(isInInvincible || !jalriNor.Unity.SingletonScript<SingletonAttribute>.Instance.isPlaying)return;
		float valur = 10 + LevelTag.instance.AttackCoefficient * 2;
		if(valur == 0) return;
		if(!jalriNor.Unity.SingletonScript<SingletonAttribute>.Instance.subtractHealth(valur)){
			stimulatedJump(position);
		}
	}
	
	//无反应的伤害
	public void injure(){
		if(isInInvincible || !jalriNor.Unity.SingletonScript<SingletonAttribute>.Instance.isPlaying)return;
		float valur = (10 + LevelTag.instance.AttackCoefficient * 2) *2;
		if(valur == 0) return;
		if(!jalriNor.Unity.SingletonScript<SingletonAttribute>.Instance.subtractHealth(valur)){
			StartCoroutine("invincibility");
		}
	}
	
	
	//掉水坑
	public void fallIntoWater(){
		if(fallDown != null){
			fallDown.enableEmission = true;
			fallDown.Play(false);
			fallDown.gameObject.transform.position = transform.position;
		}
		transform.position -= new Vector3(0,5,0);
		StartCoroutine("fall");
		CameraLookAt.instance.stopFollow(characterController.bounds.center);
	}
	
	public void stopFall(){
		StopCoroutine("fall");
		CameraLookAt.instance.startFollow();
	}
	
	/// <summary>
	/// Horizontal motion is cleared and a positive acceleration of 10 - 2 * moveDir.y slows the
	/// sinking. For example, y = -5 gives 20, so the player stops after 0.25 s. Once y reaches 0 it
	/// is held there until the loop ends after 1 s.
	/// </summary>
	IEnumerator fall(){
		float time = 1f;
		moveDir.x = 0;
		moveDir.z = 0;
		float gravity = 10f - 2 * moveDir.y;
		while(time > 0)
		{
			time -= Time.deltaTime;
			moveDir.y += gravity * Time.deltaTime;
			if(moveDir.y < 0){
				characterController.Move(moveDir * Time.deltaTime);
			}else{
				moveDir.y = 0;
			}
			yield return null;
		}
	}
	
	//受伤跳跃
	private void stimulatedJump(Vector3 position){
		SingletonObject<SoundManager>.instance.PlayingSound("HitOBJ");
		Vector2 moveDir2= new Vector2(transform.position.x - position.x, transform.position.z - position.z).normalized;
		int velocity = 10;
		moveDir.Set(moveDir2.x * velocity , velocity * 2, moveDir2.y * velocity);
		isInStimulatedMove = true;
		startJump();
		StartCoroutine("invincibility");
	}
	

	
	//受伤闪屏
	IEnumerator invincibility(){
		float time = invincibleTime;
		isInInvincible = true;
		if(body != null && hat != null){
			ActionTools.invincibleAction(body,"invincibleComplete",gameObject,30);
			ActionTools.invincibleAction(hat,30);
			while(time > 0){
				time -= Time.deltaTime;
				yield return null;
			}
			isInInvincible = false;
			iTween.Stop(body);
			iTween.Stop(hat);
			Color color = new Color(1f,1f,1f,1f);
			body.renderer.material.color = color;
			hat.renderer.material.color = color;
		}
	}
	
	
	//跳跃
	private void jump(){
		SingletonObject<SoundManager>.instance.PlayingSound("Jump");
		needPlayerJumpDown = true;
		if(isInJump)return;
		animationManager.animationState = animationManager.Jump;
		moveDir.y = jumpValue;
		isInJump = true;
		jumpSecond = true;
		startJump();
	}

	//二段跳
	private void JumpSeccond(){
		if(LevelTag.instance.isTutorial)
		{
			SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.jumpSecndCount, 0);
			int count = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.jumpSecndCount, 0);
			if(count < 4)
			{
				SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.jumpSecndCount, ++count);
				TutorialManger.instance.secondJumpAction();
			}
		}
		SingletonObject<SoundManager>.instance.PlayingSound("Jump");
		needPlayerJumpDown = true;
		animationManager.animationState = animationManager.JumpSecond;
		moveDir.y = jumpValue * secondJumpRatio;
		jumpSecond = false;
		startJump();
	}
	
	//根据系数强制跳跃
	public void fJump(float multiple){
		needForceJump = true;
		forceJumpMultiple = multiple;
	}

	//执行强制跳跃
	private void ForceJump(){
		animationManager.animationState = animationManager.ForceJump;
		moveDir.y = jumpValue * forceJumpMultiple;
		needPlayerJumpDown = true;
		isInJump = true;
		needForceJump = false;
		jumpSecond = true;
		startJump();
	}
	
	//起跳检测方法
	private void startJump(){
		if(inStopCheck)
		{
			StopCheckTime = 0.1f;
		}
		else
		{
			StartCoroutine("stopCheck");
		}
	}
	
	IEnumerator stopCheck(){
		inStopCheck = true;
		StopCheckTime = 0.1f;
		while(StopCheckTime > 0)
		{
			StopCheckTime -= Time.deltaTime;
			yield return inStopCheck;
		}
		inStopCheck = false;
	}
	
	/// <summary>
	/// Rebuilds horizontal movement from the stick while keeping y. The direction is snapped to
	/// eight directions and rotated by the level yaw. The player then faces it, turning smoothly in
	/// the air, and it is scaled by speedMove and the jump damping. Stick magnitude affects only
	/// the choice of full or low target speed. For example, an offset of (0.2, 0.1) has a magnitude
	/// of about 0.22, which gives low speed.
	/// </summary>
	private void joyInput(){
		float y = moveDir.y;
		moveDir.Set(0,0,0);
		isPMove = joystick.OffsetXY != Vector2.zero;
		if(joystick.OffsetXY != Vector2.zero)
		{
			moveDir.x = joystick.OffsetXY.x;
			moveDir.z = joystick.OffsetXY.y;
			if(moveDir.x != 0 || moveDir.z != 0){
				float fx = Mathf.Abs(moveDir.x);
				float fz = Mathf.Abs(moveDir.z);
				float ft = Mathf.Sqrt(fx * fx + fz * fz);
				variableMaxSpeed = ft > lowSpeedJoyRatio ? MaxSpeedMove : MaxSpeedMove * lowSpeedRatio;
				if(isinAttack == true)
				{
					
					variableMaxSpeed = 0;
				}
			}

			if(moveDir.x != 0 || moveDir.z != 0){
				FitAngle(ref moveDir);
				//找到当前朝向
				if(angle != 0){
					Quaternion esah = Quaternion.Euler(0f, angle, 0f);
					moveDir = esah * moveDir;
				}
				//旋转
				if(isInJump){
					SmoothDirection();
				}else{
					transform.LookAt(new Vector3(transform.position.x + moveDir.x, transform.position.y, transform.position.z + moveDir.z));
				}
				moveDir = moveDir.normalized * speedMove * (isInJump && isNeedSlowDown ? jumpMoveDamping : 1);
			}else{
				dirbefore.Set(0,0);
			}
		}
		// Jump and attack follow the button state each frame.
		isPJump = jumpButton.bState == Button.buttonState.down;
		if(LevelTag.instance.lType == LevelTag.LTYPE.normal)
		{
			isPAttack = attackButton.bState == Button.buttonState.down;
		}
		moveDir.y = y;
	}
	
	/// <summary>
	/// Turns only the facing toward the input, by slerp with t = deltaTime * 2; the move direction
	/// is not changed.
	/// </summary>
	private void SmoothDirection(){
		Vector3 dir = new Vector3(moveDir.x,0,moveDir.z).normalized;
		Vector3 current = new Vector3(transform.forward.x,0,transform.forward.z).normalized;
		Vector3 rot = Vector3.Slerp(current,dir,Time.deltaTime * 2);
		transform.LookAt(new Vector3(transform.position.x + rot.x, transform.position.y, transform.position.z + rot.z));
	}
	
	/// <summary>
	/// Counts the 45-degree steps needed to bring the angle within ±22.5. That count picks the x
	/// sign and isAbove picks the z sign. For example, -100 becomes -55 and then -10: two steps
	/// with isAbove true, giving (0, 0, -1). Diagonals are not unit length, so callers normalize.
	/// </summary>
	public void FitAngle(ref Vector3 v){
		float valAngle = - DrawTools.VectorAngle(new Vector2(1,0), new Vector2(v.x,v.z));
		bool isAbove = (valAngle < 0);
		int loop = 0;
		while(valAngle > 22.5f || valAngle < -22.5f){
			if(isAbove){
				valAngle += 45;
			}else{
				valAngle -= 45;
			}
			loop ++;
		}
		
		switch(loop){
		case 0:
			v.Set(1,0,0);
			break;
		case 1:
			if(isAbove){
				//右下
				v.Set(1,0,-1);
			}else{
				//右上
				v.Set(1,0,1);
			}
			break;
		case 2:
			if(isAbove){
				v.Set(0,0,-1);
			}else{
				v.Set(0,0,1);
			}
			break;
		case 3:
			if(isAbove){
				v.Set(-1,0,-1);
			}else{
				v.Set(-1,0,1);
			}
			break;
		case 4:
			v.Set(-1,0,0);
			break;
		}

		// The first snapped direction after takeoff is stored. Any different one later sets the
		// slowdown, and everything resets on landing.
		if(isInJump && isStartJump && VInJumpStart != v){
			VInJumpStart.Set(0,0,0);
			isNeedSlowDown = true;
		}
		if(isInJump && !isStartJump){
			VInJumpStart.Set(v.x,v.y,v.z);
			isStartJump = true;
		}
		if(!isInJump){
			VInJumpStart.Set(0,0,0);
			isStartJump = false;
			isNeedSlowDown = false;
		}
	}
	
	
	/// <summary>
	/// S overrides W and D overrides A because they are checked later. GetKeyDown makes jump and
	/// attack fire only on the frame of the press.
	/// </summary>
	private void KeyInput(){
		float y = moveDir.y;
		moveDir.Set(0,0,0);
		if(Input.GetKey(KeyCode.W)){
			moveDir.z = 1;
		}
		if(Input.GetKey(KeyCode.S)){
			moveDir.z = -1;
		}
		if(Input.GetKey(KeyCode.A)){
			moveDir.x = -1;
		}
		if(Input.GetKey(KeyCode.D)){
			moveDir.x = 1;
		}
		isPMove = (moveDir.x != 0 || moveDir.z != 0);
		
		if(moveDir.x != 0 || moveDir.z != 0){
			if(isinAttack == true){
				variableMaxSpeed = 0;
			}else{
				variableMaxSpeed = MaxSpeedMove;
			}
			FitAngle(ref moveDir);
			moveDir = rotation * moveDir.normalized * (isInJump && isNeedSlowDown ? jumpMoveDamping : 1);
			if(isInJump){
				SmoothDirection();
			}else{
				transform.LookAt(new Vector3(transform.position.x + moveDir.x, transform.position.y, transform.position.z + moveDir.z));
			}
			moveDir.x *= speedMove;
			moveDir.z *= speedMove;
		}
		
		isPJump = Input.GetKeyDown(KeyCode.Space);
		isPAttack = Input.GetKeyDown(KeyCode.F);
		moveDir.y = y;
	}

	public void setAngle(float angle){
		this.angle = angle;
		rotation = Quaternion.Euler(0f, angle, 0f);
	}

	/// <summary>
	/// A forced change applies the new heading at once. Otherwise it turns over totalTime seconds;
	/// a turn already in progress restarts from its current interpolated heading.
	/// </summary>
	public void setExpectedForward(Vector2 vector2, bool isForce){
		expectedForward = vector2;
		if(isForce){
			currentForward = vector2;
			setAngle(DrawTools.VectorAngle(initialForward,currentForward));
		}else{
			if(isInAction){
				isInAction = false;
				currentForward = dForward;
				StopCoroutine("resetForward");
			}
			StartCoroutine("resetForward");
		}
	}

	/// <summary>
	/// Lerps the heading and recomputes the yaw from initialForward each frame. With totalTime 3,
	/// the heading is halfway after 1.5 s; the vector is not normalized.
	/// </summary>
	IEnumerator resetForward(){
		if(!isInAction){
			float time = 0;
			isInAction = true;
			dForward = currentForward;
			while(time < totalTime){
				time += Time.deltaTime;
				dForward = Vector2.Lerp(currentForward,expectedForward,time/totalTime);
				setAngle(DrawTools.VectorAngle(initialForward,dForward));
				yield return null;
			}
			currentForward = expectedForward;
			setAngle(DrawTools.VectorAngle(initialForward,currentForward));
			isInAction = false;
			yield return null;
		}
	}

	public void portal(Vector2 forward, Vector3 position){
		setExpectedForward(forward,true);
		transform.position = position;
	}

	/// <summary>
	/// Handles hitPlayer messages. For transform, objects[1] is the Vector2 for a gradual turn. For
	/// protal, objects[1] gives an instant turn and objects[2] the teleport position. Other types
	/// are ignored.
	/// </summary>
	public void hitProp(params object[] objects){
		if( objects.Length > 0 && objects[0] is ItemType){
			ItemType type = (ItemType)objects[0];
			switch(type){
			case ItemType.transform:
				setExpectedForward((Vector2)objects[1],false);
				break;
			case ItemType.protal:
				setExpectedForward((Vector2)objects[1],true);
				transform.position = (Vector3)objects[2];
				break;
			}
		}
	}
	
	internal void playAnimation()
	{
		if(animationManager != null)
		{
			animationManager.playAnimation();
		}
	}
}
