/*
 * Flies a bullet straight along the direction given to create until it touches a monster or
 * platform item or its lifetime ends. create must run right after spawning: time starts at 0, so
 * the first unpaused Update would destroy the bullet. SingletonAttribute's isPaused stops both
 * movement and the countdown.
 */
using UnityEngine;
using Evtador.Event;
using jalriNor.Unity;

/// <summary>
/// 主角的子弹 打中怪物或平台时调用其hit
/// </summary>
public class PlayerBullet : MonoBehaviour
{
    public float speed = 20f;
    public float lifeTime = 1f;

    private Vector3 direction;
    private float time;

    public void create(Vector3 direction)
    {
        this.direction = direction.normalized;
        time = lifeTime;
        transform.LookAt(transform.position + this.direction);
    }

    void Update()
    {
        if (SingletonScript<SingletonAttribute>.Instance.isPaused)
        {
            return;
        }
        transform.position += direction * speed * Time.deltaTime;
        time -= Time.deltaTime;
        if (time <= 0)
        {
            Destroy(gameObject);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        ItemBaseScript item = other.GetComponent<ItemBaseScript>();
        // Any other item type, or a collider without ItemBaseScript, lets the bullet fly on.
        if (item != null && (item.type == ItemType.monster || item.type == ItemType.platform))
        {
            item.hit();
            Destroy(gameObject);
        }
    }
}
