/*
 * Runs the third-level boss as a Monster. On start it copies speed, timing and platform values
 * from the scene's BossLevel3 object, finds its weapon collider, and loads two particle effects
 * attached to the boss. It then hands control to a Boss3 behavior, which updates each frame only
 * while the game is playing, not paused, and the boss is not dead. Pausing stops animation and any
 * running effects, and remembers which effects were running so unpausing resumes only those.
 */
using UnityEngine;
using jalriNor.Unity;
using Evtador.Game.Level.Level3;

public class Boss3Monster: Monster{

    public MonsterAnimationManger aniM;
    public float weakTime = 1.0f;
    public float attackInterval = 5;
    public float attackTime = 4.0f;
    public float attack2Time = 4.0f;
    public int hitCount;
    public Vector3 platformCenter;
    private ParticleSystem wave_fx;
    private ParticleSystem warning_fx;
    private BoxCollider weapon_box;
    public BossLevel3 bl3;

    /// <summary>
    /// Set only when the wave effect was running at pause time, so resuming does not start an
    /// effect that was idle.
    /// </summary>
    private bool isWavePause;
    private bool isWarningPause;

    public override void Start()
    {
        type = Evtador.Event.ItemType.monster;

        on_reset += new BaseAttribute<LevelAttribute>.gameStateHander(reset);
        on_saveMe+=new BaseAttribute<LevelAttribute>.gameStateHander(saveMe);
        position = gameObject.transform.position;

        player = Controller.instance.gameObject;
        aniM = GetComponent<MonsterAnimationManger>();

        // An object named BossLevel3 must exist in the scene, and its values overwrite the
        // inspector defaults of the fields below.
        bl3 = GameObject.Find("BossLevel3").GetComponent<BossLevel3>();
        moveSpeed = bl3.moveSpeed;
        weakTime = bl3.weakTime;
        attackTime = bl3.attackTime;
        attack2Time = bl3.attack2Time;
        attackInterval = bl3.attackInterval;
        platformCenter = bl3.giftPoint.transform.position;
        weapon_box = GameObject.Find("Mon_kela_02/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone006").GetComponent<BoxCollider>();

        aniM.play("idle");
        loadFX();

        // Created last, after every field it may read is set; until then behavior is null and
        // Update skips it.
        behavior = new Boss3(this);
    }

    public void loadFX()
    {
        GameObject waveFX = Resources.Load("fx/chongjibo_1", typeof(GameObject)) as GameObject;
        // The instantiated copy is made a child of the boss below, so the effect moves with it.
        GameObject wave = Instantiate(waveFX) as GameObject;
        wave_fx = wave.GetComponent<ParticleSystem>();
        if(wave_fx != null)
        {
            wave_fx.transform.parent = gameObject.transform;
            wave_fx.transform.localPosition = new Vector3(0, 0.0244f, 0);
        }

        GameObject warningFX = Resources.Load("fx/warning", typeof(GameObject)) as GameObject;
        GameObject warning = Instantiate(warningFX) as GameObject;
        warning_fx = warning.GetComponent<ParticleSystem>();
        if (warning_fx != null)
        {
            warning_fx.transform.parent = gameObject.transform;
            warning_fx.transform.localPosition = new Vector3(0, 0f, 0); ;
        }
    }

    public void playShockWave()
    {
        if (wave_fx != null)
        {
            wave_fx.Play();
        }
    }

    public void playShockWarning()
    {
        if (warning_fx != null)
        {
            warning_fx.Play();
        }
    }

    public void SetWeaponBoxActive(bool enable)
    {
        if (weapon_box != null)
        {
            weapon_box.enabled = enable;
        }
    }

    public override void Update()
    {
        if (behavior != null && behaviorType != Evtador.behaviorType.dead &&
            !SingletonScript<SingletonAttribute>.Instance.isPaused && SingletonScript<SingletonAttribute>.Instance.isPlaying)
            behavior.Update();

        // isInPauseState makes each branch run once per transition rather than every paused frame.
        if (SingletonScript<SingletonAttribute>.Instance.isPaused && !isInPauseState)
        {
            isInPauseState = true;
            stopAnimation();
            isWarningPause = false;
            isWavePause = false;
            if (warning_fx.isPlaying)
            {
                // Passing true pauses child particle systems as well.
                warning_fx.Pause(true);
                isWarningPause = true;
            }
            if (wave_fx.isPlaying)
            {
                wave_fx.Pause(true);
                isWavePause = true;
            }
            return;
        }
        else if (!SingletonScript<SingletonAttribute>.Instance.isPaused && isInPauseState)
        {
            isInPauseState = false;
            startAnimation();
            if (isWarningPause)
            {
                // Play on a paused system continues from where it stopped rather than restarting.
                warning_fx.Play(true);
            }
            if (isWavePause)
            {
                wave_fx.Play(true);
            }
        }
    }

    public void actionEnd()
    {
        // Does nothing while the boss still has hit points.
        if (GetComponent<HpScript>().currentHp <= 0)
        {
            BossLevel3 blt = GameObject.Find("BossLevel3").GetComponent<BossLevel3>();
            blt.bossDied();
            if (behavior != null)
                (behavior as Boss3).initBehavior();
        }
    }

    public override void reset()
    {
        base.reset();
        // Returns the behavior to its starting state after the base reset.
        if (behavior != null)
            (behavior as Boss3).initBehavior();
    }
}
