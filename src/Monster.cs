/*
 * Base for enemies. It records its spawn point, subscribes to the level's reset and revive events,
 * and runs its MonsterBehavior each frame while the game is playing and not paused. Contact with
 * the player injures the player, and player shots reduce HpScript hit points. A monster with no
 * behavior dies by itself at zero; one with a behavior leaves death to that behavior.
 */
using UnityEngine;
using Evtador.Event;
using jalriNor.Unity;

/// <summary>
/// 怪物基类 碰到主角时伤害主角，被主角子弹打中时掉血
/// </summary>
public class Monster : ItemBaseScript
{
    public Vector3 position;
    public GameObject player;
    public float moveSpeed = 2f;
    public MonsterBehavior behavior;
    public BehaviorType behaviorType;
    public bool isInPauseState;

    private BehaviorType firstBehaviorType;

    //关卡的重置和复活事件
    public static event BaseAttribute<LevelAttribute>.gameStateHander on_reset
    {
        // These events only forward subscriptions to LevelAttribute's static events.
        add { LevelAttribute.on_reset += value; }
        remove { LevelAttribute.on_reset -= value; }
    }

    public static event BaseAttribute<LevelAttribute>.gameStateHander on_saveMe
    {
        add { LevelAttribute.on_saveMe += value; }
        remove { LevelAttribute.on_saveMe -= value; }
    }

    public override void awake()
    {
        // Awake runs before any behavior change, so this keeps the Inspector value for reset to
        // restore.
        firstBehaviorType = behaviorType;
    }

    public virtual void Start()
    {
        type = ItemType.monster;
        on_reset += reset;
        on_saveMe += saveMe;
        position = transform.position;
        player = Controller.instance.gameObject;
    }

    public void OnDestroy()
    {
        // Without unsubscribing, the static events would keep calling this destroyed monster.
        on_reset -= reset;
        on_saveMe -= saveMe;
    }

    public virtual void Update()
    {
        if (behavior != null && behaviorType != BehaviorType.dead &&
            !SingletonScript<SingletonAttribute>.Instance.isPaused && SingletonScript<SingletonAttribute>.Instance.isPlaying)
            behavior.Update();

        // Animation is toggled only on the frame the pause flag changes, which isInPauseState
        // tracks.
        if (SingletonScript<SingletonAttribute>.Instance.isPaused && !isInPauseState)
        {
            isInPauseState = true;
            stopAnimation();
        }
        else if (!SingletonScript<SingletonAttribute>.Instance.isPaused && isInPauseState)
        {
            isInPauseState = false;
            startAnimation();
        }
    }

    public void stopAnimation()
    {
        animation.enabled = false;
    }

    public void startAnimation()
    {
        animation.enabled = true;
    }

    protected override void hitPlayer(Collider other)
    {
        if (behaviorType == BehaviorType.dead) return;
        LevelTag tag = SingletonObject<LevelTag>.instance;
        // Boss levels also pass the level id to injure.
        if (tag.isBoss)
        {
            Controller.instance.injure(transform.position, tag.levelId);
        }
        else
        {
            Controller.instance.injure(transform.position);
        }
    }

    //被主角子弹打中 有行为的怪物只在虚弱时掉血，由行为判断死亡
    public override void hit()
    {
        // Hits are ignored when the monster is dead, or when it has a behavior that is not in a
        // hittable phase.
        if (behaviorType == BehaviorType.dead || (behavior != null && !behavior.canBeHit)) return;
        HpScript hp = GetComponent<HpScript>();
        hp.subtractHp(SingletonScript<LevelAttribute>.Instance.playerLevelData.attack);
        if (hp.currentHp <= 0 && behavior == null)
        {
            behaviorType = BehaviorType.dead;
            gameObject.SetActiveRecursively(false);
            // In a boss level, killing a monster without a behavior ends the level.
            if (SingletonObject<LevelTag>.instance.isBoss)
                SingletonScript<SingletonAttribute>.Instance.stateChange(eventType.levelEnd);
        }
    }

    //主角复活，怪物回到原位
    public void saveMe()
    {
        transform.position = position;
    }

    public virtual void reset()
    {
        behaviorType = firstBehaviorType;
        transform.position = position;
        gameObject.SetActiveRecursively(true);
        GetComponent<HpScript>().reset();
    }
}
