/*
 * Base for scene items. Unity's Awake and Start forward to the overridable awake and init, and
 * contact with an object tagged player goes to one of two hitPlayer overloads, depending on
 * whether a trigger or a solid collision occurred.
 */
using UnityEngine;
using Evtador.Event;

/// <summary>
/// 道具基类 碰到主角时调用hitPlayer
/// </summary>
public class ItemBaseScript : MonoBehaviour
{
    public ItemType type;

    void Awake()
    {
        awake();
    }

    void Start()
    {
        init();
    }

    public virtual void awake()
    {
    }

    protected virtual void init()
    {
    }

    //触发器碰到主角
    protected virtual void hitPlayer(Collider other)
    {
    }

    //碰撞到主角
    protected virtual void hitPlayer(Collision collision)
    {
    }

    //被主角攻击
    public virtual void hit()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        onTriggerEnter(other);
    }

    public virtual void onTriggerEnter(Collider other)
    {
        if (other.tag == "player")
        {
            hitPlayer(other);
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        // Unlike the trigger path, this tag check cannot be overridden.
        if (collision.gameObject.tag == "player")
        {
            hitPlayer(collision);
        }
    }
}
