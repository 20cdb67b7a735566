/*
 * Drives a single gold coin. Each frame the coin copies one shared static rotation. Once a
 * collider tagged "playerGold" enters its trigger, the coin moves toward that object. On hitting
 * the player it plays a sound, adds one gold and deactivates itself. Both level reset events put
 * it back at its starting local position and reactivate it if it had been collected.
 */
using UnityEngine;
using Evtador.Event;
using jalriNor.Unity;

/// <summary>
/// 金币 所有金币统一旋转
/// </summary>
public class CoinScript : ItemBaseScript
{
    /// <summary>
    /// Static so that every coin shows the same angle and they all turn in step; this class only
    /// reads it.
    /// </summary>
    public static Quaternion unformRotation = Quaternion.identity;

    private bool isCollected;
    private bool isInAbsorb;
    private Vector3 firstPosition;
    private GameObject target;

    protected override void init()
    {
        type = ItemType.gold;
        // Captured at init so that reset can return a coin that was pulled toward the player.
        firstPosition = transform.localPosition;
        LevelAttribute.on_reset += reset;
        FastReset.on_reset += reset;
    }

    public void OnDestroy()
    {
        // Removes the handlers added in init, so the static reset events never call into a
        // destroyed coin.
        LevelAttribute.on_reset -= reset;
        FastReset.on_reset -= reset;
    }

    void Update()
    {
        transform.rotation = unformRotation;
        if (isInAbsorb)
        {
            //吸向主角
            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Controller.instance.MaxSpeedMove * Time.deltaTime * 3);
        }
    }

    public override void onTriggerEnter(Collider other)
    {
        base.onTriggerEnter(other);
        if (other.tag == "playerGold" && !isCollected)
        {
            isInAbsorb = true;
            target = other.gameObject;
        }
    }

    protected override void hitPlayer(Collider other)
    {
        // Guards against a second hit counting the same coin twice before it is deactivated.
        if (isCollected) return;
        isCollected = true;
        isInAbsorb = false;
        SingletonObject<SoundManager>.instance.PlayingSound("GetCoin");
        SingletonScript<SingletonAttribute>.Instance.stateChange(eventType.addGold, 1);
        gameObject.SetActiveRecursively(false);
    }

    public void reset()
    {
        isInAbsorb = false;
        transform.localPosition = firstPosition;
        if (isCollected)
        {
            isCollected = false;
            gameObject.SetActiveRecursively(true);
        }
    }
}
